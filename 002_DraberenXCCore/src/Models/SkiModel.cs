/*
 * Represents one pair of skis as bindable properties: an enum type, free-text specifications, an
 * RFID string, a registration time, two flags and a list of grind records. Every setter stores its
 * value and raises a change notification under its own name. CloneFrom overwrites this instance
 * from another one through those setters, so bindings on the target see each change.
 */
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;

namespace Draberen.XC.Core.Models
{
    public class SkiModel : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// Explicit values 0 to 5 keep the numeric mapping stable. An unset SkiType reads as
        /// ChampionRed, the zero value.
        /// </summary>
        public enum SkiTypes
        {
            ChampionRed = 0,
            ChampionGray = 1,
            RaceRed = 2,
            RaceGrey = 3,
            TouringRed = 4,
            TouringGray = 5
        }

        private bool _newlyAdded;

        public bool NewlyAdded
        {
            get { return _newlyAdded; }
            set
            {
                _newlyAdded = value;
                RaisePropertyChanged(() => NewlyAdded);
            }
        }


        /// <summary>
        /// The specification values from here through SkiLength, including Weight, are plain
        /// strings, so nothing checks that they hold numbers.
        /// </summary>
        private string _sideCut;

        public string SideCut
        {
            get { return _sideCut; }
            set
            {
                _sideCut = value;
                RaisePropertyChanged(() => SideCut);
            }
        }

        private string _weight;

        public string Weight
        {
            get { return _weight; }
            set
            {
                _weight = value;
                RaisePropertyChanged(() => Weight);
            }
        }

        private string _camber;

        public string Camber
        {
            get { return _camber; }
            set
            {
                _camber = value;
                RaisePropertyChanged(() => Camber);
            }
        }

        private string _core;

        public string Core
        {
            get { return _core; }
            set
            {
                _core = value;
                RaisePropertyChanged(() => Core);
            }
        }

        private string _skiBase;

        public string SkiBase
        {
            get { return _skiBase; }
            set
            {
                _skiBase = value;
                RaisePropertyChanged(() => SkiBase);
            }
        }

        private SkiTypes _skiType;

        public SkiTypes SkiType
        {
            get { return _skiType; }
            set
            {
                _skiType = value;
                RaisePropertyChanged(() => SkiType);
            }
        }

        private string _productModel;

        public string ProductModel
        {
            get { return _productModel; }
            set
            {
                _productModel = value;
                RaisePropertyChanged(() => ProductModel);
            }
        }

        private string _skiName;

        public string SkiName
        {
            get { return _skiName; }
            set
            {
                _skiName = value;
                RaisePropertyChanged(() => SkiName);
            }
        }

        private string _skiLength;

        public string SkiLength
        {
            get { return _skiLength; }
            set
            {
                _skiLength = value;
                RaisePropertyChanged(() => SkiLength);
            }
        }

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
        /// An unset Registered reads as DateTime.MinValue, as for any DateTime field.
        /// </summary>
        private DateTime _registered;

        public DateTime Registered
        {
            get { return _registered; }
            set
            {
                _registered = value;
                RaisePropertyChanged(() => Registered);
            }
        }

        /// <summary>
        /// Copies every property except Visible, which keeps its current value. Each assignment
        /// runs the setter and raises one notification per property, thirteen in all. GrindHistory
        /// is assigned by reference, so both models then share the same list, and a grind added
        /// through one shows in the other. A null ski throws NullReferenceException on the first
        /// assignment.
        /// </summary>
        public void CloneFrom(SkiModel ski)
        {
            this.NewlyAdded = ski.NewlyAdded;
            this.SideCut = ski.SideCut;
            this.Weight = ski.Weight;
            this.Camber = ski.Camber;
            this.Core = ski.Core;
            this.SkiBase = ski.SkiBase;
            this.SkiType = ski.SkiType;
            this.ProductModel = ski.ProductModel;
            this.SkiName = ski.SkiName;
            this.SkiLength = ski.SkiLength;
            this.RFID = ski.RFID;
            this.Registered = ski.Registered;
            this.GrindHistory = ski.GrindHistory;
        }

        private bool _visible;

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                RaisePropertyChanged(() => Visible);
            }
        }

        /// <summary>
        /// Replacing the list raises a notification, but changes made inside the List do not.
        /// </summary>
        private List<GrindModel> _grindHistory;

        public List<GrindModel> GrindHistory
        {
            get { return _grindHistory; }
            set
            {
                _grindHistory = value;
                RaisePropertyChanged(() => GrindHistory);
            }
        }
    }
}
