// The host: plays Android's part for the app beside it. Reads AndroidManifest.xml for the package and the
// launcher activity, keeps the app's files in its own data folder (HOME = DRABERENXC_DATA, else
// ./draberenxc-data), runs the single main thread's loop, starts the launcher, prints what is on screen and
// takes a user's and the device's actions on standard input, one command a line (see Commands).
using System;
using System.Collections.Concurrent;
using System.Diagnostics.Metrics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;

namespace DraberenXC.Host
{
    public static class Program
    {
        private const string AndroidNamespace = "http://schemas.android.com/apk/res/android";
        private static long _activeRequests;

        public static int Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            var appDirectory = AppContext.BaseDirectory;
            var data = Environment.GetEnvironmentVariable("DRABERENXC_DATA") ?? Path.Combine(Directory.GetCurrentDirectory(), "draberenxc-data");
            Environment.SetEnvironmentVariable("HOME", Path.GetFullPath(data));
            // The app keeps its files in the personal folder, which Android always has; under HOME it must be made.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments, Environment.SpecialFolderOption.DoNotVerify));
            CountHttpRequests();

            var manifest = XDocument.Load(Path.Combine(appDirectory, "AndroidManifest.xml")).Root;
            var package = (string)manifest.Attribute("package");
            var application = manifest.Element("application");
            var launcher = application.Elements("activity").FirstOrDefault(a => a.Descendants("intent-filter").Any(f =>
                f.Elements("action").Any(e => (string)e.Attribute(XName.Get("name", AndroidNamespace)) == Intent.ActionMain)
                && f.Elements("category").Any(e => (string)e.Attribute(XName.Get("name", AndroidNamespace)) == Intent.CategoryLauncher)));
            if (launcher == null)
            {
                Console.WriteLine("error: the manifest names no launcher activity");
                return 1;
            }
            foreach (var file in Directory.GetFiles(appDirectory, "*.dll").Where(UsesAndroid))
                Assembly.Load(AssemblyName.GetAssemblyName(file));

            Looper.PrepareMainLooper();
            var applicationClass = ClassName(package, (string)application.Attribute(XName.Get("name", AndroidNamespace)));
            var app = applicationClass == null ? new Application() : (Application)Activator.CreateInstance(Android.Views.LayoutInflater.FindClass(applicationClass));
            ActivityThread.BindApplication(app, package, appDirectory);
            var launcherType = Android.Views.LayoutInflater.FindClass(ClassName(package, (string)launcher.Attribute(XName.Get("name", AndroidNamespace))));
            var commands = new Commands(launcherType);

            var lines = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                    lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true };
            reader.Start();

            try
            {
                commands.Launch();
                RunUntilQuiet();
                commands.PrintScreen(false);
                while (true)
                {
                    string line;
                    if (lines.TryTake(out line))
                    {
                        if (!commands.Run(line.Trim()))
                            return 0;
                        continue;
                    }
                    if (lines.IsCompleted)
                    {
                        RunUntilQuiet();
                        commands.PrintScreen(false);
                        return 0;
                    }
                    Looper.MainLooper.RunOne(50);
                }
            }
            catch (Exception exception)
            {
                while (exception is TargetInvocationException && exception.InnerException != null)
                    exception = exception.InnerException;
                Console.WriteLine("crash: " + exception.GetType().FullName + ": " + exception.Message);
                Console.WriteLine(exception.StackTrace);
                return 2;
            }
        }

        /// <summary>True for the app's assemblies: those built against Mono.Android.</summary>
        private static bool UsesAndroid(string file)
        {
            using (var reader = new PEReader(File.OpenRead(file)))
            {
                if (!reader.HasMetadata)
                    return false;
                var metadata = reader.GetMetadataReader();
                return metadata.AssemblyReferences.Any(r => metadata.GetString(metadata.GetAssemblyReference(r).Name) == "Mono.Android");
            }
        }

        private static string ClassName(string package, string name)
        {
            if (string.IsNullOrEmpty(name))
                return null;
            return name.StartsWith(".") ? package + name : name.Contains('.') ? name : package + "." + name;
        }

        /// <summary>Counts the HTTP requests in flight, from the runtime's own HTTP metrics.</summary>
        private static void CountHttpRequests()
        {
            var listener = new MeterListener();
            listener.InstrumentPublished = (instrument, l) =>
            {
                if (instrument.Meter.Name == "System.Net.Http" && instrument.Name == "http.client.active_requests")
                    l.EnableMeasurementEvents(instrument);
            };
            listener.SetMeasurementEventCallback<long>((instrument, value, tags, state) => Interlocked.Add(ref _activeRequests, value));
            listener.Start();
        }

        /// <summary>
        /// Runs the main loop until it is quiet: no message for a while (DRABERENXC_SETTLE_MS, 300 ms), no HTTP
        /// request in flight and no thread-pool work going on; at most DRABERENXC_QUIET_MS (20 s).
        /// </summary>
        public static void RunUntilQuiet()
        {
            var settle = TimeSpan.FromMilliseconds(Setting("DRABERENXC_SETTLE_MS", 300));
            var deadline = DateTime.UtcNow.AddMilliseconds(Setting("DRABERENXC_QUIET_MS", 20000));
            var lastActivity = DateTime.UtcNow;
            var completed = ThreadPool.CompletedWorkItemCount;
            while (DateTime.UtcNow < deadline)
            {
                if (Looper.MainLooper.RunOne(20) || Interlocked.Read(ref _activeRequests) > 0 || ThreadPool.PendingWorkItemCount > 0
                    || ThreadPool.CompletedWorkItemCount != completed)
                {
                    completed = ThreadPool.CompletedWorkItemCount;
                    lastActivity = DateTime.UtcNow;
                }
                else if (DateTime.UtcNow - lastActivity >= settle)
                {
                    return;
                }
            }
        }

        /// <summary>Runs the main loop for a time, or until the condition holds; false on time out.</summary>
        public static bool RunFor(int milliseconds, Func<bool> until = null)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(milliseconds);
            while (DateTime.UtcNow < deadline)
            {
                if (until != null && until())
                    return true;
                Looper.MainLooper.RunOne(20);
            }
            return until == null || until();
        }

        public static int Setting(string name, int defaultValue)
        {
            int value;
            return int.TryParse(Environment.GetEnvironmentVariable(name), out value) ? value : defaultValue;
        }
    }
}
