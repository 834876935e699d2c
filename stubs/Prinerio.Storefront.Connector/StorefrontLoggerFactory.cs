/*
 * Stand-in for the connector engine's logger factory, not the engine itself: builds the named
 * log4net loggers at their configured level, each with only the appenders that the subclass gives
 * for it, and hands the runner its progress and profiling report loggers.
 */
using log4net;
using log4net.Appender;
using log4net.Repository.Hierarchy;
using Prinerio.Storefront.Connector.Settings;
using System.Collections.Generic;
using System.Linq;

namespace Prinerio.Storefront.Connector.Logging
{
    public abstract class StorefrontLoggerFactory
    {
        private readonly IReadOnlyCollection<ILoggerConfiguration> _loggerConfigurations;

        protected StorefrontLoggerFactory(IReadOnlyCollection<ILoggerConfiguration> loggerConfigurations)
        {
            _loggerConfigurations = loggerConfigurations;
        }

        public ILog CreateProgressLogger()
        {
            return ConfigureProgressLogger(_loggerConfigurations.First(configuration => configuration.Name == "Progress"));
        }

        public ILog CreateProfilingReportLogger()
        {
            return ConfigureProfilingReportLogger(_loggerConfigurations.First(configuration => configuration.Name == "ProfilingReport"));
        }

        protected abstract ILog ConfigureProfilingReportLogger(ILoggerConfiguration loggerConfiguration);

        protected abstract ILog ConfigureProgressLogger(ILoggerConfiguration loggerConfiguration);

        protected abstract IEnumerable<IAppender> ConfigureAppenders(string name, ILoggerConfiguration loggerConfiguration);

        /// <summary>
        /// A logger configured again loses the appenders it had, so each event reaches each
        /// appender once.
        /// </summary>
        protected ILog ConfigureLogger(string name, ILoggerConfiguration configuration)
        {
            var log = LogManager.GetLogger(typeof(StorefrontLoggerFactory).Assembly, name);
            var logger = (Logger)log.Logger;

            logger.RemoveAllAppenders();
            logger.Additivity = false;
            logger.Level = logger.Hierarchy.LevelMap[configuration.Level];
            foreach (var appender in ConfigureAppenders(name, configuration))
            {
                logger.AddAppender(appender);
            }
            logger.Hierarchy.Configured = true;

            return log;
        }
    }
}
