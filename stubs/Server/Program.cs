// Replacement for the outside services the app calls (the REST API, the weather forecast, the news feed,
// the YouTube Data API), all served from the root of one address on 127.0.0.1. Started as a program
// (dotnet run --project stubs/Server -- --urls http://127.0.0.1:5080), or in a test through Build.
using System;
using System.IO;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace DraberenXC.Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var app = Build(args);
            app.Start();
            Console.WriteLine("Draberen XC replacement server listening on " + string.Join(", ", app.Urls));
            app.WaitForShutdown();
        }

        // The server, not yet started; --urls http://127.0.0.1:0 picks a free port, which app.Urls
        // gives once StartAsync has run. Without --urls it listens on http://127.0.0.1:5080.
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            if (builder.Configuration["urls"] == null)
                builder.WebHost.UseUrls("http://127.0.0.1:5080");
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();
            var state = new State(Path.Combine(AppContext.BaseDirectory, "seed.json"));
            Api.Map(app, state);
            Weather.Map(app);
            Feed.Map(app, state.Seed.News);
            YouTube.Map(app, state.Seed.Videos);
            return app;
        }
    }
}
