using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.Helpers
{
    public static class NotifyPropertyChangedExtensions
    {
        /// <summary>
        /// Stores newValue in backingField and raises the change for property, but only when the
        /// value differs from the stored one.
        /// </summary>
        public static T RaiseAndSetIfChanged<T>(this MvxNotifyPropertyChanged owner, ref T backingField, T newValue, Expression<Func<T>> property)
        {
            if (EqualityComparer<T>.Default.Equals(backingField, newValue))
            {
                return newValue;
            }

            backingField = newValue;
            owner.RaisePropertyChanged(property);
            return newValue;
        }
    }
}
