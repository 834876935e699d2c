/*
 * Tests that CloudConfigurationManager reads each section of the storefront XML, and how it
 * treats missing sections and non-numeric sizes.
 */
using System;
using System.Linq;
using Xunit;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions.Tests
{
    /// <summary>
    /// The manager receives the whole XML as a string. Each getter is called on its own, so a
    /// broken section only fails the call that reads it.
    /// </summary>
    public class ConfigurationTests
    {
        /// <summary>
        /// One fixture fills every section. It has no logger element, and it has two channels whose
        /// language lists differ in length, so both the logger defaults and the order of the joined
        /// language names get checked.
        /// </summary>
        private const string Configuration = @"<storefront>
            <cloudStorage connectionString=""cs"" containerName=""media"" />
            <databaseStaging connectionString=""db"" readingChunkSize=""10"" commandTimeout=""30"" stagingWritingChunkSize=""20"" />
            <fileSystemMediaDownloader><add name=""files"" mediaPath=""/media"" storeId=""068"" /></fileSystemMediaDownloader>
            <fileSystemStorage temporaryFilePath=""/tmp"" />
            <httpMediaDownloader><add name=""web"" baseUrl=""http://localhost/"" storeId=""069"" /></httpMediaDownloader>
            <modules>
                <add name=""PmcImport"" group=""ax"">
                    <channels>
                        <add storeId=""068""><languages><add name=""en-US"" /><add name=""fr"" /></languages></add>
                        <add storeId=""069""><languages><add name=""sv"" /></languages></add>
                    </channels>
                </add>
            </modules>
            <pipelineSettings pagingSize=""100"" />
        </storefront>";

        [Fact]
        public void EveryGetterReadsItsSection()
        {
            var manager = new CloudConfigurationManager(Configuration);

            var cloudStorage = manager.GetCloudStorageConfiguration();
            Assert.Equal("cs", cloudStorage.ConnectionString);
            Assert.Equal("media", cloudStorage.ContainerName);

            // The interface exposes nothing, so the test casts to the concrete type to read the
            // values. A different returned type would fail here with InvalidCastException. All
            // three sizes must come back as integers parsed from the attributes.
            var databaseStaging = (CloudDatabaseStagingConfiguration)manager.GetDatabaseStagingSettings();
            Assert.Equal("db", databaseStaging.ConnectionString);
            Assert.Equal(10, databaseStaging.ReadingChunkSize);
            Assert.Equal(30, databaseStaging.CommandTimeout);
            Assert.Equal(20, databaseStaging.StagingWritingChunkSize);

            // Assert.Single fails unless there is exactly one downloader, and it returns that one
            // for the field checks that follow.
            var fileDownloader = Assert.Single(manager.GetFileSystemMediaDownloaderConfigurations());
            Assert.Equal(new[] { "files", "/media", "068" }, new[] { fileDownloader.Name, fileDownloader.MediaPath, fileDownloader.StoreId });
            Assert.Equal("/tmp", manager.GetFileSystemStorageConfiguration().TemporaryFilePath);
            var httpDownloader = Assert.Single(manager.GetHttpMediaDownloaderConfigurations());
            Assert.Equal(new[] { "web", "http://localhost/", "069" }, new[] { httpDownloader.Name, httpDownloader.BaseUrl, httpDownloader.StoreId });

            // The XML names no loggers, yet two are expected, both at Debug and in this order.
            // StorefrontLoggerFactory looks these names up with First, so losing either one would
            // make its Create method throw.
            Assert.Equal(new[] { "ProfilingReport:Debug", "Progress:Debug" }, manager.GetLoggerConfigurations().Select(logger => logger.Name + ":" + logger.Level));

            var module = Assert.Single(manager.GetModuleConfigurations());
            Assert.Equal("PmcImport", module.Name);
            Assert.Equal("ax", module.Group);
            // Channels and their languages must keep document order. Store 068 gives
            // "068:en-US,fr" and store 069 gives "069:sv".
            Assert.Equal(new[] { "068:en-US,fr", "069:sv" }, module.Channels.Select(channel => channel.StoreId + ":" + string.Join(",", channel.Languages.Select(language => language.Name))));

            Assert.Equal(100, manager.GetPipelineSettings().PagingSize);
        }

        [Fact]
        public void MissingSectionsGiveNullEmptyOrThrow()
        {
            // An empty root must still construct. Every failure is expected only later, from the
            // getters.
            var manager = new CloudConfigurationManager("<storefront />");

            // A missing cloudStorage section yields null, and missing list sections yield empty
            // collections rather than null.
            Assert.Null(manager.GetCloudStorageConfiguration());
            Assert.Empty(manager.GetFileSystemMediaDownloaderConfigurations());
            Assert.Empty(manager.GetHttpMediaDownloaderConfigurations());
            Assert.Empty(manager.GetModuleConfigurations());
            // Unlike cloudStorage, a missing fileSystemStorage section still returns an object,
            // whose path is null.
            Assert.Null(manager.GetFileSystemStorageConfiguration().TemporaryFilePath);
            // Missing databaseStaging and pipelineSettings sections throw instead, and the message
            // names the missing element.
            Assert.Contains("databaseStaging", Assert.Throws<InvalidOperationException>(() => manager.GetDatabaseStagingSettings()).Message);
            Assert.Contains("pipelineSettings", Assert.Throws<InvalidOperationException>(() => manager.GetPipelineSettings()).Message);
        }

        [Fact]
        public void NonNumericSizeThrowsFormatException()
        {
            // The constructor sits outside Assert.Throws, so a bad number must not fail at
            // construction time. It may only fail when the section is read.
            var manager = new CloudConfigurationManager(@"<storefront><pipelineSettings pagingSize=""ten"" /></storefront>");

            // A non-numeric size surfaces as the parser's FormatException, not the
            // InvalidOperationException used for a missing section.
            Assert.Throws<FormatException>(() => manager.GetPipelineSettings());
        }
    }
}
