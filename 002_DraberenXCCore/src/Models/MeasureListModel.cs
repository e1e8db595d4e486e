/*
 * Groups a list of measurements under one RFID string.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.Models
{
    public class MeasureListModel : MvxNotifyPropertyChanged
    {
        private string _rfid;

        public string RFID
        {
            get { return _rfid; }
            set
            {
                _rfid = value;
                RaisePropertyChanged(() => RFID);
            }
        }

        /// <summary>
        /// Only replacing the whole list raises a notification. Adding or removing items in place
        /// does not, since List&lt;T&gt; reports no changes.
        /// </summary>
        private List<MeasureModel> _measures;

        public List<MeasureModel> Measures
        {
            get { return _measures; }
            set
            {
                _measures = value;
                RaisePropertyChanged(() => Measures);
            }
        }
    }
}
