/*
 * Fetches a list of items of type T from a relative URL and wraps the envelope's data in a
 * SimpleObservableCollection. Unlike ExecuteServiceCall, it has no connectivity check and sends no
 * credentials. Any failure, including a non-success status, is published through
 * PublishServiceCallException, and the method then returns null.
 */
using Draberen.XC.Core.Interfaces.Models;
using Draberen.XC.Core.Models;
using SolteVan.Common.Models.DTO;
using Newtonsoft.Json;
using System.Linq;
using System.Threading.Tasks;

namespace Draberen.XC.Core.Services
{
    public class TypesService
    {
        public static async Task<IObservableCollection<T>> GetTypes<T>(object caller, string url)
        {
            SimpleObservableCollection<T> responseCollection = null;
            try
            {
                Core.Network.NetworkActivity.Instance.Start();

                using (var client = NetworkUtils.CreateHttpClient())
                {
                    var response = await client.GetAsync(url);
                    if (response.IsSuccessStatusCode)
                    {
                        var responseMessageDto = JsonConvert.DeserializeObject<ResponseMessageDTO<T>>(response.Content.ReadAsStringAsync().Result);
                        responseCollection = new SimpleObservableCollection<T>(responseMessageDto.Data.ToList());
                    }
                    else
                    {
                        // Thrown so that the catch below logs the status code and publishes the
                        // failure in the same way as other exceptions.
                        throw new NetworkUtils.ServiceCallException(response);
                    }
                }
            }
            catch (System.Exception ex)
            {
                NetworkUtils.PublishServiceCallException(caller, ex);
            }
            finally
            {
                Core.Network.NetworkActivity.Instance.Stop();
            }

            return responseCollection;
        }
    }
}
