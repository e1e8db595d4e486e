/*
 * Records one grind application: the date it was applied, display strings derived from that date,
 * and the grind type used.
 */
using System;
using System.Globalization;
using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.Models
{
    public class GrindModel : MvxNotifyPropertyChanged
    {
        private DateTime _appliedDate;

        public DateTime AppliedDate
        {
            get { return _appliedDate; }
            set
            {
                _appliedDate = value;
                RaisePropertyChanged(() => AppliedDate);
            }
        }

        /// <summary>
        /// Invariant "ddd" gives the English abbreviated weekday, uppercased, such as "MON". Like
        /// AppliedDateText, it is computed on read and never notified on its own.
        /// </summary>
        public string AppliedDayText
        {
            get { return AppliedDate.ToString("ddd", CultureInfo.InvariantCulture).ToUpper(); }
        }

        /// <summary>
        /// Gives a two-digit day, the English abbreviated month and a four-digit year, all
        /// uppercased.
        /// </summary>
        public string AppliedDateText
        {
            get { return AppliedDate.ToString("dd MMM yyyy", CultureInfo.InvariantCulture).ToUpper(); }
        }

        private GrindTypeModel _grindType;

        /// <summary>
        /// Unlike the other settable properties here, assigning GrindType raises no change
        /// notification.
        /// </summary>
        public GrindTypeModel GrindType
        {
            get { return _grindType; }
            set { _grindType = value; }
        }
    }
}
