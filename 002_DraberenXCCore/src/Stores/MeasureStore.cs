/*
 * Holds measure lists loaded once, in the constructor, from measures.xml in the MvvmCross file
 * store, falling back to the bundled xml/measures.xml resource. LoadFrom parses either source as
 * an XML-serialized list of MeasureListModel. Queries select the first list whose RFID matches,
 * then filter its measures by Id 1, weight and position to return zone readings or the camber
 * height.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using Draberen.XC.Core.Interfaces.Models;
using MvvmCross.Platform;
using MvvmCross.Plugins.File;
using MvvmCross.Platform.Platform;
using Draberen.XC.Core.Models;

namespace Draberen.XC.Core.Stores
{
    public class MeasureStore : BaseStore, IMeasureDataStore
    {
        const string StoreFileName = "measures.xml";
        const string ResourceFileName = "xml/measures.xml";

        private IObservableCollection<MeasureListModel> _measures;

        public MeasureStore()
        {
            Load();
        }

        private void Load()
        {
            // The resource fallback runs when the stored file cannot be read or when LoadFrom
            // rejects it because the document has no root.
            if (!Mvx.Resolve<IMvxFileStore>().TryReadBinaryFile(StoreFileName, LoadFrom))
            {
                Mvx.Resolve<IMvxResourceLoader>().GetResourceStream(ResourceFileName, inputStream => 
                {
                    LoadFrom(inputStream);
                });
            }
        }

        private bool LoadFrom(Stream inputStream)
        {
            var doc = XDocument.Load(inputStream);
            if (doc.Root == null)
            {
                return false;
            }

            using (var reader = doc.Root.CreateReader())
            {
                // Deserializes from the root element's reader and replaces the whole collection
                // rather than merging into it.
                var newItems = (List<MeasureListModel>)(new XmlSerializer(typeof(List<MeasureListModel>)).Deserialize(reader));
                _measures = new SimpleObservableCollection<MeasureListModel>(newItems);
                return true;
            }
        }

        public IObservableCollection<MeasureListModel> Measures { get { return _measures; } }

        public List<MeasureModel> GetZones(string rfid, int weight)
        {
            // Throws if no list matches the RFID. Keeps positions within ±0.3 but excludes 0; for
            // example, positions -0.3, 0, 0.2 and 0.5 keep -0.3 and 0.2.
            return Measures.Where(m => m.RFID.Equals(rfid)).ToList()[0].Measures.Where(m => m.Id == 1).Where(m => m.Weight == weight).Where(m => m.Position <= 0.3).Where(m => m.Position >= -0.3).Where(m => m.Position != 0.0).ToList();
        }

        public double GetCamberHeight(string rfid, int weight)
        {
            // The measure at position exactly 0 supplies the camber reading; 0.0 is returned when
            // there is none.
            var result = Measures.Where(m => m.RFID.Equals(rfid)).ToList()[0].Measures.Where(m => m.Id == 1).Where(m => m.Weight == weight).Where(m => m.Position == 0).ToList();
            if (result != null && result.Count >= 1)
            {
                return result[0].Reading;
            }
            else
            {
                return 0.0;
            }
        }
    }
}
