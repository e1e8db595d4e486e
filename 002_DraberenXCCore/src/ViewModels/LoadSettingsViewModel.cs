/*
 * Startup view model: Start awaits TypesStore initialization and only then navigates to
 * MyDraberenViewModel.
 */
using System;
using Draberen.XC.Core.Services;
using Draberen.XC.Core.Stores;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;

namespace Draberen.XC.Core.ViewModels
{
	public class LoadSettingsViewModel : MvxViewModel
	{
		public override async void Start()
		{
			await Mvx.Resolve<TypesStore>().Init();
			NavigateNextViewModel();
		}

		public void NavigateNextViewModel()
		{
			ShowViewModel<MyDraberenViewModel>();
		}
	}
}
