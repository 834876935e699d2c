/*
 * The scheduled extension that inRiver starts. When forced, or when its period has passed, it runs
 * the PmcImport module with a container holding the context, the storefront configuration from
 * settings, the loggers that write to the host's log and this extension's registrations.
 */
using Prinerio.Storefront.Connector.Bootstrapper;
using Prinerio.Storefront.Connector.Common.Settings;
using Prinerio.Storefront.Connector.Logging;
using Prinerio.Storefront.Connector.Settings;
using inRiver.Remoting.Extension;
using StructureMap;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class PmcImportExtension : ScheduledExtensionBase
    {
        protected override string ModuleName
        {
            get { return "PmcImport"; }
        }

        public override void Execute(bool force)
        {
            if (!force && !IsScheduledToRun())
            {
                return;
            }

            var configurationManager = new CloudConfigurationManager(Context.Settings[Key.StorefrontConfiguration]);

            var container = new Container(expression =>
            {
                expression.For<inRiverContext>().Use(Context);
                expression.For<IStorefrontConfigurationManager>().Use(configurationManager);
                expression.For<IStorefrontCommonConfigurationManager>().Use(configurationManager);
                expression.For<StorefrontLoggerFactory>().Use(new PmcLoggerFactory(Context, configurationManager.GetLoggerConfigurations()));
                expression.For<IProjectDependencyRegistration>().Use<ProjectDependencyRegistration>();
            });

            Run(container);
        }
    }
}
