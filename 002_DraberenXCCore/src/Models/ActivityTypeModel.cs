/*
 * Bindable model of an activity with an id, a name and a classic or skating kind; each setter
 * stores its value and then raises a property-changed notification, so views bound to it refresh.
 */
namespace Draberen.XC.Core.Models
{
    public class ActivityTypeModel :MvvmCross.Core.ViewModels.MvxNotifyPropertyChanged
    {
        public enum ActivityType { Classic, Skating }

        int _id;
        public int Id
        {
            get { return _id; }
            set
            {
                // The notification is raised even when the new value equals the old one, since
                // there is no equality check.
                _id = value;
                this.RaisePropertyChanged(() => Id);

            }
        }

        string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                this.RaisePropertyChanged(() => Name);

            }
        }

        ActivityType _typeOfActivity;
        public ActivityType TypeOfActivity
        {
            get { return _typeOfActivity; }
            set
            {
                _typeOfActivity = value;
                this.RaisePropertyChanged(() => TypeOfActivity);

            }
        }
    }
}
