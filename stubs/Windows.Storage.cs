// Stand-ins for the Windows Runtime's storage and launcher types: the local folder is LocalState
// beside the program, and the launcher writes what it would open, as no app here opens it.
using Windows.Storage;
using Windows.Storage.Streams;

namespace Windows.Storage
{
    /// <summary>
    /// This stub's enum has only ReplaceExisting, unlike the Windows Runtime enum, which also has
    /// GenerateUniqueName, FailIfExists and OpenIfExists.
    /// </summary>
    public enum CreationCollisionOption
    {
        ReplaceExisting
    }

    public sealed class ApplicationData
    {
        public static ApplicationData Current { get; } = new ApplicationData();

        public StorageFolder LocalFolder { get; } = new StorageFolder(global::System.IO.Path.Combine(AppContext.BaseDirectory, "LocalState"));
    }

    public sealed class StorageFolder(string path)
    {
        public string Path { get; } = Directory.CreateDirectory(path).FullName;

        public Task<StorageFile> CreateFileAsync(string desiredName, CreationCollisionOption options)
        {
            var file = new StorageFile(global::System.IO.Path.Combine(Path, desiredName));
            File.Create(file.Path).Dispose();
            return Task.FromResult(file);
        }
    }

    /// <summary>
    /// This stub builds a StorageFile straight from a path, unlike the Windows Runtime class, which
    /// has no public constructor.
    /// </summary>
    public sealed class StorageFile(string path)
    {
        public string Path { get; } = path;

        public Task<IRandomAccessStream> OpenReadAsync()
        {
            return Task.FromResult<IRandomAccessStream>(new FileRandomAccessStream(Path));
        }
    }
}

namespace Windows.Storage.Streams
{
    public interface IRandomAccessStream : IDisposable
    {
        ulong Size { get; }
    }

    sealed class FileRandomAccessStream(string path) : FileStream(path, FileMode.Open, FileAccess.Read), IRandomAccessStream
    {
        public ulong Size => (ulong)Length;
    }
}

namespace Windows.System
{
    public sealed class LauncherOptions
    {
        public Uri FallbackUri { get; set; }
    }

    public static class Launcher
    {
        public static Task LaunchUriAsync(Uri uri)
        {
            Console.WriteLine($"launch {uri}");
            return Task.CompletedTask;
        }

        public static Task LaunchFileAsync(StorageFile file, LauncherOptions options)
        {
            Console.WriteLine($"launch {file.Path} fallback {options.FallbackUri}");
            return Task.CompletedTask;
        }
    }
}
