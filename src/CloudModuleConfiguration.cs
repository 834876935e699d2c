/*
 * Holds one module's name and group, plus the channels configured for it, each with a store id and
 * languages.
 */
using Prinerio.Storefront.Connector.Settings;
using System.Collections.Generic;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class CloudModuleConfiguration : IModuleConfiguration
    {
        public string Name { get; set; }
        public string Group { get; set; }
        public IReadOnlyCollection<IChannelConfiguration> Channels { get; set; }
    }
}
