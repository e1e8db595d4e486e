/*
 * Contract for an observable collection of snow types with lookup by integer id.
 */
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Models;

namespace Draberen.XC.Core.Interfaces.Models
{
    public interface ISnowTypeDataStore
    {
        IObservableCollection<SnowTypeModel> SnowTypes { get; }

        SnowTypeModel GetSnowType(int id);
    }
}
