/*
 * Holds the paging size read from the pipelineSettings element's pagingSize attribute.
 */
using Prinerio.Storefront.Connector.Settings;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class CloudPipelineSettings : IPipelineSettings
    {
        public int PagingSize { get; set; }
    }
}
