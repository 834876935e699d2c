/*
 * Supplies StorefrontRunner with an environment name; GetEnvironment always returns one fixed
 * string, whatever manager was passed to the constructor.
 */
using Prinerio.Storefront.Connector.Licensing;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class PmcEnvironmentProvider : IPmcEnvironmentProvider
    {
        private readonly inRiver.Remoting.IinRiverManager _manager;

        public PmcEnvironmentProvider(inRiver.Remoting.IinRiverManager manager)
        {
            _manager = manager;
        }

        public string GetEnvironment()
        {
            return "prineriostorefront";
        }
    }
}
