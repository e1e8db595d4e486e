/*
 * Caches persistable objects per type in memory, reads each type from a JSON file in a folder on
 * first use, and writes the changed types back on Close or Dispose. The item lists and the lock
 * objects are static, so every instance shares the same cached data for a type. The record of
 * changed types belongs to each instance, so Close writes only the types changed through that
 * instance. Open must run before any load or save, because every file name is built from the
 * folder it stores. Each operation on a type holds that type's lock object from ValidateAccess.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Draberen.XC.Core.Interfaces;
using Draberen.XC.Core.Models;
using MvvmCross.Platform;
using Newtonsoft.Json;
using MvvmCross.Plugins.File;

namespace Draberen.XC.Core.Persistence
{
    public class FilePersister : IPersist, IDisposable
    {
        /// <summary>
        /// Keys are the types changed through this instance; values are only ever set to true, and
        /// Close writes every key present.
        /// </summary>
        private readonly Dictionary<Type, bool> _persisterChangesDictionary = new Dictionary<Type, bool>();

        /// <summary>
        /// One lock object per type, shared by all instances; the dictionary itself is locked while
        /// entries are looked up or created.
        /// </summary>
        private static readonly Dictionary<Type, object> StaticAccessDictionary;
        /// <summary>
        /// Cached item lists per type, shared by all instances; the lists are created by Load and
        /// then changed in place.
        /// </summary>
        private static readonly ConcurrentDictionary<Type, ArrayList> StaticItemsDictionary;
        private static readonly IMvxFileStore FileStore;
        private string _persistenceFolderPath;

        /// <summary>
        /// The file store is resolved once, when the class is first used, so IMvxFileStore must
        /// already be registered with Mvx by then.
        /// </summary>
        static FilePersister()
        {
            StaticAccessDictionary = new Dictionary<Type, object>();
            StaticItemsDictionary = new ConcurrentDictionary<Type, ArrayList>();

            FileStore = Mvx.Resolve<IMvxFileStore>();
        }

        public void Open(string persistenceFolderPath)
        {
            this._persistenceFolderPath = persistenceFolderPath;
        }

        /// <summary>
        /// For each changed type, the whole cached list is written as a JSON array to
        /// "&lt;folder&gt;/&lt;type full name&gt;.json", replacing what was there. The change marks
        /// are not cleared, so calling Close again writes the same types again.
        /// </summary>
        public void Close() // --> Save
        {
            foreach (var persisterChangesAbout in this._persisterChangesDictionary)
            {
                lock (this.ValidateAccess(persisterChangesAbout.Key))
                {
                    var content = JsonConvert.SerializeObject(StaticItemsDictionary[persisterChangesAbout.Key].ToArray());
                    var fileName = Path.Combine(this._persistenceFolderPath, persisterChangesAbout.Key.FullName + ".json");
                    FileStore.WriteFile(fileName, content);
                }
            }
        }

        /// <summary>
        /// Returns the cached list unless forceLoad is set or nothing is cached yet. A forced load
        /// reads the file but does not replace the cache, so Insert, Update and Delete keep working
        /// on the earlier cached list.
        /// </summary>
        public IEnumerable<T> Load<T>(bool forceLoad = false) where T : IPersistableObject // hent alt som er lagret
        {
            lock (this.ValidateAccess<T>())
            {
                ArrayList list;
                if (StaticItemsDictionary.ContainsKey(typeof(T)) && !forceLoad)
                {
                    list = StaticItemsDictionary[typeof(T)];
                }
                else
                {
                    list = new ArrayList(0);

                    var filename = this.GetFileName<T>();

                    if (FileStore.Exists(filename))
                    {
                        string fileContent;
                        if (FileStore.TryReadTextFile(filename, out fileContent))
                        {
                            T[] itemsFromStorage = JsonConvert.DeserializeObject<T[]>(fileContent);

                            // A null deserialization result leaves the list empty rather than
                            // failing.
                            if (itemsFromStorage != null)
                            {
                                list = new ArrayList(itemsFromStorage.Length);
                                list.AddRange(itemsFromStorage);
                            }
                        }
                    }
                    else
                    {
                        // With no file, an empty one is created and an empty list is returned.
                        FileStore.WriteFile(filename, string.Empty);
                    }

                    if (!forceLoad)
                    {
                        StaticItemsDictionary[typeof(T)] = list;
                    }
                }

                // OfType drops any item that is not a T; the items are copied while the lock is
                // held, so later inserts and deletes do not change what the caller enumerates.
                return list.OfType<T>().ToList();
            }
        }

        public void Insert<T>(T item) where T : IPersistableObject // legg til
        {
            lock (this.ValidateAccess<T>())
            {
                // Loads the stored items first, so that a later Close writes them back together
                // with the new item. Load takes the same lock again, which works because Monitor
                // locks are reentrant on one thread. Items are not checked for duplicate Ids.
                this.EnsureLoaded<T>();

                StaticItemsDictionary[typeof(T)].Add(item);
                this._persisterChangesDictionary[typeof(T)] = true;
            }
        }

        /// <summary>
        /// Replaces the first cached item whose Id equals newItem.Id and returns true, or returns
        /// false when there is no match. The type is marked as changed in both cases.
        /// </summary>
        public bool Update<T>(T oldItem, T newItem) where T : IPersistableObject // endre
        {
            if (newItem == null)
            {
                throw new ArgumentNullException("newItem");
            }

            lock (this.ValidateAccess<T>())
            {
                this.EnsureLoaded<T>();

                this._persisterChangesDictionary[typeof(T)] = true;

                ArrayList itemsList = StaticItemsDictionary[typeof(T)];
                for (int i = 0; i < itemsList.Count; i++)
                {
                    if (((T)itemsList[i]).Id == newItem.Id)
                    {
                        itemsList[i] = newItem;
                        return true;
                    }
                }
            }

            return false;
        }

        public void Delete<T>(T item) where T : IPersistableObject // slett
        {
            lock (this.ValidateAccess<T>())
            {
                this.EnsureLoaded<T>();

                this._persisterChangesDictionary[typeof(T)] = true;

                ArrayList itemsList = StaticItemsDictionary[typeof(T)];
                // Items are matched by Id, so a different instance with the same Id still deletes
                // the cached one. If nothing matches, an exception is thrown and the list stays as
                // it was.
                T result = itemsList.OfType<T>().FirstOrDefault(i => i.Id == item.Id);
                if (result == null)
                {
                    throw new Exception("The item instance to delete is not among the loaded instances");
                }

                itemsList.Remove(result);
            }
        }

        public string GetFileName<T>() where T : IPersistableObject
        {
            return Path.Combine(this._persistenceFolderPath, typeof(T).FullName + ".json");
        }

        /// <summary>
        /// Empties the cached list in place and deletes the file, without touching the change mark.
        /// If this instance had already marked the type, a later Close writes an empty array and
        /// the file is created again.
        /// </summary>
        public void Clear<T>() where T : IPersistableObject // slett all
        {
            Type type = typeof(T);
            lock (this.ValidateAccess(type))
            {
                ArrayList itemsList;
                if (StaticItemsDictionary.TryGetValue(type, out itemsList))
                {
                    itemsList.Clear();
                }

                var filename = this.GetFileName<T>();
                if (FileStore.Exists(filename))
                {
                    FileStore.DeleteFile(filename);

                }
            }
        }

        public void Dispose()
        {
            this.Close();
        }

        private object ValidateAccess<T>() where T : IPersistableObject
        {
            return this.ValidateAccess(typeof(T));
        }

        /// <summary>
        /// Gets the lock object for a type, or creates it the first time. Locking the dictionary
        /// means two threads always receive the same object for a type.
        /// </summary>
        private object ValidateAccess(Type t)
        {
            lock (StaticAccessDictionary)
            {
                if (!StaticAccessDictionary.ContainsKey(t))
                {
                    StaticAccessDictionary[t] = new object();
                }

                return StaticAccessDictionary[t];
            }
        }

        /// <summary>
        /// Load is only called when nothing is cached yet, so an existing cache is never reread
        /// from disk here.
        /// </summary>
        private void EnsureLoaded<T>() where T : IPersistableObject
        {
            if (!StaticItemsDictionary.ContainsKey(typeof(T)))
            {
                this.Load<T>();
            }
        }
    }
}
