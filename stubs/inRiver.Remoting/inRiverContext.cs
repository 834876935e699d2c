/*
 * Stand-in for the inRiver host's API, not the host itself: the context a host hands to an
 * extension, whose log writes one line "Level: message" to standard output, and the scheduled
 * extension contract the host starts.
 */
using inRiver.Remoting.Log;
using System;
using System.Collections.Generic;

namespace inRiver.Remoting.Log
{
    public enum LogLevel
    {
        Debug,
        Info,
        Error
    }
}

namespace inRiver.Remoting.Extension
{
    public class inRiverContext
    {
        public IinRiverManager ExtensionManager { get; set; }
        public string ExtensionId { get; set; }
        public Dictionary<string, string> Settings { get; set; }

        public void Log(LogLevel level, string message)
        {
            Console.WriteLine("{0}: {1}", level, message);
        }
    }
}

namespace inRiver.Remoting.Extension.Interface
{
    public interface IScheduledExtension
    {
        inRiverContext Context { get; set; }
        Dictionary<string, string> DefaultSettings { get; }
        string Test();
        void Execute(bool force);
    }
}
