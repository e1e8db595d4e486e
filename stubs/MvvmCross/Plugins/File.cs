// Stand-in for the MvvmCross 4.x File plugin (MvvmCross.Plugins.File): files on this machine's disk.
using System;
using System.IO;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.File
{
    public interface IMvxFileStore
    {
        bool TryReadTextFile(string path, out string contents);
        bool TryReadBinaryFile(string path, Func<Stream, bool> readMethod);
        void WriteFile(string path, string contents);
        bool Exists(string path);
        void DeleteFile(string path);
        void EnsureFolderExists(string folderPath);
    }

    /// <summary>Relative paths are taken from the user's personal folder, as the app's files folder on a phone.</summary>
    public class MvxFileStore : IMvxFileStore
    {
        public bool TryReadTextFile(string path, out string contents)
        {
            var fullPath = FullPath(path);
            contents = System.IO.File.Exists(fullPath) ? System.IO.File.ReadAllText(fullPath) : null;
            return contents != null;
        }

        public bool TryReadBinaryFile(string path, Func<Stream, bool> readMethod)
        {
            var fullPath = FullPath(path);
            if (!System.IO.File.Exists(fullPath))
                return false;
            using (var stream = System.IO.File.OpenRead(fullPath))
            {
                return readMethod(stream);
            }
        }

        public void WriteFile(string path, string contents)
        {
            var fullPath = FullPath(path);
            EnsureFolderExists(Path.GetDirectoryName(fullPath));
            System.IO.File.WriteAllText(fullPath, contents);
        }

        public bool Exists(string path)
        {
            return System.IO.File.Exists(FullPath(path));
        }

        public void DeleteFile(string path)
        {
            System.IO.File.Delete(FullPath(path));
        }

        public void EnsureFolderExists(string folderPath)
        {
            if (!string.IsNullOrEmpty(folderPath))
                Directory.CreateDirectory(FullPath(folderPath));
        }

        private static string FullPath(string path)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), path);
        }
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            // Registers the store directly and keeps any store already registered; the MvvmCross
            // loader instead has the plugin manager load the platform's own File plugin.
            if (!Mvx.CanResolve<IMvxFileStore>())
                Mvx.RegisterSingleton<IMvxFileStore>(new MvxFileStore());
        }
    }
}
