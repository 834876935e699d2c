/*
 * Plain settings holder for one channel: the store id plus the languages read for it from
 * configuration.
 */
using Prinerio.Storefront.Connector.Settings;
using System.Collections.Generic;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class CloudChannelConfiguration : IChannelConfiguration
    {
        public string StoreId { get; set; }
        public IReadOnlyCollection<ILanguageConfiguration> Languages { get; set; }
    }
}
