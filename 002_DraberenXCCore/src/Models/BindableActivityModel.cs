/*
 * Wraps activity data for data binding. Id, ActivityName, StartDate and Distance read and write
 * through one private ActivityModelDTO and raise PropertyChanged after each write. Every other
 * member is a plain auto-property held on this object itself. Among the members shown here, only
 * those four are written into the DTO.
 */
using System;
using System.Collections.Generic;
using SolteVan.Common.Models.DTO;
using MvvmCross.Core.ViewModels;

namespace Draberen.XC.Core.Models
{
    public class BindableActivityModel : MvxNotifyPropertyChanged, IPersistableObject
    {
        /// <summary>
        /// Created once with the object and never reassigned, so the four notifying properties
        /// always act on the same DTO instance. Before any setter runs, those getters return
        /// whatever values the DTO starts with.
        /// </summary>
        private readonly ActivityModelDTO _backingFieldsDto = new ActivityModelDTO();

        public int Id
        {
            get => _backingFieldsDto.Id;
            set
            {
                _backingFieldsDto.Id = value;
                RaisePropertyChanged(()=>Id);
            }
        }
        public string ActivityName
        {
            get => _backingFieldsDto.ActivityName;
            set
            {
                _backingFieldsDto.ActivityName = value;
                RaisePropertyChanged(()=>ActivityName);
            }
        }
        public DateTime StartDate
        {
            get => _backingFieldsDto.StartDate;
            set
            {
                _backingFieldsDto.StartDate = value;
                RaisePropertyChanged(()=>StartDate);
            }
        }
        public double? Distance
        {
            get => _backingFieldsDto.Distance;
            set
            {
                _backingFieldsDto.Distance = value;
                RaisePropertyChanged(()=>Distance);
            }
        }
        /// <summary>
        /// From here on the members are auto-properties: setting them raises no PropertyChanged
        /// from this class, so a view bound to, say, WeatherTemperature keeps showing its old value
        /// until something else triggers a refresh.
        /// </summary>
        public string Description { get; set; }

        public DateTime EndDate { get; set; }
        public TimeSpan? Duration { get; set; }
        public DateTime WeatherDate { get; set; }
        public string WeatherType { get; set; }
        public int WeatherTemperature { get; set; }
        public int SnowTypeId { get; set; }
        public string SnowTypeName { get; set; }
        public string SnowTypeDescription { get; set; }
        public string SnowTypeConditionType { get; set; }
        public int UserId { get; set; }
        public int SkiPairId { get; set; }
        public int ActivityTypeId { get; set; }
        public string ActivityTypeName { get; set; }
        public string ActivityTypeDescription { get; set; }
        public string ActivityType { get; set; }
        public int WaxTypeId { get; set; }
        public string WaxTypeName { get; set; }
        public string WaxTypeDescription { get; set; }
        public int WaxZoneId { get; set; }
        public double WaxZone1Left { get; set; }
        public double WaxZone1Right { get; set; }
        public double WaxZone2Left { get; set; }
        public double WaxZone2Right { get; set; }
        public double WaxZone3Left { get; set; }
        public double WaxZone3Right { get; set; }
        public ActivityEvaluationModelDTO ActivityEvaluation { get; set; }
        /// <summary>
        /// RouteInfoList and WeatherLogs are null until a caller assigns a collection, and adding
        /// items to them raises nothing here.
        /// </summary>
        public ICollection<RouteInfoModelDTO> RouteInfoList { get; set; }
        public ICollection<WeatherLogDTO> WeatherLogs { get; set; }
    }
}
