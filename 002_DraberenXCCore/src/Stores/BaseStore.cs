/*
 * Base class for data stores. It publishes alerts, errors and operation start/finish notices
 * through the MvvmCross messenger, and it exposes a loading flag both as a bindable property and
 * as an event. It persists IPersistableObject items in the user's documents folder through a
 * resolved IPersist. Each persistence method resolves its own IPersist, opens it on that folder
 * and disposes it when its using block ends, so no persistence handle is shared between calls.
 * MergeRetrieved reconciles a local collection with fetched items by Id, and GetNextFreeNegativeId
 * picks a negative id below any existing one.
 */
using MvvmCross.Core.ViewModels;
using System;
using MvvmCross.Plugins.Messenger;
using KellermanSoftware.CompareNetObjects;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using SolteVan.Common.Models.DTO;
using Draberen.XC.Core.Interfaces;
using Draberen.XC.Core.Messages;
using MvvmCross.Platform;
using System.Reflection;
using Draberen.XC.Core.Models;
using Draberen.XC.Core.Interfaces.Models;
using MvvmCross.Platform.Core;
using MvvmCross.Core.Platform;
using Draberen.XC.Core.Models.SimpleObjects;

namespace Draberen.XC.Core.Stores
{
    public class BaseStore : MvxNotifyPropertyChanged
    {
        private bool _isLoading;

        protected void FireGeneralUserMessage(string header, string body)
        {
            FireMessage(new AlertMessage(this, header, body));
        }

        protected void FireErrorMessage(Exception e)
        {
            FireMessage(new ErrorMessage(this, e));
        }

        /// <summary>
        /// The messenger is resolved from the IoC container on every call rather than cached in a
        /// field.
        /// </summary>
        protected void FireMessage(MvxMessage message)
        {
            var messenger = Mvx.Resolve<IMvxMessenger>();
            messenger.Publish(message);
        }

        protected void FireOperationStartedMessage(OperationType operationType)
        {
            FireMessage(new OperationStartedMessage(operationType, this));
        }

        protected void FireOperationFinishedMessage(OperationType operationType)
        {
            FireMessage(new OperationFinishedMessage(operationType, this));
        }

        /// <summary>
        /// UserStore is resolved on every read, so this returns whichever user that store holds at
        /// that moment.
        /// </summary>
        protected UserModelDTO CurrentUser { get { return Mvx.Resolve<UserStore>().CurrentUser; } }

        /// <summary>
        /// Static, so one comparer is shared by all store instances; the CompareLogic property
        /// creates it lazily with default settings.
        /// </summary>
        private static CompareLogic _compareLogic;

        protected static string GetFolderPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        protected static bool FileStoreExists()
        {
            return Directory.Exists(GetFolderPath());
        }

        private static CompareLogic CompareLogic
        {
            get { return _compareLogic ?? (_compareLogic = new CompareLogic()); }
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            // PropertyChanged is raised before IsLoadingChanged, and both fire on every
            // assignment, even when the value does not change.
            protected set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
                OnIsLoadingChanged(value);
            }
        }

        public event EventHandler<bool> IsLoadingChanged;

        protected void OnIsLoadingChanged(bool isLoading)
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot cause a null reference.
            var handler = IsLoadingChanged;
            if (handler != null) handler(this, isLoading);
        }
        
        protected static bool AreEqual<T>(T copyFromObject, T copyToObject)
            where T : IPersistableObject
        {
            // Performs a deep member-by-member comparison through CompareNetObjects rather than a
            // reference or Equals check.
            return CompareLogic.Compare(copyFromObject, copyToObject).AreEqual;
        }

        protected SimpleObservableCollection<T> LoadFromLocalStore<T>()
            where T : IPersistableObject
        {
            List<T> listToReturn;

                using (var persist = Mvx.Resolve<IPersist>())
                {
                    persist.Open(GetFolderPath());

                    // ToList materializes the results before the using block disposes the persist
                    // instance.
                    listToReturn = persist.Load<T>(false).ToList();
                }

            return new SimpleObservableCollection<T>(listToReturn);
        }

        public void SaveToLocalStore<T>(IObservableCollection<T> itemsToSave)
            where T : IPersistableObject
        {
                using (var persist = Mvx.Resolve<IPersist>())
                {
                    persist.Open(GetFolderPath());

                    // Everything of type T is cleared before inserting, so the store ends up
                    // holding exactly itemsToSave; a null argument leaves the store empty for T.
                    persist.Clear<T>();

                    if (itemsToSave != null)
                    {
                        foreach (var item in itemsToSave)
                        {
                            persist.Insert(item);
                        }
                    }
                }
        }

        protected void SaveItem<T>(T item)
            where T : IPersistableObject
        {
                using (var persist = Mvx.Resolve<IPersist>())
                {
                    persist.Open(GetFolderPath());

                    // Matches on Id; SingleOrDefault throws if more than one stored item shares
                    // that Id.
                    var existingItem = persist.Load<T>(true).SingleOrDefault(i => i.Id == item.Id);

                    if (existingItem == null)
                    {
                        persist.Insert(item);
                    }
                    else if (!AreEqual(existingItem, item))
                    {
                        // Writes only when the deep comparison finds a difference, so saving an
                        // unchanged item touches nothing.
                        persist.Update(existingItem, item);
                    }
                }
        }

        /// <summary>
        /// The match key is the property named by idPropertyName, compared as strings through
        /// GetPropertyValueAsString, so a property other than Id can serve as key; if nothing
        /// matches, nothing is deleted.
        /// </summary>
        protected void DeleteItem<T>(T item, string idPropertyName = "Id")
            where T : IPersistableObject
        {
                using (var persist = Mvx.Resolve<IPersist>())
                {
                    persist.Open(GetFolderPath());

                    var currentStore = persist.Load<T>(false);

                    Type dynamicType = typeof (T);
                    PropertyInfo prop = dynamicType.GetProperty(idPropertyName);

                    string compareValue = item.GetPropertyValueAsString(prop);

                    var storeItem = currentStore.SingleOrDefault(candidate => candidate.GetPropertyValueAsString(prop) == compareValue);

                    if (storeItem == null)
                    {
                        return;
                    }

                    persist.Delete(storeItem);
                }
        }

        /// <summary>
        /// On return, hasChanged is true whenever only one side has items or the two sides differ
        /// by deep comparison. When both sides are empty, a new empty collection is returned with
        /// hasChanged false.
        /// </summary>
        protected IObservableCollection<T> MergeRetrieved<T>(IObservableCollection<T> localItems, IList<T> remoteItems, out bool hasChanged)
            where T : IPersistableObject
        {
            hasChanged = false;

            var nothingStored = localItems == null || localItems.Count == 0;
            var noRetrieved = remoteItems == null || !remoteItems.Any();

            if (nothingStored && noRetrieved)
            {
                return new SimpleObservableCollection<T>();
            }

            if (nothingStored)
            {
                hasChanged = true;
                return new SimpleObservableCollection<T>(remoteItems);
            }

            if (noRetrieved)
            {
                hasChanged = true;
                // With local items but nothing retrieved, the local collection is returned
                // unchanged, yet hasChanged is still reported as true.
                return localItems;
            }

            var remoteToCompareWith = new SimpleObservableCollection<T>(remoteItems);
            var compare = new CompareLogic();
            // If the deep comparison finds both sides equal, the local collection is returned
            // as-is and hasChanged stays false.
            if (compare.Compare(localItems, remoteToCompareWith).AreEqual)
            {
                return localItems;
            }

            hasChanged = true;

            var mainThreadService = Mvx.Resolve<IMainThreadUtils>();
            IMvxMainThreadDispatcher mainThreadDispatcher;
            // TryResolve leaves the dispatcher null when none is registered; the mutations are
            // then applied inline even under ChangeOnMainThread.
            Mvx.TryResolve(out mainThreadDispatcher);

            // Off the main thread, CreateNewInstance mutates a copy instead of the bound
            // collection, and ChangeOnMainThread dispatches each mutation to the main thread. On
            // the main thread, localItems is mutated directly.
            var createNewInstance = !mainThreadService.IsOnMainThread() && mainThreadService.ObservableCollectionStrategy == ObservableCollectionStrategies.CreateNewInstance;
            var runChangeOnMainThread = !mainThreadService.IsOnMainThread() && mainThreadService.ObservableCollectionStrategy == ObservableCollectionStrategies.ChangeOnMainThread;

            var localStore = createNewInstance ? new SimpleObservableCollection<T>(localItems.ToList()) : localItems;

            if (!remoteItems.Any()) return localStore;

            var storedElementIdList = new List<int>(localStore.Count);

            if (localStore.Count > 0)
            {
                localStore.ToList().ForEach(storedElement =>
                {
                    storedElementIdList.Add(storedElement.Id);
                });
            }

            // ToDictionary throws on duplicate local Ids. It captures the original elements before
            // any replacement, so each lookup finds the element that is to be swapped out.
            var localDictionary = localStore.ToDictionary(item => item.Id);

            // Example: local Ids [1,2] and remote Ids [2,3] give [1, remote 2, 3]. The remote item
            // 2 replaces the local one at index 1 and item 3 is appended; local items absent from
            // the remote list are kept.
            remoteItems.ToList().ForEach(serverElement =>
            {
                var serverElementId = serverElement.Id;


                if (!storedElementIdList.Contains(serverElementId))
                {
                    if (runChangeOnMainThread && mainThreadDispatcher != null)
                    {
                        mainThreadDispatcher.RequestMainThreadAction(() => localStore.Add(serverElement));
                    }
                    else
                    {
                        localStore.Add(serverElement);
                    }
                }
                else
                {
                    if (runChangeOnMainThread && mainThreadDispatcher != null)
                    {
                        // Dispatched changes run later on the main thread, so the collection
                        // returned may not yet contain them.
                        mainThreadDispatcher.RequestMainThreadAction(() =>
                        {
                            var element = localDictionary[serverElementId];

                            var idx = localStore.IndexOf(element);
                            // Removing and then inserting at the same index keeps the replaced
                            // item's position in the list.
                            localStore.RemoveAt(idx);
                            localStore.Insert(idx, serverElement);
                        });
                    }
                    else
                    {
                        var element = localDictionary[serverElementId];
                        var idx = localStore.IndexOf(element);
                        localStore.RemoveAt(idx);
                        localStore.Insert(idx, serverElement);
                    }
                }
            });
				
            return localStore;
        }

        /// <summary>
        /// Reads the named property by reflection and casts it to int, then sorts ascending. If the
        /// smallest id is negative it returns one less, otherwise -1. Example: ids [5,-2,-1] sort
        /// to [-2,-1,5] and give -3; ids [3,7] give -1; an empty collection gives -1.
        /// </summary>
        protected int GetNextFreeNegativeId<T>(IObservableCollection<T> objects, string idPropertyName = "Id")
        {
            var existingObjectsIdList = new List<int>();

            if (objects.Count > 0)
            {
                objects.ToList().ForEach(
                    storedElement => { existingObjectsIdList.Add((int) storedElement.GetType().GetProperty(idPropertyName).GetValue(storedElement)); });
                existingObjectsIdList.Sort();

                if (existingObjectsIdList.First() < 0)
                {
                    return (existingObjectsIdList.First() - 1);
                }

                return -1;
            }
                
            return -1;
        }
    }
}
