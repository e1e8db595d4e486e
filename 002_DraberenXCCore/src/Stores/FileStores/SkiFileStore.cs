/*
 * Gives lazy, shared access to the list of ski pairs. It reads "ski.json" from the app's file
 * store and falls back to the bundled resource "json/ski.json" when that read reports failure.
 * Both sources hold a response wrapper, and its Data items are copied into an observable
 * collection kept in a static field.
 */
using SolteVan.Common.Models.DTO;
using Draberen.XC.Core.Interfaces.Models;
using Draberen.XC.Core.Models;
using System;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;
using MvvmCross.Platform.Platform;
using Newtonsoft.Json;
using System.IO;

namespace Draberen.XC.Core.Stores.FileStores
{
    public static class SkiFileStore
    {
        const string StoreFileName = "ski.json";
        const string ResourceFileName = "json/ski.json";

        static IObservableCollection<SkiPairModelDTO> _skis;

        private static void Load()
        {
            bool loaded = Mvx.Resolve<IMvxFileStore>().TryReadBinaryFile(StoreFileName, LoadFrom);
            if (!loaded)
                Mvx.Resolve<IMvxResourceLoader>().GetResourceStream(ResourceFileName, (inputStream) => LoadFrom(inputStream));
        }

        private static bool LoadFrom(Stream inputStream)
        {
            var serializer = new JsonSerializer();

            var json = new JsonTextReader(new StreamReader(inputStream));
            var skis = serializer.Deserialize<ResponseMessageDTO<SkiPairModelDTO>>(json);
            // A missing Data member or malformed JSON makes this throw, and the exception reaches
            // the caller of Skis.
            _skis = new SimpleObservableCollection<SkiPairModelDTO>(skis.Data.ToList<SkiPairModelDTO>());
            return true;
        }

        public static IObservableCollection<SkiPairModelDTO> Skis
        {
            get
            {
                // The list is loaded again whenever it is null or empty, so an empty source causes
                // a reload on every read.
                if (_skis == null || _skis.Count() <= 0)
                    Load();
                return _skis;
            }
        }

    }
}
