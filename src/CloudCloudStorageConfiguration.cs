/*
 * Holds the connection string and container name read from the cloudStorage element of
 * configuration.
 */
using Prinerio.Storefront.Connector.Settings;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class CloudCloudStorageConfiguration : ICloudStorageConfiguration
    {
        public string ConnectionString { get; set; }
        public string ContainerName { get; set; }
    }
}
