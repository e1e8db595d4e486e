/*
 * Describes a snow condition type with an id, a name and an enum, and derives a fixed English
 * condition label from the enum on each read.
 */
using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.Models
{
    public class SnowTypeModel : MvxNotifyPropertyChanged
    {
        /// <summary>
        /// Explicit values 0 and 1; a new model reads as ColdSnowConditions, the zero value.
        /// </summary>
        public enum ConditionType
        {
            ColdSnowConditions = 0,
            WarmSnowConditions = 1,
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

        private ConditionType _snowConditionType;

        public ConditionType SnowConditionType
        {
            get { return _snowConditionType; }
            set
            {
                _snowConditionType = value;
                RaisePropertyChanged(() => SnowConditionType);
            }
        }

        /// <summary>
        /// Any numeric value other than the two named ones, such as 2 cast from an int, gives an
        /// empty string. The label is not notified when SnowConditionType changes.
        /// </summary>
        public string ConditionName
        {
            get
            {
                switch (SnowConditionType)
                {
                    case ConditionType.ColdSnowConditions:
                        return "Cold snow conditions";
                    case ConditionType.WarmSnowConditions:
                        return "Warm snow conditions";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
