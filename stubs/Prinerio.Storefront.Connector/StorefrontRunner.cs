/*
 * Stand-in for the connector engine's runner, not the engine itself: it reads the module's
 * settings, reports progress, builds the module container from the registrations and resolves
 * the services an import needs, reports the time taken, and then meets the licence check. The
 * engine's licence cannot be validated here, so the check refuses every environment; the import
 * that would follow it is not rebuilt.
 */
using Prinerio.Storefront.Connector.Bootstrapper;
using Prinerio.Storefront.Connector.Catalog;
using Prinerio.Storefront.Connector.Common.Staging;
using Prinerio.Storefront.Connector.InriverPmc.Import.Catalog;
using Prinerio.Storefront.Connector.InriverPmc.Import.Mapping;
using Prinerio.Storefront.Connector.InriverPmc.Import.Naming;
using Prinerio.Storefront.Connector.Licensing;
using Prinerio.Storefront.Connector.Logging;
using Prinerio.Storefront.Connector.Settings;
using inRiver.Remoting;
using StructureMap;
using System;
using System.Diagnostics;
using System.Linq;

namespace Prinerio.Storefront.Connector.Diagnostics
{
    public class ProfilingItem
    {
        public string Name { get; set; }
        public TimeSpan Elapsed { get; set; }
    }

    public static class StorefrontRunner
    {
        private static readonly Type[] ImportServices =
        {
            typeof(IModuleSetRepository), typeof(IStagingRepository), typeof(IinRiverManager),
            typeof(IEntityLoader), typeof(IFieldNameResolver), typeof(IEntityMapper), typeof(IEntityWriter),
            typeof(IEntityChangeResolver), typeof(ICvlManager), typeof(IProductCodeResolver),
            typeof(IVariationCodeResolver), typeof(IProductKitCodeResolver)
        };

        public static void Run(
            IContainer container,
            string moduleName,
            Action<ProfilingItem> profilingCallback,
            Action<string> progressCallback,
            IPmcEnvironmentProvider environmentProvider)
        {
            var stopwatch = Stopwatch.StartNew();

            var configurationManager = container.GetInstance<IStorefrontConfigurationManager>();
            var module = configurationManager.GetModuleConfigurations().FirstOrDefault(configuration => configuration.Name == moduleName);
            if (module == null)
            {
                throw new InvalidOperationException(string.Format("configuration has no module named '{0}'.", moduleName));
            }
            var pipelineSettings = configurationManager.GetPipelineSettings();

            var loggerFactory = container.GetInstance<StorefrontLoggerFactory>();
            var progressLogger = loggerFactory.CreateProgressLogger();
            var channels = module.Channels.Select(channel => string.Format("store {0} ({1})", channel.StoreId, string.Join(", ", channel.Languages.Select(language => language.Name))));
            var progress = string.Format("Importing module {0} of group {1} for {2} with paging size {3}", module.Name, module.Group, string.Join(", ", channels), pipelineSettings.PagingSize);
            progressLogger.Info(progress);
            if (progressCallback != null)
            {
                progressCallback(progress);
            }

            var moduleContainer = container.CreateChildContainer();
            foreach (var registration in container.GetAllInstances<IProjectDependencyRegistration>())
            {
                moduleContainer.Configure(expression => registration.RegisterDependenciesInModuleContainer(new RegistrationContext { ConfigurationExpression = expression }));
            }
            foreach (var service in ImportServices)
            {
                progressLogger.Debug(string.Format("{0}: {1}", service.Name, moduleContainer.GetInstance(service).GetType().Name));
            }

            var profilingItem = new ProfilingItem { Name = moduleName, Elapsed = stopwatch.Elapsed };
            profilingCallback(profilingItem);
            loggerFactory.CreateProfilingReportLogger().Info(string.Format("{0} took {1}", profilingItem.Name, profilingItem.Elapsed));

            throw new InvalidOperationException(string.Format("The Storefront licence is not valid for the environment '{0}'.", environmentProvider.GetEnvironment()));
        }
    }
}
