/*
 * Holds the databaseStaging settings: connection string, reading and staging-writing chunk sizes,
 * and an optional command timeout.
 */
using Prinerio.Storefront.Connector.Common.Settings;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class CloudDatabaseStagingConfiguration : IDatabaseStagingSettings
    {
		public string ConnectionString { get; set; }
		public int ReadingChunkSize { get; set; }
        public int? CommandTimeout { get; set; }
        public int StagingWritingChunkSize { get; set; }
	}
}
