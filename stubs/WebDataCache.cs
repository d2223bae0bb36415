// Replacement for Q42.WinRT's web data cache, which is not served here: it downloads a URI once
// into a cache folder under the local folder.
using Windows.Storage;

namespace Q42.WinRT.Data
{
    public static class WebDataCache
    {
        private static readonly HttpClient m_client = new HttpClient();

        public static async Task<StorageFile> GetAsync(Uri uri, bool forceGet)
        {
            var folder = Directory.CreateDirectory(Path.Combine(ApplicationData.Current.LocalFolder.Path, "cache"));
            var path = Path.Combine(folder.FullName, Uri.EscapeDataString(uri.AbsoluteUri));
            if (forceGet || !File.Exists(path))
            {
                await File.WriteAllBytesAsync(path, await m_client.GetByteArrayAsync(uri));
            }
            return new StorageFile(path);
        }
    }
}
