/*
 * Holds a single language name read from a channel's languages list.
 */
using Prinerio.Storefront.Connector.Settings;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class CloudLanguageConfiguration : ILanguageConfiguration
    {
        public string Name { get; set; }
    }
}
