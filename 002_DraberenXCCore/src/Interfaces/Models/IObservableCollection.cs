using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Draberen.XC.Core.Interfaces.Models
{
    /// <summary>
    /// A list that tells bound views when items or Count change.
    /// </summary>
    public interface IObservableCollection<T> : IList<T>, INotifyCollectionChanged, INotifyPropertyChanged
    {
    }
}
