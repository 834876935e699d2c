/*
 * Holds one file-system media downloader entry: its name, media path and the store id it serves.
 */
using Prinerio.Storefront.Connector.Settings;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class CloudFileSystemDownloaderConfiguration : IFileSystemMediaDownloaderConfiguration
    {
        public string Name { get; set; }
        public string MediaPath { get; set; }
        public string StoreId { get; set; }
    }
}
