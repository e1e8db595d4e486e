using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;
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

        /// <summary>Feeds the host the commands, then the end of its input; its output and the server requests it made.</summary>
        public static (string Output, string[] Requests) Run(params string[] commands)
        {
            var server = Server.Value;
            var skip = Requests.Count;
            var data = Path.Combine(Path.GetTempPath(), "draberenxc-test-" + Guid.NewGuid().ToString("N"));
            var dotnet = Path.GetFileNameWithoutExtension(Environment.ProcessPath) == "dotnet" ? Environment.ProcessPath : "dotnet";
            var start = new ProcessStartInfo(dotnet, "\"" + Path.Combine(AppContext.BaseDirectory, "Host.dll") + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            start.Environment["DRABERENXC_API_URL"] = server + "/";
            start.Environment["DRABERENXC_WEATHER_URL"] = server;
            start.Environment["DRABERENXC_NEWS_URL"] = server + "/feed/";
            start.Environment["DRABERENXC_YOUTUBE_URL"] = server + "/youtube/v3/";
            start.Environment["DRABERENXC_DATA"] = data;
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
