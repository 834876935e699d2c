/*
 * Parses the configuration XML once at construction and exposes its root element to subclasses,
 * which look up their sections as children of that root.
 */
using System.Xml.Linq;

namespace Prinerio.Storefront.Connector.InriverPmc.Import.Extensions
{
    public abstract class XmlConfigurationManager
    {
        protected XmlConfigurationManager(string xmlConfiguration)
        {
            Root = LoadConfig(xmlConfiguration).Root;
        }

        protected XElement Root { get; private set; }

        protected XDocument LoadConfig(string xmlConfiguration)
        {
            return XDocument.Parse(xmlConfiguration);
        }
    }
}
