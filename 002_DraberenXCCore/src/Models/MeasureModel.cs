/*
 * Holds one measurement as four bindable values: an id, a position, a weight and a reading. Each
 * setter stores its value and calls RaisePropertyChanged without comparing it to the old value.
 */
using MvvmCross.Core.ViewModels;
using System.Xml.Serialization;

namespace Draberen.XC.Core.Models
{
    public class MeasureModel : MvxNotifyPropertyChanged
    {
        private int _id;

        public int Id
        {
            get { return _id; }
            set
            {
                _id = value;
                RaisePropertyChanged(() => Id);
            }
        }

        private double _position;

        public double Position
        {
            get { return _position; }
            set
            {
                _position = value;
                RaisePropertyChanged(() => Position);
            }
        }

        /// <summary>
        /// Weight is an integer, unlike Position and Reading, so fractional values cannot be stored
        /// here.
        /// </summary>
        private int _weight;

        public int Weight
        {
            get { return _weight; }
            set
            {
                _weight = value;
                RaisePropertyChanged(() => Weight);
            }
        }

        private double _reading;

        public double Reading
        {
            get { return _reading; }
            set
            {
                _reading = value;
                RaisePropertyChanged(() => Reading);
            }
        }
    }
}
