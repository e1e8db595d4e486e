using System;

namespace draberen.xc.app.droid.views.baseviews
{
    /// <summary>
    /// Lets fragment hosts tell the presenter which view-model types they show.
    /// </summary>
    public interface IDraberenNavigationPresenter
    {
        void RegisterFragmentHost(Type viewModelType, IFragmentHost host);
    }
}
