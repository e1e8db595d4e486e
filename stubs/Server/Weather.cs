// Replacement for the outside services the app calls: the locationforecast 1.9 weather forecast
// (weatherapi/locationforecast/1.9/?lat=..;lon=..;msl=..), hourly for three days from now, the
// temperature and symbol worked out from the position, the height and the hour.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace DraberenXC.Server
{
    public static class Weather
    {
        public static void Map(WebApplication app) =>
            app.MapGet("/weatherapi/locationforecast/1.9", (HttpRequest request) =>
            {
                // The parameters are separated by ';' (or '&').
                var query = (request.QueryString.Value ?? "").TrimStart('?').Split(';', '&')
                    .Select(p => p.Split('=', 2)).Where(p => p.Length == 2)
                    .ToDictionary(p => Uri.UnescapeDataString(p[0]).ToLower(), p => Uri.UnescapeDataString(p[1]));
                if (!Number(query, "lat", out var lat) || !Number(query, "lon", out var lon) || Math.Abs(lat) > 90 || Math.Abs(lon) > 180)
                    return Results.Text("lat and lon are required, in degrees", statusCode: 400);
                Number(query, "msl", out var msl);
                return Results.Text(Forecast(lat, lon, msl, DateTime.UtcNow).ToString(), "application/xml; charset=utf-8");
            });

        static bool Number(Dictionary<string, string> query, string name, out double value)
        {
            value = 0;
            return query.TryGetValue(name, out var text) && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        static XDocument Forecast(double lat, double lon, double msl, DateTime now)
        {
            var start = new DateTime(now.Year, now.Month, now.Day, now.Hour, 0, 0, DateTimeKind.Utc);
            var product = new XElement("product", new XAttribute("class", "pointData"));
            XElement Time(DateTime from, DateTime to, params XElement[] values) =>
                new XElement("time", new XAttribute("datatype", "forecast"), new XAttribute("from", Iso(from)), new XAttribute("to", Iso(to)),
                    new XElement("location", new XAttribute("altitude", Math.Round(msl)), new XAttribute("latitude", Text(lat, "0.0000")),
                        new XAttribute("longitude", Text(lon, "0.0000")), values));
            // This stub gives 72 hourly steps, each with only temperature and cloudiness at the
            // hour and a one-hour precipitation with its symbol; the real locationforecast also
            // gives wind, humidity and pressure, covers several more days and has periods longer
            // than an hour.
            for (var hour = 0; hour < 72; hour++)
            {
                var time = start.AddHours(hour);
                // A slow "weather system" whose phase comes from the position moves temperature and clouds.
                var hours = (time - DateTime.UnixEpoch).TotalHours;
                var phase = lat * 1.7 + lon * 0.9;
                var front = Math.Sin(hours / 37 + phase) + 0.5 * Math.Sin(hours / 11 + 2 * phase);
                // Colder towards the poles, in winter, higher up and at night.
                var season = Math.Cos(2 * Math.PI * (time.DayOfYear - 20) / 365.25) * (lat < 0 ? -1 : 1);
                var solarHour = time.Hour + time.Minute / 60.0 + lon / 15;
                var temperature = 28 - 0.36 * Math.Abs(lat) - 0.18 * Math.Abs(lat) * season - 0.0065 * msl
                    + 3 * Math.Sin(2 * Math.PI * (solarHour - 9) / 24) + 2.5 * front;
                var cloudiness = Math.Clamp(50 + 35 * Math.Sin(hours / 23 + 3 * phase) + 20 * front, 0, 100);
                var precipitation = cloudiness > 75 ? Math.Round((cloudiness - 75) / 8, 1) : 0;
                var (number, symbol) = Symbol(temperature, cloudiness, precipitation);
                product.Add(
                    Time(time, time,
                        new XElement("temperature", new XAttribute("id", "TTT"), new XAttribute("unit", "celsius"), new XAttribute("value", Text(temperature, "0.0"))),
                        new XElement("cloudiness", new XAttribute("id", "NN"), new XAttribute("percent", Text(cloudiness, "0.0")))),
                    Time(time, time.AddHours(1),
                        new XElement("precipitation", new XAttribute("unit", "mm"), new XAttribute("value", Text(precipitation, "0.0"))),
                        new XElement("symbol", new XAttribute("id", symbol), new XAttribute("number", number))));
            }
            return new XDocument(
                new XElement("weatherdata", new XAttribute("created", Iso(now)),
                    new XElement("meta", new XElement("model", new XAttribute("name", "stand-in"), new XAttribute("termin", Iso(start)),
                        new XAttribute("runended", Iso(start)), new XAttribute("nextrun", Iso(start.AddHours(1))),
                        new XAttribute("from", Iso(start)), new XAttribute("to", Iso(start.AddHours(72))))),
                    product));
        }

        // The forecast's symbol ids, as in the weather-symbol types (upper-cased there).
        static (int, string) Symbol(double temperature, double cloudiness, double precipitation)
        {
            // Only these ten symbols are ever produced, none with showers, thunder or fog, which
            // the real service's symbol list also has.
            if (precipitation == 0)
                return cloudiness < 15 ? (1, "Sun") : cloudiness < 35 ? (2, "LightCloud") : cloudiness < 60 ? (3, "PartlyCloud") : (4, "Cloud");
            var light = precipitation < 1;
            if (temperature <= -0.5)
                return light ? (8, "SnowSun") : (13, "Snow");
            if (temperature < 1.5)
                return light ? (7, "SleetSun") : (12, "Sleet");
            return light ? (9, "LightRain") : (10, "Rain");
        }

        static string Iso(DateTime utc) => utc.ToString("yyyy-MM-dd'T'HH:mm:ss'Z'", CultureInfo.InvariantCulture);

        static string Text(double value, string format) => value.ToString(format, CultureInfo.InvariantCulture);
    }
}
