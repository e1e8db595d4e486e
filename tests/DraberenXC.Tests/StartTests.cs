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

        [Fact]
        public void RegisteredUserLogsInAndSeesTheirSkis()
        {
            HostSession.RegisterUser("start@example.com", "secret123");
            HostSession.AddSkiPair("start@example.com", "secret123", "E00401508A3C217F");

            var (output, _) = HostSession.Run(HostSession.LogIn("start@example.com", "secret123"));

            Assert.Contains("toast: Welcome Kari Nordmann", output);
            Assert.Contains("[0] \"Race Classic\" | \"40213_07", output);
        }
    }
}
