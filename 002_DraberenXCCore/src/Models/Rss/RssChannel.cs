using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Draberen.XC.Core.Models.Rss
{
	// Conversion to and from this type goes through RssChannelTypeConverter.
	[TypeConverter(typeof(RssChannelTypeConverter))]
#pragma warning disable 1591
	public class RssChannel : RssItemBase
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="RssChannel"/> class.
		/// </summary>
		public RssChannel()
		{
		}

		/// <summary>
		/// The name of the channel.
		/// It's how people refer to your service.
		/// If you have an HTML site that corresponds to the RSS file, 
		/// the title element should be the same as the title element on your website.
		/// </summary>
		public string Title { get; set; }

		/// <summary>
		/// The URL to the HTML website corresponding to the channel.
		/// </summary>
		public string Link { get; set; }

		/// <summary>
		/// Phrase or sentence describing the channel.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// The items published in the channel.
		/// </summary>
		public IList<RssItem> Items { get; set; }

		/// <summary>
		/// The PICS rating for the channel.
		/// </summary>
		public string Rating { get; set; }
		
		/// <summary>
		/// The publication date for the content in the channel.
		/// For example, the New York Times publishes on a daily basis,
		/// the publication date flips once every 24 hours.
		/// That's when the pubDate of the channel changes.
		/// All date-times in RSS conform to the Date and Time Specification of RFC 822, 
		/// with the exception that the year may be expressed with two characters or four characters
		/// (four preferred).
		/// </summary>
		public string PubDate { get; set; }

		/// <summary>
		/// The last time the content of the channel changed.
		/// </summary>
		public string LastBuildDate { get; set; }

		/// <summary>
		/// A collection of categories that the channel belongs to.
		/// </summary>
		public IList<string> Categories { get; set; }

		/// <summary>
		/// The program used to generate the channel
		/// </summary>
		public string Generator { get; set; }

		/// <summary>
		/// Email address for person responsible for editorial content. 
		/// This element is OPTIONAL.
		/// </summary>
		public string ManagingEditor { get; set; }

		/// <summary>
		/// Email address for person responsible for technical issues relating to channel.
		/// This element is OPTIONAL.
		/// </summary>
		public string WebMaster { get; set; }

		/// <summary>
		/// The publishing language of the channel.
		/// </summary>
		public string Language { get; set; }

		/// <summary>
		/// Copyright notice for content in the channel.
		/// This element is OPTIONAL.
		/// </summary>
		public string Copyright { get; set; }

		/// <summary>
		///  A GIF, JPEG or PNG image that can be displayed with the channel.
		///  This element is OPTIONAL.
		/// </summary>
		public RssImage Image { get; set; }

		/// <summary>
		/// ISO 8601 format array of days (Monday, etc.) - but not value.X
		/// If a value like "Monday" is specified, then no posts will appear on that day
		/// </summary>
		public IList<string> SkipDays { get; set; }

		/// <summary>
		/// ISO 8601 format array of times (hour:minutes:seconds) - but not a value.
		/// If a value like "1:00:00" is specified, then channel won't be checked for updates until after 1 AM.
		/// </summary>
		public IList<string> SkipHours { get; set; }

		/// <summary>
		/// ttl stands for time to live. 
		/// It's a number of minutes that indicates how long a channel can be cached before refreshing from the source. 
		/// This makes it possible for RSS sources to be managed by a file-sharing network such as Gnutella.
		/// </summary>
		public string TimeToLive { get; set; }

		/// <summary>
		/// New syndication module
		/// <see cref="http://web.resource.org/rss/1.0/modules/syndication/">
		/// This is an RSS module that defines a small set of information about syndication of the channel.
		/// publish the associated RSS channel-level-module (using the XML namespace attribute), 
		/// together with the three required fields, as well as any of the optional fields below.
		/// Values for the optional fields that are not provided should be assumed to be defaults.
		/// </summary>
		public string SyndicationUpdatePeriod { get; set; }

		/// <summary>
		/// New syndication module
		/// <see cref="http://web.resource.org/rss/1.0/modules/syndication/">
		/// </summary>
		public int? SyndicationUpdateFrequency { get; set; }

#pragma warning restore 1591
	}
}
