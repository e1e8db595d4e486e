/*
 * Holds one track point's latitude, longitude, elevation and timestamp, with setters that raise
 * change notifications so bound views refresh. XmlSerializer writes lat and lon as attributes and
 * ele and time as child elements.
 */
using MvvmCross.Core.ViewModels;
using System;
using System.Xml.Serialization;

namespace Draberen.XC.Core.Models
{
    public class trkpt : MvxNotifyPropertyChanged
    {
        private double _lat;
        private double _lon;
        private double _ele;
        private DateTime _time;

        /// <summary>
        /// XmlSerializer matches names case-sensitively, so these lowercase names must match the
        /// XML exactly.
        /// </summary>
        [XmlAttribute("lat")]
        public double lat
        {
            get
            {
                return _lat;
            }
            set
            {
                _lat = value;
                // Notification fires on every assignment, even when the value is unchanged.
                RaisePropertyChanged(() => lat);
            }
        }

        [XmlAttribute("lon")]
        public double lon
        {
            get
            {
                return _lon;
            }
            set
            {
                _lon = value;
                RaisePropertyChanged(() => lon);
            }
        }

        /// <summary>
        /// With no attribute marker, ele is serialized as a child element named after the property.
        /// </summary>
        public double ele
        {
            get
            {
                return _ele;
            }
            set
            {
                _ele = value;
                RaisePropertyChanged(() => ele);
            }
        }

        /// <summary>
        /// Also serialized as a child element, using the xs:dateTime text format.
        /// </summary>
        public DateTime time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
                RaisePropertyChanged(() => time);
            }
        }
    }
}
