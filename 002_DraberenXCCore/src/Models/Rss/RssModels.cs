/*
 * Parses RSS XML fetched from a URI into RssChannel, RssItem and RssImage objects. RssParser loads
 * the document and asks for the root's channel child. GetTypedElementValue then picks a conversion
 * for each element through System.ComponentModel: an element with no child elements is converted
 * from its text, and one with children is passed whole to its type's TypeConverter. The converters
 * call back into RssParser for each child, so parsing recurses from channel to item and image.
 * After an RssItem is built, ProcessItem uses HtmlAgilityPack on its content:encoded HTML to
 * derive a plain-text abstract and an image URL. A missing required element throws, while a
 * missing optional one becomes null or an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Xml.Linq;
using MvvmCross.Platform;
using HtmlAgilityPack;

namespace Draberen.XC.Core.Models.Rss
{
	public class RssChannelTypeConverter : TypeConverter
	{
		/// <summary>
		/// Accepts XElement, which is what RssParser.GetTypedElementValue passes for an element
		/// with children; any other source type is left to the base converter.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(XElement))
			{
				return true;
			}

			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			XElement element = value as XElement;

			if (element != null)
			{
				// Only title and link are required, and a missing one throws an Exception naming
				// the element. Every other member is null or an empty list when absent. An empty
				// skipDays or skipHours element is substituted because GetTypedElementValueList
				// throws on a null parent, so a feed without them gets empty lists. The namespaced
				// names are passed as ToString(), which gives the "{namespace}local" form; the
				// string-to-XName conversion parses that back, so those children still match.
				return new RssChannel
				{
					Title = RssParser.GetTypedElementValue<string>(element, "title", false),
					Link = RssParser.GetTypedElementValue<string>(element, "link", false),
					Description = RssParser.GetTypedElementValue<string>(element, "description", true),
					Items = RssParser.GetTypedElementValueList<RssItem>(element, "item", true),
					Categories = RssParser.GetTypedElementValueList<string>(element, "category", true),
					Copyright = RssParser.GetTypedElementValue<string>(element, "copyright", true),
					Generator = RssParser.GetTypedElementValue<string>(element, "generator", true),
					Image = RssParser.GetTypedElementValue<RssImage>(element, "image", true),
					Language = RssParser.GetTypedElementValue<string>(element, "language", true),
					LastBuildDate = RssParser.GetTypedElementValue<string>(element, "lastBuildDate", true),
					ManagingEditor = RssParser.GetTypedElementValue<string>(element, "managingEditor", true),
					PubDate = RssParser.GetTypedElementValue<string>(element, "pubDate", true),
					Rating = RssParser.GetTypedElementValue<string>(element, "rating", true),
					SkipDays = RssParser.GetTypedElementValueList<string>(element.Element("skipDays") ?? new XElement("skipDays"), "day", true),
					SkipHours = RssParser.GetTypedElementValueList<string>(element.Element("skipHours") ?? new XElement("skipHours"), "hour", true),
					TimeToLive = RssParser.GetTypedElementValue<string>(element, "ttl", true),
					WebMaster = RssParser.GetTypedElementValue<string>(element, "webMaster", true),
					SyndicationUpdatePeriod = RssParser.GetTypedElementValue<string>(element, RssParser.NameSyndicationUpdatePeriod.ToString(), true),
					SyndicationUpdateFrequency = RssParser.GetTypedElementValue<int?>(element, RssParser.NameSyndicationUpdateFrequency.ToString(), true)
				};
			}

			// Any value that is not an XElement goes to the base converter, which throws
			// NotSupportedException when it cannot convert the value.
			return base.ConvertFrom(context, culture, value);
		}
	}


	[TypeConverter(typeof(RssItemTypeConverter))]
	public class RssItem : RssItemBase
	{
		public string Author { get; set; }
		public IList<string> Categories { get; set; }
		public IList<string> Comments { get; set; }
		public string Description { get; set; }
		public string Guid { get; set; }
		public string Link { get; set; }
		public string PubDate { get; set; }
		public string Source { get; set; }
		public string Title { get; set; }
		public string ContentEncoded { get; set; }
		public string DublinCoreCreator { get; set; }

		public string ImageUrl { get; set; }
		public string Abstract { get; set; }

		/// <summary>
		/// Derives Abstract and ImageUrl from the HTML in ContentEncoded. When ContentEncoded is
		/// null or empty, nothing is set and both keep their previous values, which are null
		/// straight from the converter.
		/// </summary>
		public void ProcessItem()
		{
			if (!String.IsNullOrEmpty(ContentEncoded))
			{
				HtmlDocument doc = new HtmlDocument();
				doc.LoadHtml(ContentEncoded);

				try
				{
					if (doc  != null && doc.DocumentNode != null)
					{
						// Caps the plain text at 250 characters. For example, a 400-character body
						// yields its first 250 characters, and a 120-character body is kept whole.
						if (doc.DocumentNode.InnerText.Length >= 250)
						{
							this.Abstract = doc.DocumentNode.InnerText.Substring(0, 250);
						}
						else
						{
							this.Abstract = doc.DocumentNode.InnerText;
						}
					}
					else
					{
						this.Abstract = String.Empty;
					}
				}
				catch (Exception ex)
				{
					Mvx.Trace("RssItem.ProcessItem: Could not get Abstract", ex);
				}

				if (!String.IsNullOrEmpty(this.Abstract))
				{
					// Cuts a capped abstract back to the last space so it does not end mid-word; a
					// whole body, or text with no space after the first character, is left as it is.
					int lastSpaceIndex = this.Abstract.LastIndexOf(" ");

					// Trims only when text was actually cut off. For example, with 400 characters
					// of text and the last space of the first 250 at index 243, the abstract
					// becomes 243 characters plus "..." for 246 in all. A body of exactly 250
					// characters fails the length test and stays as it is.
					if (lastSpaceIndex > 0 && this.Abstract.Length < doc.DocumentNode.InnerText.Length)
					{
						this.Abstract = this.Abstract.Substring(0, lastSpaceIndex);

						// Because lastSpaceIndex is above 0, the trimmed text has at least one
						// character. The ellipsis is skipped only when just that one character is
						// left, as with a cut text of "a bcd".
						if (this.Abstract.Length > 1)
						{
							this.Abstract += "...";
						}
					}
				}

				HtmlNode imageNode = null;
				float minRatio = float.MaxValue;

				IEnumerable<HtmlNode> images = doc.DocumentNode.Descendants("img");
				// The first img is the fallback, so an item whose images carry no usable size
				// still gets an image.
				imageNode = images.FirstOrDefault();

				foreach(var item in images)
				{
					int h;
					int w;

					// A missing attribute yields 0, and such images are skipped by the check
					// below.
					h = item.GetAttributeValue("height", 0);
					w = item.GetAttributeValue("width", 0);

					if (h != 0 && w != 0)
					{
						int ratio;

						// Integer division gives the height-to-width ratio rounded down. For
						// example, height 300 and width 200 give 1, height 600 and width 200 give
						// 3, and height 100 and width 200 give 0. A ratio of 0 is rejected, so the
						// pick is the image with the smallest ratio of at least 1. A ratio of 1
						// cannot be beaten, so the loop stops there.
						ratio = h / w;

						if (ratio < minRatio && ratio >= 1)
						{
							minRatio = ratio;
							imageNode = item;
						}

						if (ratio == 1)
						{
							break;
						}
					}
				}

				if (imageNode != null)
				{
					// An img without src gives an empty ImageUrl.
					this.ImageUrl = imageNode.GetAttributeValue("src", String.Empty);
				}
				else
				{
					this.ImageUrl = String.Empty;
				}
			}
		}
	}

	public class RssItemTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(XElement))
			{
				return true;
			}

			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			XElement element = value as XElement;

			if (element != null)
			{
				// Every item element is optional, so a sparse item still converts.
				RssItem item = new RssItem
				{
					Author = RssParser.GetTypedElementValue<string>(element, "author", true),
					Categories = RssParser.GetTypedElementValueList<string>(element, "category", true),
					Description = RssParser.GetTypedElementValue<string>(element, "description", true),
					Guid = RssParser.GetTypedElementValue<string>(element, "guid", true),
					Link = RssParser.GetTypedElementValue<string>(element, "link", true),
					PubDate = RssParser.GetTypedElementValue<string>(element, "pubDate", true),
					Source = RssParser.GetTypedElementValue<string>(element, "source", true),
					Title = RssParser.GetTypedElementValue<string>(element, "title", true),
					ContentEncoded = RssParser.GetTypedElementValue<string>(element, RssParser.NameContentEncoded.ToString(), true),
					DublinCoreCreator = RssParser.GetTypedElementValue<string>(element, RssParser.NameDublinCoreCreator.ToString(), true)
				};

				// ProcessItem must run after ContentEncoded is assigned, because Abstract and
				// ImageUrl are derived from it.
				item.ProcessItem();

				return item;
			}

			return base.ConvertFrom(context, culture, value);
		}
	}

	public abstract class RssItemBase
	{

	}

	[TypeConverter(typeof(RssImageTypeConverter))]
	public class RssImage
	{
		public string Url { get; set; }
		public string Title { get; set; }
		public string Link { get; set; }
		public string Description { get; set; }
		public int? Heigth { get; set; }
		public int? Width { get; set; }
	}

	public class RssImageTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(XElement))
			{
				return true;
			}

			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			XElement element = value as XElement;

			if (element != null)
			{
				// Only Title is read from the image element; it is null when there is no title
				// child.
				return new RssImage
				{
					Title = RssParser.GetTypedElementValue<string>(element.Element(XName.Get("title")))
				};
			}

			return base.ConvertFrom(context, culture, value);
		}
	}

	public class RssParser
	{
		public static readonly XNamespace NsContent = "http://purl.org/rss/1.0/modules/content/";
		/// <summary>
		/// Each XName joins a namespace with a local name, so elements such as content:encoded
		/// match by namespace and not by prefix.
		/// </summary>
		public static readonly XName NameContentEncoded = NsContent + "encoded";

		public static readonly XNamespace NsSyndication = "http://purl.org/rss/1.0/modules/syndication/";
		public static readonly XName NameSyndicationUpdatePeriod = NsSyndication + "updatePeriod";
		public static readonly XName NameSyndicationUpdateFrequency = NsSyndication + "updateFrequency";

		public static readonly XNamespace NsDublinCore = "http://purl.org/dc/elements/1.1/";
		public static readonly XName NameDublinCoreCreator = NsDublinCore + "creator";

		/// <summary>
		/// Downloads the feed through HttpClient with ModernHttpClient's native handler, asking for
		/// application/xml. The whole response stream is loaded into an XDocument, and the channel
		/// child of the root is required, so a document without one throws.
		/// </summary>
		public static async System.Threading.Tasks.Task<RssChannel> ParseAsync(string uriString)
		{
			using (var httpClient = new System.Net.Http.HttpClient(new ModernHttpClient.NativeMessageHandler()))
			{
				httpClient.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/xml"));
				var responseMessage = await httpClient.GetAsync(uriString);
				var myStream = await responseMessage.Content.ReadAsStreamAsync();
				XDocument doc = XDocument.Load(myStream);
				return GetTypedElementValue<RssChannel>(doc.Root, "channel", false);
			}
		}

		/// <summary>
		/// Loads synchronously from a URI or file path given as a string, with the same required
		/// channel as ParseAsync.
		/// </summary>
		public static RssChannel Parse(string uriString)
		{
			XDocument doc = XDocument.Load(uriString);

			return GetTypedElementValue<RssChannel>(doc.Root, "channel", false);
		}

		public static IList<T> GetTypedElementValueList<T>(XElement parentElement, string childElementName, bool optional = true)
		{
			if (parentElement == null)
			{
				throw new ArgumentNullException("parentElement");
			}

			// Only direct children match; the array keeps them in document order and is walked
			// once.
			IEnumerable<XElement> elements = parentElement.Elements(childElementName);

			XElement[] elementsArray = elements as XElement[] ?? elements.ToArray();

			// An empty result throws only when optional is false; otherwise an empty list comes
			// back.
			if (!elementsArray.Any() && !optional)
			{
				throw new Exception(childElementName + " is required but not found in " + parentElement.Name);
			}

			List<T> list = new List<T>(elementsArray.Length);

			foreach (XElement element in elementsArray)
			{
				list.Add(GetTypedElementValue<T>(element));
			}

			return list;
		}

		/// <summary>
		/// Uses the first direct child with the name; a missing optional child yields default(T)
		/// through the overload below.
		/// </summary>
		public static T GetTypedElementValue<T>(XElement parentElement, string childElementName, bool optional = true)
		{
			if (parentElement == null)
			{
				throw new ArgumentNullException("parentElement");
			}

			XElement element = parentElement.Element(childElementName);

			if (element == null && !optional)
			{
				throw new Exception(childElementName + " is required but not found in " + parentElement.Name);
			}

			return GetTypedElementValue<T>(element);
		}

		/// <summary>
		/// Converts one element to T: null gives default(T), a leaf element is converted from its
		/// text, and an element with children goes to the type's converter.
		/// </summary>
		public static T GetTypedElementValue<T>(XElement element)
		{
			Type type = typeof(T);

			if (element == null)
			{
				return default(T);
			}

			if (type == typeof(Nullable))
			{
				var converter = (new NullableConverter(type));
				return (T)converter.ConvertFromString(element.Value);
			}

			// TypeDescriptor returns the converter named by a type's TypeConverter attribute, such
			// as RssItemTypeConverter for RssItem, or the built-in one for string.
			var typeConverter = TypeDescriptor.GetConverter(type);

			if (!element.HasElements)
			{
				return (T)typeConverter.ConvertFromString(element.Value);
			}

			return (T)typeConverter.ConvertFrom(element);
		}
	}
}
