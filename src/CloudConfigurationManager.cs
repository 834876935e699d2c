/*
 * Turns the parsed storefront XML into the connector's settings objects, with one getter per
 * section. Each getter looks up a direct child of the root element by name and copies its
 * attributes into a small settings class from this folder. Getters treat a missing section
 * differently: some return null, an empty list or an empty object, while databaseStaging and
 * pipelineSettings throw. If an element is present but lacks an attribute, Attribute(...).Value
 * throws a NullReferenceException. Numeric attributes go through int.Parse, so non-numeric text
 * throws a FormatException.
 */
using Prinerio.Storefront.Connector.Common.Settings;
using Prinerio.Storefront.Connector.Settings;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class CloudConfigurationManager : XmlConfigurationManager, IStorefrontConfigurationManager, IStorefrontCommonConfigurationManager
    {
        /// <summary>
        /// The XML is parsed once in the base constructor; every getter reads that same root
        /// element, and nothing is cached or changed afterwards.
        /// </summary>
        public CloudConfigurationManager(string xmlConfiguration)
            : base(xmlConfiguration)
        {
        }

        public ICloudStorageConfiguration GetCloudStorageConfiguration()
        {
            // Element looks only at direct children of the configuration's root, so a section
            // nested deeper is not found.
            var cloudStorageElement = Root.Element("cloudStorage");

            // Without a cloudStorage element this returns null, so callers must check the result
            // before using it.
            if (cloudStorageElement != null)
            {
                var connectionString = cloudStorageElement.Attribute("connectionString").Value;
                var containerName = cloudStorageElement.Attribute("containerName").Value;

                var configuration = new CloudCloudStorageConfiguration
                {
                    ConnectionString = connectionString,
                    ContainerName = containerName,
                };

                return configuration;
            }

            return null;
        }

        public IDatabaseStagingSettings GetDatabaseStagingSettings()
        {
            var databaseStagingElement = Root.Element("databaseStaging");

            if (databaseStagingElement != null)
            {
                var connectionString = databaseStagingElement.Attribute("connectionString").Value;
                // All three sizes are required attributes; CommandTimeout is nullable on the
                // settings class but is always filled here.
                var readingChunkSize = int.Parse(databaseStagingElement.Attribute("readingChunkSize").Value);
                var commandTimeout = int.Parse(databaseStagingElement.Attribute("commandTimeout").Value);
                var stagingWritingChunkSize = int.Parse(databaseStagingElement.Attribute("stagingWritingChunkSize").Value);

                var configuration = new CloudDatabaseStagingConfiguration
                {
                    ConnectionString = connectionString,
                    ReadingChunkSize = readingChunkSize,
                    CommandTimeout = commandTimeout,
                    StagingWritingChunkSize = stagingWritingChunkSize
                };

                return configuration;
            }

            // A missing databaseStaging section throws here instead of returning null.
            throw new System.InvalidOperationException("configuration is missing a 'databaseStaging' element.");
        }

        public IReadOnlyCollection<IFileSystemMediaDownloaderConfiguration> GetFileSystemMediaDownloaderConfigurations()
        {
            var fileSystemDownloaderElement = Root.Element("fileSystemMediaDownloader");
            var configurations = new List<IFileSystemMediaDownloaderConfiguration>();

            if (fileSystemDownloaderElement != null)
            {
                // Every child counts as one downloader whatever its element name; an absent
                // section yields an empty list, not null.
                foreach (var downloaderElement in fileSystemDownloaderElement.Elements())
                {
                    var name = downloaderElement.Attribute("name").Value;
                    var mediaPath = downloaderElement.Attribute("mediaPath").Value;
                    var storeId = downloaderElement.Attribute("storeId").Value;

                    configurations.Add(new CloudFileSystemDownloaderConfiguration
                    {
                        Name = name,
                        MediaPath = mediaPath,
                        StoreId = storeId
                    });
                }
            }

            return configurations;
        }

        public IFileSystemStorageConfiguration GetFileSystemStorageConfiguration()
        {
            var fileSystemStorageElement = Root.Element("fileSystemStorage");

            if (fileSystemStorageElement != null)
            {
                var temporaryFilePath = fileSystemStorageElement.Attribute("temporaryFilePath").Value;

                var configuration = new CloudFileSystemStorageConfiguration
                {
                    TemporaryFilePath = temporaryFilePath,
                };

                return configuration;
            }

            // Without the element, an object with a null TemporaryFilePath is returned; the method
            // never returns null itself.
            return new CloudFileSystemStorageConfiguration();
        }

        public IReadOnlyCollection<IHttpMediaDownloaderConfiguration> GetHttpMediaDownloaderConfigurations()
        {
            var httpDownloaderElement = Root.Element("httpMediaDownloader");
            var configurations = new List<IHttpMediaDownloaderConfiguration>();

            if (httpDownloaderElement != null)
            {
                // Same shape as the file-system downloaders: one entry per child element, and each
                // entry needs name, baseUrl and storeId.
                foreach (var downloaderElement in httpDownloaderElement.Elements())
                {
                    var name = downloaderElement.Attribute("name").Value;
                    var baseUrl = downloaderElement.Attribute("baseUrl").Value;
                    var storeId = downloaderElement.Attribute("storeId").Value;

                    configurations.Add(new CloudHttpMediaDownloaderConfiguration
                    {
                        Name = name,
                        BaseUrl = baseUrl,
                        StoreId = storeId,
                    });
                }
            }

            return configurations;
        }

        public IReadOnlyCollection<ILoggerConfiguration> GetLoggerConfigurations()
        {
            // These are not read from XML: both loggers are fixed at Debug level, and their names
            // match the ones PmcLoggerFactory configures.
            return new[] 
            {
                new CloudLoggerConfiguration{ Name = "ProfilingReport", Level = "Debug" },
                new CloudLoggerConfiguration{ Name = "Progress", Level = "Debug" }
            };
        }

        public IReadOnlyCollection<IModuleConfiguration> GetModuleConfigurations()
        {
            var modulesElement = Root.Element("modules");
            var moduleConfigurations = new List<IModuleConfiguration>();

            if (modulesElement != null)
            {
                // Walks modules, then channels, then languages. For example, the XML in
                // DefaultSettings yields one module PmcImport in group ax, with one channel for
                // store 068 holding the languages en-US and fr.
                foreach (var moduleElement in modulesElement.Elements())
                {
                    var name = moduleElement.Attribute("name").Value;
                    var group = moduleElement.Attribute("group").Value;
                    // The channel list is attached to the module before it is filled, so channels
                    // added below appear in the module's Channels.
                    var channels = new List<CloudChannelConfiguration>();

                    var moduleConfiguration = new CloudModuleConfiguration
                    {
                        Name = name,
                        Group = group,
                        Channels = channels
                    };

                    // Elements("channels").Elements() concatenates the children of every channels
                    // element, so a module with no channels element gets an empty list.
                    foreach (var channelElement in moduleElement.Elements("channels").Elements())
                    {
                        var storeId = channelElement.Attribute("storeId").Value;
                        var languages = new List<ILanguageConfiguration>();

                        var channelConfiguration = new CloudChannelConfiguration
                        {
                            StoreId = storeId,
                            Languages = languages
                        };

                        foreach (var languageElement in channelElement.Elements("languages").Elements())
                        {
                            var languageName = languageElement.Attribute("name").Value;

                            languages.Add(new CloudLanguageConfiguration { Name = languageName });
                        }
                        channels.Add(channelConfiguration);
                    }

                    moduleConfigurations.Add(moduleConfiguration);
                }
            }

            return moduleConfigurations;
        }

        public IPipelineSettings GetPipelineSettings()
        {
            var pipelineSettingsElement = Root.Element("pipelineSettings");

            if (pipelineSettingsElement != null)
            {
                // pagingSize is the only attribute read; a missing section throws below rather
                // than falling back to a default.
                var pagingSize = int.Parse(pipelineSettingsElement.Attribute("pagingSize").Value);

                var configuration = new CloudPipelineSettings
                {
                    PagingSize = pagingSize
                };

                return configuration;
            }

            throw new System.InvalidOperationException("configuration is missing a 'pipelineSettings' element.");
        }

        public IStagingApiSettings GetStagingApiSettings()
        {
            throw new System.NotImplementedException();
        }
    }
}
