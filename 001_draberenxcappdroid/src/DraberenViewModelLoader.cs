/*
 * Keeps one view model instance per view model type. The first request for a type is built by the
 * stock MvvmCross loader and stored. Each later request returns that same instance after rerunning
 * its Init with the new request's parameters, and savedState is not passed in that case. Reloading
 * throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using Draberen.XC.Core.ViewModels;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.IoC;

namespace draberen.xc.app.droid
{
	public class DraberenViewModelLoader : IMvxViewModelLoader
	{
		private readonly Dictionary<Type, IMvxViewModel> _lookup = new Dictionary<Type, IMvxViewModel>();

        private readonly MvxViewModelLoader _defaultViewModelLoader = new MvxViewModelLoader();

        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState)
		{
		    IMvxViewModel vm;
			if(_lookup.TryGetValue(request.ViewModelType, out vm))
			{
				var parameters = new MvxBundle(request.ParameterValues);
				vm.CallBundleMethods("Init", parameters);
				return vm;
			}

		    vm = _defaultViewModelLoader.LoadViewModel(request, savedState);

            _lookup.Add(request.ViewModelType, vm);
 
		    return vm;
		}

        public IMvxViewModel ReloadViewModel(IMvxViewModel viewModel, MvxViewModelRequest request, IMvxBundle savedState)
        {
            throw new NotSupportedException();
        }
	}
}
