/*
 * Contract for a disposable store of IPersistableObject items, opened on a folder path and closed
 * explicitly; items are loaded, inserted, updated, deleted and cleared per type, and GetFileName
 * gives each type's file name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Draberen.XC.Core.Models;

namespace Draberen.XC.Core.Interfaces
{
    public interface IPersist : IDisposable
    {
        void Open(string persistenceFolderPath);

        void Close();

        IEnumerable<T> Load<T>(bool forceLoad=false) where T : IPersistableObject;
        void Insert<T>(T item) where T : IPersistableObject;
        bool Update<T>(T oldItem, T newItem) where T : IPersistableObject;
        void Delete<T>(T item) where T : IPersistableObject;

        string GetFileName<T>() where T : IPersistableObject;

        void Clear<T>() where T : IPersistableObject;
    }
}
