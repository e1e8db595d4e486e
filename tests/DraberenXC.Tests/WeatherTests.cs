/*
 * Drives the app through HostSession with scripted phone actions and checks its weather behaviour
 * against the server's own forecast and the HTTP requests the app made. Each test registers a user
 * and adds a ski pair, then logs in, starts tracking and sends a GPS fix.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Xml.Linq;
using Xunit;

namespace DraberenXC.Tests
{
    /// <summary>
    /// xUnit runs the tests in one collection one at a time, so tests sharing "Host" never run in
    /// parallel.
    /// </summary>
    [Collection("Host")]
    public class WeatherTests
    {
        [Fact]
        public void WeatherDetailsShowTheServersWeatherForTheLastPositionWithTheAdjustableTemperature()
        {
            const string email = "weather@example.com";
            HostSession.RegisterUser(email, "secret123");
            HostSession.AddSkiPair(email, "secret123", "E0147F360C8F6642");

            var (output, requests) = HostSession.Run(HostSession.LogIn(email, "secret123")
                .Concat(new[] { "tap tracking", "gps 59.91 10.75 120", "tap weatherbutton", "type seekBar1 60" }).ToArray());

            // The nearest period ahead with a symbol, and the nearest with a temperature, cut to whole degrees.
            string forecast;
            using (var client = new HttpClient())
                forecast = client.GetStringAsync(HostSession.ServerUrl + "/weatherapi/locationforecast/1.9/?lat=59.91;lon=10.75;msl=120").Result;
            // Keeps only locations whose parent period ends after now, comparing both sides in
            // UTC.
            var ahead = XDocument.Parse(forecast).Descendants("location").Where(l => ((DateTime)l.Parent.Attribute("to")).ToUniversalTime() > DateTime.UtcNow).ToList();
            var symbol = ahead.Elements("symbol").First().Attribute("id").Value.ToUpperInvariant();
            // The cast to int truncates toward zero, so 12.9 becomes 12 and -3.7 becomes -3.
            var temperature = (int)(double)ahead.Elements("temperature").First().Attribute("value");

            Assert.Contains(requests, r => r.StartsWith("GET /weatherapi/locationforecast/1.9"));
            // Starts the search at the weather tap, so screens shown earlier cannot satisfy the
            // match.
            var details = output.Substring(output.IndexOf("> tap weatherbutton"));
            // The seek bar starts at 50 plus the temperature, so 12° shows as 62/100.
            Assert.Matches("== WeatherDetailsView \"Weather\"\n.*\n  TextView \"" + symbol + "\"\n  TextView \"" + temperature + "°\"\n  SeekBar #seekBar1 "
                + (50 + temperature) + "/100\n", details);
            // After typing 60, the bar must show 60 rather than its starting value.
            Assert.Contains("SeekBar #seekBar1 60/100", details.Substring(details.IndexOf("> type seekBar1")));
        }

        [Fact]
        public void ForecastKeptOnThePhoneIsFetchedAgainForTheSamePlaceAfterAStart()
        {
            const string email = "weather-kept@example.com";
            HostSession.RegisterUser(email, "secret123");
            HostSession.AddSkiPair(email, "secret123", "E0147F360C8F6642");
            // The phone kept the forecast of its last use there, days ago.
            var kept = new weatherdata { product = new[] { new productType { time = new[] { new timeType
            {
                // The kept period ended three days ago.
                from = DateTime.Now.AddDays(-3), to = DateTime.Now.AddDays(-3).AddHours(1),
                location = new[] { new locationType { latitude = "59.9100", longitude = "10.7500" } }
            } } } } };
            var (_, requests) = HostSession.Run(HostSession.OnThePhone(kept),
                HostSession.LogIn(email, "secret123").Concat(new[] { "tap tracking", "gps 59.91 10.75 120" }).ToArray());

            // A request must still go out even though a forecast for these coordinates is stored.
            Assert.Contains(requests, r => r.StartsWith("GET /weatherapi/locationforecast/1.9"));
        }
    }
}
