/*
 * Tests the scheduled extension as the host starts it: Test(), a run on DefaultSettings through the
 * engine stand-in up to its licence refusal, and the scheduling by PeriodicityInMinutes and the
 * last_run state.
 */
using inRiver.Remoting;
using inRiver.Remoting.Extension;
using inRiver.Remoting.Objects;
using System;
using Xunit;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions.Tests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts with its own extension and an
    /// empty in-memory state store.
    /// </summary>
    public class PmcImportExtensionTests
    {
        private readonly PmcImportExtension _extension = new PmcImportExtension();

        public PmcImportExtensionTests()
        {
            _extension.Context = new inRiverContext
            {
                ExtensionManager = new inRiverManager(),
                ExtensionId = "PmcImport",
                Settings = _extension.DefaultSettings
            };
        }

        private UtilityService States
        {
            get { return _extension.Context.ExtensionManager.UtilityService; }
        }

        /// <summary>
        /// AddConnectorState stamps Created with the current time. The stored object is the same
        /// reference, so setting Created afterwards backdates the state the extension will see.
        /// </summary>
        private ConnectorState AddLastRun(int minutesAgo)
        {
            var state = new ConnectorState { ConnectorId = "PmcImport", Data = "last_run" };
            States.AddConnectorState(state);
            state.Created = DateTime.UtcNow.AddMinutes(-minutesAgo);
            return state;
        }

        /// <summary>
        /// Captures the host log of a run and requires it to end in the runner's licence exception,
        /// whose message must contain the given text.
        /// </summary>
        private string ExecuteToRefusal(bool force)
        {
            return HostLog.Capture(() =>
                Assert.Contains("prineriostorefront", Assert.Throws<InvalidOperationException>(() => _extension.Execute(force)).Message));
        }

        [Fact]
        public void TestNamesTheStagingApiEndpoint()
        {
            Assert.EndsWith("http://[staging api endpoint]", _extension.Test());
        }

        [Fact]
        public void ExecuteOnDefaultSettingsRunsUpToTheLicenceRefusal()
        {
            var log = ExecuteToRefusal(false);

            // The progress line is logged through the context at Info. The Debug line comes from
            // the runner resolving each import service in the module container.
            Assert.Contains("Info: Importing module PmcImport of group ax for store 068 (en-US, fr) with paging size 100", log);
            Assert.Contains("Debug: IStagingRepository: RemoteStagingRepository", log);
            // A run that ends in the refusal leaves no last_run state behind.
            Assert.Empty(States.GetAllConnectorStatesForConnector("PmcImport"));
        }

        [Fact]
        public void ExecuteRunsOnlyWhenForcedOrThePeriodHasPassed()
        {
            // A run 45 minutes ago is too recent: Execute(false) returns before logging anything
            // and keeps the state. Together with the 75-minute case below, this holds only if the
            // default period lies between 45 and 75 minutes.
            var recent = AddLastRun(45);
            Assert.Equal("", HostLog.Capture(() => _extension.Execute(false)));
            Assert.Same(recent, Assert.Single(States.GetAllConnectorStatesForConnector("PmcImport")));

            // A forced run skips the schedule check, and the existing state stays as it was.
            ExecuteToRefusal(true);
            Assert.Same(recent, Assert.Single(States.GetAllConnectorStatesForConnector("PmcImport")));

            // Once the last run is 75 minutes old, an unforced run goes ahead, and afterwards the
            // old state is gone.
            recent.Created = DateTime.UtcNow.AddMinutes(-75);
            ExecuteToRefusal(false);
            Assert.Empty(States.GetAllConnectorStatesForConnector("PmcImport"));
        }

        [Fact]
        public void NonNumericPeriodicityThrowsFormatException()
        {
            // The period is parsed on each unforced Execute, so a non-numeric value fails before
            // any import work.
            _extension.Context.Settings[ScheduledExtensionBase.Key.PeriodicityInMinutes] = "hourly";

            Assert.Throws<FormatException>(() => _extension.Execute(false));
        }
    }
}
