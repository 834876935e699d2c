/*
 * Plays the inRiver host's part, and no more: starts PmcImportExtension with a context from the
 * inRiver stand-in whose settings are the extension's DefaultSettings, the storefront configuration
 * read from the XML file named by the first argument when one is given. It prints Test(), calls
 * Execute(false) and, as the host does, logs an exception from it at Error.
 */
using inRiver.Remoting;
using inRiver.Remoting.Extension;
using inRiver.Remoting.Log;
using Prinerio.Storefront.Connector.InriverPmc.Import.Extensions;
using System;
using System.IO;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var extension = new PmcImportExtension();
            var settings = extension.DefaultSettings;
            if (args.Length > 0)
            {
                settings[ScheduledExtensionBase.Key.StorefrontConfiguration] = File.ReadAllText(args[0]);
            }
            extension.Context = new inRiverContext
            {
                ExtensionManager = new inRiverManager(),
                ExtensionId = "PmcImport",
                Settings = settings
            };

            Console.WriteLine(extension.Test());
            try
            {
                extension.Execute(false);
            }
            catch (Exception exception)
            {
                extension.Context.Log(LogLevel.Error, exception.Message);
            }
        }
    }
}
