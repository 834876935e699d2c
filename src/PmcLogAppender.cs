/*
 * A log4net appender that forwards each logging event's rendered message to the inRiver context
 * log. Error and Debug map to the matching inRiver levels, and every other level maps to Info.
 */
using inRiver.Remoting.Extension;
using inRiver.Remoting.Log;
using log4net.Appender;
using log4net.Layout;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public class PmcLogAppender : IAppender
    {
        private readonly inRiverContext _context;

        public PmcLogAppender(inRiverContext context)
        {
            _context = context;
        }

        public string Name { get; set; }

        /// <summary>
        /// Nothing to release here: the appender holds no resources of its own, only the context
        /// reference.
        /// </summary>
        public void Close()
        {
        }

        public void DoAppend(log4net.Core.LoggingEvent loggingEvent)
        {
            if (loggingEvent.Level == log4net.Core.Level.Error)
            {
                LogError("{0}", loggingEvent.RenderedMessage);
            }
            else if (loggingEvent.Level == log4net.Core.Level.Debug)
            {
                LogDebug("{0}", loggingEvent.RenderedMessage);
            }
            else
            {
                // Info, Warn, Fatal and any custom level all end up as Info in the host log.
                LogInfo("{0}", loggingEvent.RenderedMessage);
            }
        }

        private void LogDebug(string format, params object[] args)
        {
            Log(LogLevel.Debug, string.Format(format, args));
        }

        private void LogInfo(string format, params object[] args)
        {
            Log(LogLevel.Info, string.Format(format, args));
        }

        private void LogError(string format, params object[] args)
        {
            Log(LogLevel.Error, string.Format(format, args));
        }

        /// <summary>
        /// All three helpers funnel through here, so this is the single point where messages reach
        /// the host's log.
        /// </summary>
        private void Log(LogLevel logLevel, string message)
        {
            _context.Log(logLevel, message);
        }
    }
}
