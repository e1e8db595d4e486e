/*
 * Extends ObservableCollection so it also satisfies IObservableCollection. Its constructors copy a
 * source sequence into the new collection.
 */
using Draberen.XC.Core.Interfaces.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Draberen.XC.Core.Models
{
    public class SimpleObservableCollection<T> : ObservableCollection<T>, IObservableCollection<T>
    {
        public SimpleObservableCollection(List<T> source)
            : base(source)
        {
        }

        public SimpleObservableCollection(IEnumerable<T> source)
            : base(source)
        {
        }

        public SimpleObservableCollection()
            : base(new List<T>())
        {
        }

        /// <summary>
        /// Null-tolerant factory: a null source yields an empty collection, whereas passing null to
        /// the sequence constructors would throw.
        /// </summary>
        public static SimpleObservableCollection<T> Create(IEnumerable<T> source)
        {
            if (source != null)
                return new SimpleObservableCollection<T>(source);
            return new SimpleObservableCollection<T>();
        }
    }
}
