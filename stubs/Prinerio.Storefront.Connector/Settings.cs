/*
 * Stand-in for the connector engine's contracts, not the engine itself: the settings it reads,
 * the configuration managers that hand them out, the environment used by its licence check and
 * the registration hook of a module's container.
 */
using StructureMap;
using System.Collections.Generic;

namespace Prinerio.Storefront.Connector.Settings
{
    public interface IChannelConfiguration
    {
        string StoreId { get; }
        IReadOnlyCollection<ILanguageConfiguration> Languages { get; }
    }

    public interface ILanguageConfiguration
    {
        string Name { get; }
    }

    public interface ICloudStorageConfiguration
    {
        string ConnectionString { get; }
        string ContainerName { get; }
    }

    public interface IFileSystemMediaDownloaderConfiguration
    {
        string Name { get; }
        string MediaPath { get; }
        string StoreId { get; }
    }

    public interface IFileSystemStorageConfiguration
    {
        string TemporaryFilePath { get; }
    }

    public interface IHttpMediaDownloaderConfiguration
    {
        string Name { get; }
        string BaseUrl { get; }
        string StoreId { get; }
    }

    public interface ILoggerConfiguration
    {
        string Name { get; }
        string FilePath { get; }
        string Level { get; }
        string RollingMode { get; }
    }

    public interface IModuleConfiguration
    {
        string Name { get; }
        string Group { get; }
        IReadOnlyCollection<IChannelConfiguration> Channels { get; }
    }

    public interface IPipelineSettings
    {
        int PagingSize { get; }
    }

    public interface IStorefrontConfigurationManager
    {
        ICloudStorageConfiguration GetCloudStorageConfiguration();
        IReadOnlyCollection<IFileSystemMediaDownloaderConfiguration> GetFileSystemMediaDownloaderConfigurations();
        IFileSystemStorageConfiguration GetFileSystemStorageConfiguration();
        IReadOnlyCollection<IHttpMediaDownloaderConfiguration> GetHttpMediaDownloaderConfigurations();
        IReadOnlyCollection<ILoggerConfiguration> GetLoggerConfigurations();
        IReadOnlyCollection<IModuleConfiguration> GetModuleConfigurations();
        IPipelineSettings GetPipelineSettings();
    }
}

namespace Prinerio.Storefront.Connector.Common.Settings
{
    public interface IDatabaseStagingSettings
    {
    }

    public interface IStagingApiSettings
    {
    }

    public interface IStorefrontCommonConfigurationManager
    {
        IDatabaseStagingSettings GetDatabaseStagingSettings();
        IStagingApiSettings GetStagingApiSettings();
    }
}

namespace Prinerio.Storefront.Connector.Licensing
{
    public interface IPmcEnvironmentProvider
    {
        string GetEnvironment();
    }
}

namespace Prinerio.Storefront.Connector.Bootstrapper
{
    public interface IProjectDependencyRegistration
    {
        void RegisterDependenciesInModuleContainer(RegistrationContext context);
    }

    public class RegistrationContext
    {
        public ConfigurationExpression ConfigurationExpression { get; set; }
    }
}
