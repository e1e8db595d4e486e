/*
 * Describes one grind type through a stored id, name and description, plus an enum that selects
 * fixed English labels for structure and snow condition. GrindName, GrindDescription and
 * SnowDescription map each named enum value to a word or phrase and return an empty string for any
 * other numeric value. The combined text properties build either on those labels or on Name and
 * Description. All label properties are computed on every read, and none of them raises its own
 * change notification.
 */
using System;
using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.Models
{
    public class GrindTypeModel : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// The values are explicit, so 0 and 1 keep a stable meaning. A new model defaults to
        /// FineGrind because that is the zero value.
        /// </summary>
        public enum GrindType
        {
            FineGrind = 0,
            CoarseGrind = 1,
        }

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

        private string _name;

        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        private string _description;

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                RaisePropertyChanged(() => Description);
            }
        }

        private GrindType _skiGrindType;

        public GrindType SkiGrindType
        {
            get { return _skiGrindType; }
            set
            {
                _skiGrindType = value;
                RaisePropertyChanged(() => SkiGrindType);
            }
        }

        public string GrindName
        {
            get
            {
                switch (SkiGrindType)
                {
                    case GrindType.FineGrind:
                        return "Fine";
                    case GrindType.CoarseGrind:
                        return "Coarse";
                    default:
                        return string.Empty;
                }
            }
        }

        public string GrindDescription
        {
            get
            {
                switch (SkiGrindType)
                {
                    case GrindType.FineGrind:
                        return "Cold snow condition";
                    case GrindType.CoarseGrind:
                        return "Warm snow condition";
                    default:
                        return string.Empty;
                }
            }
        }

        public string SnowDescription
        {
            get
            {
                switch (SkiGrindType)
                {
                    case GrindType.FineGrind:
                        return "Cold snow";
                    case GrindType.CoarseGrind:
                        return "Warm snow";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Description only decides the shape of the result; the words come from the enum labels. A
        /// CoarseGrind with any non-empty Description gives "Coarse (warm snow condition)", and a
        /// null or empty Description gives just "Coarse".
        /// </summary>
        public string GrindTypeText
        {
            get
            {
                return string.IsNullOrEmpty(this.Description)
                    ? this.GrindName
                    : string.Format("{0} ({1})", this.GrindName, this.GrindDescription.ToLower());
            }
        }

        /// <summary>
        /// Uses the stored Name and Description instead of the enum labels: Name "A" with
        /// Description "Cold Snow" gives "A (cold snow)", and an empty Description gives "A".
        /// </summary>
        public string GrindItemText
        {
            get { return string.IsNullOrEmpty(this.Description) ? this.Name : string.Format("{0} ({1})", this.Name, this.Description.ToLower()); }
        }

        public string Structure
        {
            get { return string.Format("Structure: {0}", GrindName); }
        }

        public string Condition
        {
            get { return string.Format("Condition: {0}", SnowDescription); }
        }

        /// <summary>
        /// Here and in Snow, a null Name or Description formats as an empty string, so the result
        /// is "Grind: " or "Snow: ".
        /// </summary>
        public string Grind
        {
            get { return string.Format("Grind: {0}", this.Name); }
        }

        public string Snow
        {
            get { return string.Format("Snow: {0}", this.Description); }
        }
    }
}
