/*
 * Registers this extension's implementations in the module's StructureMap container. It swaps the
 * staging and module-set repositories for remote ones and wires the inRiver services for catalog
 * loading, mapping and writing.
 */
using Prinerio.Storefront.Connector.Bootstrapper;
using Prinerio.Storefront.Connector.Catalog;
using Prinerio.Storefront.Connector.Common.Staging;
using Prinerio.Storefront.Connector.InriverPmc.Import.Catalog;
using Prinerio.Storefront.Connector.InriverPmc.Import.Mapping;
using Prinerio.Storefront.Connector.InriverPmc.Import.Naming;
using inRiver.Remoting;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class ProjectDependencyRegistration : IProjectDependencyRegistration
    {
        public void RegisterDependenciesInModuleContainer(RegistrationContext context)
        {
			// ClearAll drops any earlier registrations for the interface before Use, so the remote
			// repository becomes the only instance rather than one of several.
			context.ConfigurationExpression.For<IModuleSetRepository>().ClearAll();
			context.ConfigurationExpression.For<IModuleSetRepository>().Use<RemoteModuleSetRepositiory>();

			context.ConfigurationExpression.For<IStagingRepository>().ClearAll();
			context.ConfigurationExpression.For<IStagingRepository>().Use<RemoteStagingRepository>();

			// Resolved lazily from the registered inRiverContext each time, so the context must be
			// in the container before any service needing IinRiverManager is built.
			context.ConfigurationExpression.For<IinRiverManager>().Use(c => c.GetInstance<inRiver.Remoting.Extension.inRiverContext>().ExtensionManager);
			context.ConfigurationExpression.For<IEntityLoader>().Use<EntityLoader>();
			context.ConfigurationExpression.For<IFieldNameResolver>().Use<DefaultFieldNameResolver>();
			context.ConfigurationExpression.For<IEntityMapper>().Use<DefaultEntityMapper>();
			context.ConfigurationExpression.For<IEntityWriter>().Use<DefaultEntityWriter>();
			context.ConfigurationExpression.For<IEntityChangeResolver>().Use<DefaultEntityChangeResolver>();
			context.ConfigurationExpression.For<ICvlManager>().Use<CvlManager>();
			context.ConfigurationExpression.For<IEntityLoader>().Use<EntityLoader>();

            // A single EmptyCodeResolver type serves all three code-resolver interfaces.
            context.ConfigurationExpression.For<IProductCodeResolver>().Use<EmptyCodeResolver>();
            context.ConfigurationExpression.For<IVariationCodeResolver>().Use<EmptyCodeResolver>();
            context.ConfigurationExpression.For<IProductKitCodeResolver>().Use<EmptyCodeResolver>();
        }
    }
}
