/*
 * Holds one HTTP media downloader entry: its name, base URL and the store id it serves.
 */
using Prinerio.Storefront.Connector.Settings;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class CloudHttpMediaDownloaderConfiguration : IHttpMediaDownloaderConfiguration
    {
        public string Name { get; set; }
        public string BaseUrl { get; set; }
        public string StoreId { get; set; }
    }
}
