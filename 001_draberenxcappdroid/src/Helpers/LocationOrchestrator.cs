/*
 * Android location orchestrator that keeps all shared base behavior and overrides the restart hook
 * with an empty body.
 */
using Draberen.XC.Core.Helpers;

namespace draberen.xc.app.droid.Helpers
{
    public class LocationOrchestrator : LocationOrchestratorBase
    {
        public LocationOrchestrator()
            : base()
        {
        }

        protected override void RestartLocationServicesIfNeccessary()
        {
        }
    }
}
