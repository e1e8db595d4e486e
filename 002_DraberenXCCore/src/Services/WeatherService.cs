/*
 * Downloads a location forecast as XML and deserializes it into weatherdata. It uses its own
 * client and a base address taken from an environment variable with a fallback, instead of the
 * NetworkUtils API address, and sends no credentials. Any exception is only traced, and the method
 * then returns null.
 */
using Draberen.XC.Core.Helpers;
using Draberen.XC.Core.Stores;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using System;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;
using ModernHttpClient;

namespace Draberen.XC.Core.Services
{
    public class WeatherService : BaseService
    {
        public static async Task<weatherdata> GetLocationForecastAsync(object caller, double lat, double lon, double msl)
        {
            weatherdata response = null;

            Core.Network.NetworkActivity.Instance.Start();

            try
            {
                using (var client = new HttpClient(new NativeMessageHandler()))
                {
                    client.BaseAddress = new Uri(Environment.GetEnvironmentVariable("DRABERENXC_WEATHER_URL") ?? "http://api.yr.no");
                    client.DefaultRequestHeaders.Accept.Add(new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/xml"));

                    // InvariantCulture keeps the decimal point a dot on devices with other
                    // locales. lat and lon get exactly ten decimals and msl is rounded to a whole
                    // number, so 59.91 becomes 59.9100000000 and 95.6 becomes 96.
                    var api = string.Format(CultureInfo.InvariantCulture, "weatherapi/locationforecast/1.9/?lat={0:0.0000000000};lon={1:0.0000000000};msl={2:0}", lat, lon, msl);

                    var result = await client.GetAsync(api);
                    // A non-success status leaves response null without logging anything.
                    if (result.IsSuccessStatusCode)
                    {
                        var value = await result.Content.ReadAsStringAsync();

                        var serializer = new XmlSerializer(typeof(weatherdata));
                        using (TextReader reader = new StringReader(value))
                        {
                            response = (weatherdata)serializer.Deserialize(reader);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Mvx.Trace(MvxTraceLevel.Error, ex.Message, ex);
            }
            finally
            {
                Core.Network.NetworkActivity.Instance.Stop();
            }

            return response;
        }        
    }
}
