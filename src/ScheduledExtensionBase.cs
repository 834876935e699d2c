/*
 * Base for the host's scheduled extensions: subclasses implement Execute and can use
 * IsScheduledToRun and Run with a StructureMap container. Scheduling relies on a connector state
 * whose Data is last_run. IsScheduledToRun deletes that state once the period has passed, and Run
 * adds a fresh one after the import finishes, so the two calls must happen in that order.
 * DefaultSettings supplies the host's initial settings, and the logging helpers write straight to
 * the context log.
 */
using Prinerio.Storefront.Connector.Diagnostics;
using inRiver.Remoting;
using inRiver.Remoting.Extension;
using inRiver.Remoting.Extension.Interface;
using inRiver.Remoting.Objects;
using inRiver.Remoting.Log;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using StructureMap;
using Prinerio.Storefront.Connector.Licensing;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public abstract class ScheduledExtensionBase : IScheduledExtension
    {
        public inRiverContext Context { get; set; }

        protected abstract string ModuleName { get; }

        public abstract void Execute(bool force);

        /// <summary>
        /// A new dictionary is built on every read; the embedded XML follows the layout
        /// CloudConfigurationManager reads, with one module, one channel and a paging size of 100.
        /// </summary>
        public Dictionary<string, string> DefaultSettings
        {
            get
            {
                return new Dictionary<string, string>
                {
                    { Key.StagingApiEndpoint, "http://[staging api endpoint]" },
                    { Key.StagingApiUsername, "[username]" },
                    { Key.StagingApiPassword, "[password]" },
                    { Key.PeriodicityInMinutes, "60" },
                    { Key.StorefrontConfiguration, @"<storefront>
                <modules>
                    <add name=""PmcImport"" group=""ax"">
                        <channels>
                            <add storeId=""068"">
                                <languages>
                                    <add name=""en-US"" />
                                    <add name=""fr"" />
                                </languages>
                            </add>
                        </channels>
                    </add>
                </modules>
                <pipelineSettings pagingSize=""100"" />
            </storefront>" },
                    { Key.StorefrontLicense, "[license file content]" },
                };
            }
        }

        protected void Run(Container container)
        {
            var stopwatch = Stopwatch.StartNew();

            var pmcEnvironmentProvider = new PmcEnvironmentProvider(Context.ExtensionManager);

            StorefrontRunner.Run(
                container,
                ModuleName,
                profilingItem => { },
                null,
                pmcEnvironmentProvider);

            // The state is marked only after StorefrontRunner.Run returns. An exception skips this
            // step, and since IsScheduledToRun already deleted the old state, the next check takes
            // the never-run branch and runs again.
            MarkAsExecuted();

            LogDebug("job executed successfully in {0}", stopwatch.Elapsed);
        }

        void MarkAsExecuted()
        {
            Context.ExtensionManager.UtilityService.AddConnectorState(new ConnectorState
            {
                ConnectorId = Context.ExtensionId,
                Data = "last_run",
            });
        }

        protected bool IsScheduledToRun()
        {
            var now = DateTime.UtcNow;

            // A non-numeric PeriodicityInMinutes setting makes int.Parse throw before any state is
            // read.
            var periodicityInMinutes = int.Parse(Context.Settings[Key.PeriodicityInMinutes]);

            // FirstOrDefault takes the first last_run state found; any other connector states for
            // this extension are ignored.
            var lastRunState = Context.ExtensionManager.UtilityService.GetAllConnectorStatesForConnector(Context.ExtensionId)
                .FirstOrDefault(state => state.Data == "last_run");

            if (lastRunState != null)
            {
                // Example: with a period of 60, a state created 45 minutes ago gives false, while
                // a state created 75 minutes ago is deleted and gives true.
                var minutesSinceLastRun = now.Subtract(lastRunState.Created).TotalMinutes;
                if (minutesSinceLastRun >= periodicityInMinutes)
                {
                    Context.ExtensionManager.UtilityService.DeleteConnectorState(lastRunState.Id);

                    return true;
                }

                return false;
            }
            else
            {
                // This extension has never run before
                return true;
            }
        }

        public string Test()
        {
            // Only reads the StagingApiEndpoint setting; no endpoint is contacted.
            return string.Format("Scheduled Storefront extension is alive and configured to fetch staging data from {0}", Context.Settings[Key.StagingApiEndpoint]);
        }

        protected void LogDebug(string format, params object[] args)
        {
            Log(LogLevel.Debug, string.Format(format, args));
        }

        protected void LogInfo(string format, params object[] args)
        {
            Log(LogLevel.Info, string.Format(format, args));
        }

        protected void LogError(string format, params object[] args)
        {
            Log(LogLevel.Error, string.Format(format, args));
        }

        /// <summary>
        /// All logging helpers end here; messages go to the host log through the context, which
        /// must be set before any of them is called.
        /// </summary>
        protected void Log(LogLevel logLevel, string message)
        {
            Context.Log(logLevel, message);
        }

		/// <summary>
		/// Setting names shared by DefaultSettings and the lookups in this class, so both always
		/// use the same keys.
		/// </summary>
		public static class Key
		{
            public static string StagingApiEndpoint { get { return "StagingApiEndpoint"; } }

            public static string StagingApiUsername { get { return "StagingApiUsername"; } }

            public static string StagingApiPassword { get { return "StagingApiPassword"; } }

            public static string PeriodicityInMinutes { get { return "PeriodicityInMinutes"; } }

            public static string StorefrontConfiguration { get { return "StorefrontConfiguration"; } }

            public static string StorefrontLicense { get { return "StorefrontLicense"; } }
        }
	}
}
