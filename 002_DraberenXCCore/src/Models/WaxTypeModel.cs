/*
 * Represents one selectable wax type for binding. Id, Name and Selected each store their field and
 * then raise PropertyChanged for that property alone, so toggling Selected updates only views
 * bound to it.
 */
using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.Models
{
    public class WaxTypeModel : MvxNotifyPropertyChanged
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

        public string Name
        {
            get => _name;
            set
            {
                _name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        /// <summary>
        /// No old-versus-new comparison precedes the event.
        /// </summary>
        public bool Selected
        {
            get => _selected;
            set
            {
                _selected = value;
                RaisePropertyChanged(() => Selected);
            }
        }

        private int _id;
        private string _name;

        private bool _selected;
    }
}
