/*
 * Top-level menu screen: it exposes the menu captions as a list of strings and one command that
 * maps the tapped list position to a screen, and it owns a UserViewModel, created in the
 * constructor, that a view can bind to.
 */
using MvvmCross.Core.ViewModels;
using System.Collections.Generic;
using System.Windows.Input;

namespace Draberen.XC.Core.ViewModels
{
    public class MainMenuViewModel : BaseNavigationViewModel
    {
        private UserViewModel _userViewModel;

        public MainMenuViewModel()
        {
            _userViewModel = new UserViewModel();
        }

        public UserViewModel UserViewModel
        {
            get => _userViewModel;
            set
            {
                _userViewModel = value;
                RaisePropertyChanged(() => UserViewModel);
            }
        }

        /// <summary>
        /// A new list is built on every read, and its order is the contract with MenuClickCommand:
        /// position 0 is "My Draberen", 1 is "Tracking", and so on.
        /// </summary>
        public List<string> MenuItems
        {
            get
            {
                var menuItems = new List<string>();
                menuItems.Add("My Draberen");
                menuItems.Add("Tracking");
                menuItems.Add("Wax Helper");
                menuItems.Add("My Activities");
                menuItems.Add("Products");
                menuItems.Add("News");
                menuItems.Add("Settings");

                return menuItems;
            }
        }

        public ICommand MenuClickCommand
        {
            get
            {
                return new MvxCommand<int>(this.DoNavigate);
            }
        }

        /// <summary>
        /// Only positions 0 to 3 lead anywhere; any other position, including those of the last
        /// three captions, matches no case and leaves the screen unchanged.
        /// </summary>
        private void DoNavigate(int position)
        {
            switch (position)
            {
                case 0:
                    {
                        this.ShowViewModel<MyDraberenViewModel>();
                        break;
                    }
                case 1:
                    {
                        this.ShowViewModel<PrepareSkiViewModel>();
                        break;
                    }
                case 2:
                    {
                        this.ShowViewModel<WaxHelperViewModel>();
                        break;
                    }
                case 3:
                    {
                        this.ShowViewModel<MyActivitiesViewModel>();
                        break;
                    }
            }
        }
    }
}
