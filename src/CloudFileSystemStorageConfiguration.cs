/*
 * Holds the temporary file path, which stays null when configuration has no fileSystemStorage
 * element.
 */
using Prinerio.Storefront.Connector.Settings;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class CloudFileSystemStorageConfiguration : IFileSystemStorageConfiguration
    {
        public string TemporaryFilePath { get; set; }
    }
}
