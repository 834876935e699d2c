/*
 * Logger settings record; the configuration manager sets only Name and Level, so FilePath and
 * RollingMode stay null.
 */
using Prinerio.Storefront.Connector.Settings;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class CloudLoggerConfiguration : ILoggerConfiguration
    {
        public string Name { get; set; }
        public string FilePath { get; set; }
        public string Level { get; set; }
        public string RollingMode { get; set; }
    }
}
