using System.ServiceModel;
using System.Xml;

namespace alrorio
{
    /// <summary>
    /// Binding of the central service clients: SOAP 1.1 over HTTP without security, sized for
    /// large payloads.
    /// </summary>
    public static class CentralServiceBinding
    {
        /// <summary>
        /// Creates the binding.
        /// </summary>
        public static BasicHttpBinding Create()
        {
            return new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue, ReaderQuotas = XmlDictionaryReaderQuotas.Max };
        }
    }
}
