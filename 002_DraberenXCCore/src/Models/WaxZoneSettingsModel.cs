/*
 * Groups one waxing setup for binding: the ski pair and user DTOs, two camber measurements, the
 * chosen wax type, three wax zones and the date applied. Each setter replaces its value and raises
 * PropertyChanged for that property only. Reference-typed members start as null, and the date
 * starts as DateTime.MinValue, until assigned.
 */
using System;
using SolteVan.Common.Models.DTO;
using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.Models
{
    public class WaxZoneSettingsModel : MvxNotifyPropertyChanged
    {
        public int Id
        {
            get => _id;
            set
            {
                _id = value;
                RaisePropertyChanged(() => Id);
            }
        }

        public SkiPairModelDTO Ski
        {
            get => _ski;
            set
            {
                _ski = value; 
                RaisePropertyChanged(()=>Ski);
            }
        }

        public UserModelDTO User
        {
            get => _user;
            set
            {
                _user = value;
                RaisePropertyChanged(()=>User);
            }
        }

        /// <summary>
        /// Stored exactly as given, with no range check or unit conversion. CamberHalfBodyWeight is
        /// kept separately and is not derived from this value.
        /// </summary>
        public double CamberFullBodyWeight
        {
            get => _camberFullBodyWeight;
            set
            {
                _camberFullBodyWeight = value;
                RaisePropertyChanged(()=>CamberFullBodyWeight);
            }
        }

        public double CamberHalfBodyWeight
        {
            get => _camberHalfBodyWeight;
            set
            {
                _camberHalfBodyWeight = value;
                RaisePropertyChanged(()=>CamberHalfBodyWeight);
            }
        }

        public WaxTypeModel WaxType
        {
            get => _waxType;
            set
            {
                _waxType = value;
                RaisePropertyChanged(() => WaxType);
            }
        }

        /// <summary>
        /// Edits inside a zone, such as setting its Left, raise events on that WaxZoneModel and not
        /// on this object. Only assigning a different zone raises WaxZoneOne here. The same holds
        /// for WaxZoneTwo, WaxZoneThree and WaxType.
        /// </summary>
        public WaxZoneModel WaxZoneOne
        {
            get => _waxZoneOne;
            set
            {
                _waxZoneOne = value;
                RaisePropertyChanged(()=>WaxZoneOne);
            }
        }

        public WaxZoneModel WaxZoneTwo
        {
            get => _waxZoneTwo;
            set
            {
                _waxZoneTwo = value;
                RaisePropertyChanged(()=>WaxZoneTwo);
            }
        }

        public WaxZoneModel WaxZoneThree
        {
            get => _waxZoneThree;
            set
            {
                _waxZoneThree = value;
                RaisePropertyChanged(()=>WaxZoneThree);
            }
        }

        /// <summary>
        /// Stores whatever DateTime is assigned, including its Kind, without conversion.
        /// </summary>
        public DateTime AppliedDate
        {
            get => _appliedDate;
            set
            {
                _appliedDate = value;
                RaisePropertyChanged(()=>AppliedDate);
            }
        }

        private int _id;
        private SkiPairModelDTO _ski;
        private UserModelDTO _user;
        private double _camberFullBodyWeight;
        private double _camberHalfBodyWeight;
        private WaxTypeModel _waxType;
        private WaxZoneModel _waxZoneOne;
        private WaxZoneModel _waxZoneTwo;
        private WaxZoneModel _waxZoneThree;
        private DateTime _appliedDate;
    }
}
