using System.Threading.Tasks;
using Draberen.XC.Core.Interfaces.Models;
using Draberen.XC.Core.Models;
using Draberen.XC.Core.Services;
using SolteVan.Common.Models;
using SolteVan.Common.Models.DTO;

namespace Draberen.XC.Core.Stores
{
    /// <summary>
    /// The type lists from the web service, and the last wax, snow and activity type chosen, kept
    /// in memory so the next preparation starts from them.
    /// </summary>
    public class TypesStore : BaseStore
    {
        public IObservableCollection<WaxType> WaxTypes { get; private set; } = new SimpleObservableCollection<WaxType>();
        public IObservableCollection<SnowTypeDTO> SnowTypes { get; private set; } = new SimpleObservableCollection<SnowTypeDTO>();
        public IObservableCollection<ActivityType> ActivityTypes { get; private set; } = new SimpleObservableCollection<ActivityType>();
        public IObservableCollection<GrindType> GrindTypes { get; private set; } = new SimpleObservableCollection<GrindType>();
        public IObservableCollection<WeatherSymbolTypeDTO> WeatherSymbolTypes { get; private set; } = new SimpleObservableCollection<WeatherSymbolTypeDTO>();

        public WaxType CurrentWaxType { get; set; }
        public SnowTypeDTO CurrentSnowType { get; set; }
        public ActivityType CurrentActivityType { get; set; }

        /// <summary>
        /// A list that fails to load keeps its previous items; TypesService has already published
        /// the failure.
        /// </summary>
        public async Task Init()
        {
            WaxTypes = await TypesService.GetTypes<WaxType>(this, "api/type/GetWaxTypes") ?? WaxTypes;
            SnowTypes = await TypesService.GetTypes<SnowTypeDTO>(this, "api/type/GetSnowTypes") ?? SnowTypes;
            ActivityTypes = await TypesService.GetTypes<ActivityType>(this, "api/type/GetActivityTypes") ?? ActivityTypes;
            GrindTypes = await TypesService.GetTypes<GrindType>(this, "api/type/GetGrindTypes") ?? GrindTypes;
            WeatherSymbolTypes = await TypesService.GetTypes<WeatherSymbolTypeDTO>(this, "api/type/GetWeatherSymbolTypes") ?? WeatherSymbolTypes;
        }
    }
}
