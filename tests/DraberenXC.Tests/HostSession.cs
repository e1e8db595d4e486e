using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
using Newtonsoft.Json;
using SolteVan.Common;
using SolteVan.Common.Models.DTO;
using Xunit;

namespace DraberenXC.Tests
{
    // Host sessions share the one replacement server, so they run one after another.
    [CollectionDefinition("Host")]
    public class HostCollection
    {
    }

    /// <summary>
    /// Runs the app on the host as a child process (dotnet Host.dll), with the settings pointing at the
    /// replacement server started in-process on a free loopback port, and with its own data folder.
    /// </summary>
    public static class HostSession
    {
        private static readonly ConcurrentQueue<string> Requests = new ConcurrentQueue<string>();

        private static readonly Lazy<string> Server = new Lazy<string>(() =>
        {
            var app = DraberenXC.Server.Program.Build(new[] { "--urls", "http://127.0.0.1:0" });
            app.Use(async (context, next) =>
            {
                await next();
                Requests.Enqueue(context.Request.Method + " " + context.Request.Path + " " + context.Response.StatusCode);
            });
            app.Start();
            return app.Urls.First().TrimEnd('/');
        });

        /// <summary>
        /// Points the settings of this process at the replacement server too, before any test touches the
        /// app's services, so in-process tests call it as the host does.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void PointTheSettingsAtTheServer()
        {
            foreach (var setting in Settings())
                Environment.SetEnvironmentVariable(setting.Key, setting.Value);
        }

        private static Dictionary<string, string> Settings()
        {
            var server = Server.Value;
            return new Dictionary<string, string>
            {
                ["DRABERENXC_API_URL"] = server + "/",
                ["DRABERENXC_WEATHER_URL"] = server,
                ["DRABERENXC_NEWS_URL"] = server + "/feed/",
                ["DRABERENXC_YOUTUBE_URL"] = server + "/youtube/v3/"
            };
        }

        /// <summary>The replacement server's address, for a test that sets up state there as another device would.</summary>
        public static string ServerUrl
        {
            get { return Server.Value; }
        }

        /// <summary>Registers a user on the server as the app's registration does (the password hashed); returns the user's id.</summary>
        public static int RegisterUser(string email, string password, int weight = 70)
        {
            var user = new UserModelDTO
            {
                FirstName = "Kari", LastName = "Nordmann", Email = email, BirthDate = new DateTime(1990, 5, 1), Height = 170, Weight = weight,
                Password = Encryption.HashPassword(password, email), PasswordIsEncrypted = true
            };
            return Call<UserModelDTO>(HttpMethod.Post, "api/user/post", null, null, user).Id;
        }

        /// <summary>Adds the factory pair with that tag to the user on the server; returns the pair's id.</summary>
        public static int AddSkiPair(string email, string password, string rfid)
        {
            return Call<SkiPairModelDTO>(HttpMethod.Post, "api/ski/AddSkiPair", email, password, rfid).Id;
        }

        /// <summary>The commands that log the user in from the first-open prompt.</summary>
        public static string[] LogIn(string email, string password)
        {
            return new[] { "press Log in", "type email " + email, "type password " + password, "press OK" };
        }

        private static T Call<T>(HttpMethod method, string path, string email, string password, object body)
        {
            using (var client = new HttpClient { BaseAddress = new Uri(Server.Value + "/") })
            {
                var request = new HttpRequestMessage(method, path);
                if (email != null)
                    request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(email + ":" + Encryption.HashPassword(password, email))));
                if (body != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                var response = client.SendAsync(request).Result;
                var text = response.Content.ReadAsStringAsync().Result;
                Assert.True(response.IsSuccessStatusCode, path + ": " + text);
                return JsonConvert.DeserializeObject<ResponseMessageDTO<T>>(text).Data.First();
            }
        }

        private static Action<string> _prepare;

        /// <summary>Fills the app's data folder with the items as its store of their type, as an earlier use of the phone left it.</summary>
        public static Action<string> OnThePhone<T>(params T[] items)
        {
            return data =>
            {
                var folder = Directory.CreateDirectory(Path.Combine(data, "Documents")).FullName;
                File.WriteAllText(Path.Combine(folder, typeof(T).FullName + ".json"), JsonConvert.SerializeObject(items));
            };
        }

        /// <summary>As Run, with the app's data folder filled first by prepare, as an earlier use of the phone left it.</summary>
        public static (string Output, string[] Requests) Run(Action<string> prepare, params string[] commands)
        {
            _prepare = prepare;
            try
            {
                return Run(commands);
            }
            finally
            {
                _prepare = null;
            }
        }

        /// <summary>Feeds the host the commands, then the end of its input; its output and the server requests it made.</summary>
        public static (string Output, string[] Requests) Run(params string[] commands)
        {
            return Run(new Dictionary<string, string>(), commands);
        }

        /// <summary>As Run, with some settings changed, e.g. a service pointed at an address where nothing answers.</summary>
        public static (string Output, string[] Requests) Run(IDictionary<string, string> settings, params string[] commands)
        {
            var skip = Requests.Count;
            var data = Path.Combine(Path.GetTempPath(), "draberenxc-test-" + Guid.NewGuid().ToString("N"));
            _prepare?.Invoke(data);
            var dotnet = Path.GetFileNameWithoutExtension(Environment.ProcessPath) == "dotnet" ? Environment.ProcessPath : "dotnet";
            var start = new ProcessStartInfo(dotnet, "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            foreach (var setting in Settings())
                start.Environment[setting.Key] = setting.Value;
            start.Environment["DRABERENXC_DATA"] = data;
            foreach (var setting in settings)
                start.Environment[setting.Key] = setting.Value;
            try
            {
                using (var process = Process.Start(start))
                {
                    var output = process.StandardOutput.ReadToEndAsync();
                    var error = process.StandardError.ReadToEndAsync();
                    foreach (var command in commands)
                        process.StandardInput.WriteLine(command);
                    process.StandardInput.Close();
                    if (!process.WaitForExit(180000))
                    {
                        process.Kill(true);
                        throw new TimeoutException("The host did not end:\n" + output.Result);
                    }
                    return (output.Result + error.Result, Requests.Skip(skip).ToArray());
                }
            }
            finally
            {
                if (Directory.Exists(data))
                    Directory.Delete(data, true);
            }
        }
    }
}
