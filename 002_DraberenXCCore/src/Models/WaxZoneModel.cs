/*
 * Describes one wax zone along a ski with a Position, a Width and two decimal values, Left and
 * Right. Setting Left or Right also rewrites the matching LeftText or RightText display string.
 * The text's notification is raised before the numeric one.
 */
using System;
using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.Models
{
    public class WaxZoneModel : MvxNotifyPropertyChanged
    {
        

        public int Position
        {
            get => _position;
            set
            {
                _position = value;
                RaisePropertyChanged(()=>Position);
            }
        }

        public decimal Left
        {
            get => _left;
            set
            {
                _left = value;
                // Math.Round on a decimal rounds half to even at one place, so 12.25 gives "12.2
                // cm" and 12.35 gives "12.4 cm". The interpolation formats with the current
                // culture, so the separator may be a comma.
                LeftText = $"{Math.Round(value,1)} cm";
                RaisePropertyChanged(()=>Left);
            }
        }

        public decimal Right
        {
            get => _right;
            set
            {
                _right = value;
                RightText = $"{Math.Round(value, 1)} cm";
                RaisePropertyChanged(() => Right);
            }
        }

        public int Width
        {
            get => _width;
            set
            {
                _width = value;
                RaisePropertyChanged(()=>Width);
            }
        }

        public string LeftText
        {
            get => _leftText;
            set
            {
                _leftText = value;
                RaisePropertyChanged(()=>LeftText);
            }
        }

        public string RightText
        {
            get => _rightText;
            set
            {
                _rightText = value;
                RaisePropertyChanged(()=>RightText);
            }
        }

        private int _position;
        private decimal _left;
        private decimal _right;
        private int _width;
        private string _leftText;
        private string _rightText;
    }
}
