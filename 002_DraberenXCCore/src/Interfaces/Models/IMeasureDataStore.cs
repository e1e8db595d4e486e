/*
 * Contract exposing an observable collection of measure list entries, with zone and camber height
 * lookups by an RFID string and a weight.
 */
using System.Collections.Generic;
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Models;

namespace Draberen.XC.Core.Interfaces.Models
{
    public interface IMeasureDataStore
    {
        IObservableCollection<MeasureListModel> Measures { get; }

        List<MeasureModel> GetZones(string rfid, int weight);

        double GetCamberHeight(string rfid, int weight);
    }
}
