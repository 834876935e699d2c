/*
 * Stand-in for the connector engine's import services, not the engine itself: the types a module
 * container is wired with. The import that would use them is not rebuilt, so they have no members;
 * the services that need the inRiver host take its manager.
 */
using inRiver.Remoting;
using Prinerio.Storefront.Connector.Catalog;
using Prinerio.Storefront.Connector.Common.Staging;

namespace Prinerio.Storefront.Connector.Catalog
{
    public interface IProductCodeResolver
    {
    }

    public interface IVariationCodeResolver
    {
    }

    public interface IProductKitCodeResolver
    {
    }

    public class EmptyCodeResolver : IProductCodeResolver, IVariationCodeResolver, IProductKitCodeResolver
    {
    }
}

namespace Prinerio.Storefront.Connector.Common.Staging
{
    public interface IModuleSetRepository
    {
    }

    public interface IStagingRepository
    {
    }
}

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Catalog
{
    public interface IEntityLoader
    {
    }

    public interface IEntityWriter
    {
    }

    public interface IEntityChangeResolver
    {
    }

    public interface ICvlManager
    {
    }

    public class EntityLoader : IEntityLoader
    {
        public EntityLoader(IinRiverManager manager)
        {
        }
    }

    public class DefaultEntityWriter : IEntityWriter
    {
        public DefaultEntityWriter(IinRiverManager manager)
        {
        }
    }

    public class DefaultEntityChangeResolver : IEntityChangeResolver
    {
    }

    public class CvlManager : ICvlManager
    {
        public CvlManager(IinRiverManager manager)
        {
        }
    }

    public class RemoteModuleSetRepositiory : IModuleSetRepository
    {
    }

    public class RemoteStagingRepository : IStagingRepository
    {
    }
}

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Mapping
{
    public interface IEntityMapper
    {
    }

    public class DefaultEntityMapper : IEntityMapper
    {
    }
}

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Naming
{
    public interface IFieldNameResolver
    {
    }

    public class DefaultFieldNameResolver : IFieldNameResolver
    {
    }
}
