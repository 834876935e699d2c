/*
 * Tests that the loggers PmcLoggerFactory builds reach the inRiver context's log at the mapped
 * levels, each line once. The stand-in's log is standard output, which HostLog captures; tests
 * that read it must not run in parallel.
 */
using inRiver.Remoting.Extension;
using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions.Tests
{
    public static class HostLog
    {
        public static string Capture(Action action)
        {
            var output = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(output);
            }
            return log.ToString();
        }
    }

    public class LoggingTests
    {
        [Fact]
        public void LoggersWriteToTheContextLogAtMappedLevels()
        {
            var context = new inRiverContext();
            var configurations = new CloudConfigurationManager("<storefront />").GetLoggerConfigurations();
            // Each run builds the loggers again: an earlier run's appender must not write twice.
            new PmcLoggerFactory(context, configurations).CreateProgressLogger();

            var log = HostLog.Capture(() =>
            {
                var factory = new PmcLoggerFactory(context, configurations);
                var progress = factory.CreateProgressLogger();
                progress.Error("failed {id}");
                progress.Debug("detail");
                progress.Warn("careful");
                factory.CreateProfilingReportLogger().Info("took 1s");
            });

            Assert.Equal(string.Join(Environment.NewLine, "Error: failed {id}", "Debug: detail", "Info: careful", "Info: took 1s", ""), log);
        }
    }
}
