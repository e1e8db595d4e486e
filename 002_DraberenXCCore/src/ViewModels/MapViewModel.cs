/*
 * Map screen for the activity currently held in ActivityStore: it exposes that activity and a flat
 * list of coordinates unpacked from route records through ZipUtils.ExtractCoordinates.
 */
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Models;
using SolteVan.Common.Models;
using SolteVan.Common.Models.DTO;
using System.Collections.Generic;

namespace Draberen.XC.Core.ViewModels
{
    public class MapViewModel : BaseNavigationViewModel
    {
        private ICollection<RouteInfoModelDTO> _routes;
        private List<Coordinate> _coordinates;

        public MapViewModel()
        {

        }

        public BindableActivityModel Activity
        {
            get
            {
                return this.ActivityStore.CurrentActivity;
            }
        }

        private ICollection<RouteInfoModelDTO> Routes
        {
            get => _routes;
            // Setting routes rebuilds the coordinate list from scratch, appending each route's
            // points in collection order; the change notification for Coordinates is raised only
            // when the new collection is non-null.
            set
            {
                _routes = value;
                _coordinates = new List<Coordinate>();
                if (_routes != null)
                {
                    foreach (var route in _routes)
                    {
                        _coordinates.AddRange(ZipUtils.ExtractCoordinates(route));
                    }
                    RaisePropertyChanged(() => Coordinates);
                }
            }
        }

        public List<Coordinate> Coordinates => _coordinates;
    }
}
