/*
 * Contract for an observable collection of wax types with lookup by integer id.
 */
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Models;

namespace Draberen.XC.Core.Interfaces.Models
{
    public interface IWaxTypeDataStore
    {
        IObservableCollection<WaxTypeModel> WaxTypes { get; }

        WaxTypeModel GetWaxType(int id);
    }
}
