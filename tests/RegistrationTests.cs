/*
 * Tests what ProjectDependencyRegistration puts in a container that already holds other
 * repositories and the inRiver context.
 */
using inRiver.Remoting;
using inRiver.Remoting.Extension;
using Prinerio.Storefront.Connector.Bootstrapper;
using Prinerio.Storefront.Connector.Catalog;
using Prinerio.Storefront.Connector.Common.Staging;
using Prinerio.Storefront.Connector.InriverPmc.Import.Catalog;
using StructureMap;
using Xunit;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions.Tests
{
    public class RegistrationTests
    {
        /// <summary>
        /// Implements both repository interfaces, so it can stand in for registrations that
        /// ProjectDependencyRegistration must displace.
        /// </summary>
        private class OtherRepository : IStagingRepository, IModuleSetRepository
        {
        }

        [Fact]
        public void RegistersRemoteRepositoriesContextManagerAndOneCodeResolver()
        {
            var context = new inRiverContext { ExtensionManager = new inRiverManager() };
            var container = new Container(expression =>
            {
                expression.For<IStagingRepository>().Use<OtherRepository>();
                // One repository is a default registered with Use, and the other is added with
                // Add. The later asserts require that both kinds end up as the single remote
                // instance.
                expression.For<IModuleSetRepository>().Add<OtherRepository>();
                // The context must be registered, because the manager is expected to be this
                // context's ExtensionManager, the very same object.
                expression.For<inRiverContext>().Use(context);
            });

            // Applies the registration through a RegistrationContext, in the same way
            // StorefrontRunner does on its module container.
            container.Configure(expression => new ProjectDependencyRegistration().RegisterDependenciesInModuleContainer(new RegistrationContext { ConfigurationExpression = expression }));

            // GetAllInstances with Single proves the earlier repository was removed, not merely
            // outranked as the default.
            Assert.IsType<RemoteStagingRepository>(Assert.Single(container.GetAllInstances<IStagingRepository>()));
            Assert.IsType<RemoteModuleSetRepositiory>(Assert.Single(container.GetAllInstances<IModuleSetRepository>()));
            Assert.Same(context.ExtensionManager, container.GetInstance<IinRiverManager>());
            // One EmptyCodeResolver type serves all three resolver interfaces. IsType checks the
            // exact type, not whether the instances are shared.
            Assert.IsType<EmptyCodeResolver>(container.GetInstance<IProductCodeResolver>());
            Assert.IsType<EmptyCodeResolver>(container.GetInstance<IVariationCodeResolver>());
            Assert.IsType<EmptyCodeResolver>(container.GetInstance<IProductKitCodeResolver>());
        }
    }
}
