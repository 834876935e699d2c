/*
 * Connects the shared logger factory to the host's log. The base class's ConfigureLogger builds
 * the two named loggers, and each logger gets exactly one appender: a PmcLogAppender bound to the
 * inRiver context.
 */
using Prinerio.Storefront.Connector.Logging;
using Prinerio.Storefront.Connector.Settings;
using inRiver.Remoting.Extension;
using log4net;
using log4net.Appender;
using log4net.Config;
using System.Collections.Generic;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class PmcLoggerFactory : StorefrontLoggerFactory
    {
        private readonly inRiverContext _context;

        /// <summary>
        /// The context is kept only to hand to each appender created later.
        /// </summary>
        public PmcLoggerFactory(
            inRiverContext context,
            IReadOnlyCollection<ILoggerConfiguration> loggerConfigurations)
            : base(loggerConfigurations)
        {
            _context = context;
        }

        protected override ILog ConfigureProfilingReportLogger(ILoggerConfiguration loggerConfiguration)
        {
            return ConfigureLogger("ProfilingReport", loggerConfiguration);
        }

        protected override ILog ConfigureProgressLogger(ILoggerConfiguration loggerConfiguration)
        {
            return ConfigureLogger("Progress", loggerConfiguration);
        }

        protected override IEnumerable<IAppender> ConfigureAppenders(string name, ILoggerConfiguration loggerConfiguration)
        {
            // Each call creates a new appender named after its logger, and all of these appenders
            // share the same context.
            return new List<IAppender> { new PmcLogAppender(_context) { Name = name } };
        }
    }
}
