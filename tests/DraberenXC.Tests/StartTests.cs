/*
 * A cold start without login must reach My Draberen offering Log in and Register, and must fetch
 * each of the five type lists from the server.
 */
using Xunit;

namespace DraberenXC.Tests
{
    [Collection("Host")]
    public class StartTests
    {
        [Fact]
        public void AppStartsThroughItsLauncherAndReachesMyDraberenWithTheTypesLoaded()
        {
            var (output, requests) = HostSession.Run();

            Assert.DoesNotContain("crash:", output);
            Assert.StartsWith("== MyDraberenView \"My Draberen\"", output);
            Assert.Contains("buttons: [Log in] [Register]", output);
            foreach (var types in new[] { "Wax", "Snow", "Activity", "Grind", "WeatherSymbol" })
                Assert.Contains("GET /api/type/Get" + types + "Types 200", requests);
        }
    }
}
