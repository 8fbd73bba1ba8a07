// Stand-in for the maker's central servers (not the real services): reads the parameters of a
// request and writes the SOAP 1.1 envelopes of the answers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Linq;
using draretra.system.tracking;

namespace CentralServices
{
    /// <summary>
    /// The SOAP 1.1 message format of BasicHttpBinding with the DataContractSerializer.
    /// </summary>
    public static class Soap
    {
        #region Fields
        /// <summary>The SOAP 1.1 envelope namespace.</summary>
        public static readonly XNamespace Envelope = "http://schemas.xmlsoap.org/soap/envelope/";
        /// <summary>The namespace of the operations and their parameters.</summary>
        public static readonly XNamespace Tempuri = "http://tempuri.org/";
        private static readonly XNamespace myResultNs = "http://schemas.datacontract.org/2004/07/draretra.business.services";
        private static readonly XNamespace myXsiNs = "http://www.w3.org/2001/XMLSchema-instance";
        #endregion

        #region Parameters
        /// <summary>Gets a text parameter, or null when it is missing or nil.</summary>
        public static string Text(XElement aOperation, string aName)
        {
            XElement lElement = aOperation.Element(Tempuri + aName);
            return lElement == null || (bool?)lElement.Attribute(myXsiNs + "nil") == true ? null : lElement.Value;
        }

        /// <summary>Gets a number parameter (0 when missing).</summary>
        public static long Number(XElement aOperation, string aName)
        {
            string lText = Text(aOperation, aName);
            return string.IsNullOrEmpty(lText) ? 0 : long.Parse(lText, CultureInfo.InvariantCulture);
        }

        /// <summary>Gets a string[] parameter (empty when missing or nil).</summary>
        public static List<string> Texts(XElement aOperation, string aName)
        {
            XElement lElement = aOperation.Element(Tempuri + aName);
            return lElement == null ? new List<string>() : lElement.Elements().Select(e => e.Value).ToList();
        }

        /// <summary>Gets an array of data contracts (empty when missing or nil).</summary>
        public static T[] Contracts<T>(XElement aOperation, string aName)
        {
            XElement lElement = aOperation.Element(Tempuri + aName);
            if (lElement == null)
            {
                return new T[0];
            }
            DataContractSerializer lSerializer = new DataContractSerializer(typeof(T[]), aName, Tempuri.NamespaceName);
            return (T[])lSerializer.ReadObject(lElement.CreateReader()) ?? new T[0];
        }
        #endregion

        #region Envelopes
        /// <summary>
        /// Writes the answer of an operation: a DataContract WebRequestResult (TaskLog, Value).
        /// </summary>
        public static string Answer(string aOperationName, TaskLog aTaskLog, string aValue)
        {
            return Wrap(new XElement(Tempuri + (aOperationName + "Response"),
                new XElement(Tempuri + (aOperationName + "Result"),
                    new XAttribute(XNamespace.Xmlns + "a", myResultNs.NamespaceName),
                    new XAttribute(XNamespace.Xmlns + "i", myXsiNs.NamespaceName),
                    new XElement(myResultNs + "TaskLog", aTaskLog.ToXml()),
                    new XElement(myResultNs + "Value", aValue ?? ""))));
        }

        /// <summary>Writes a SOAP 1.1 fault (code "Client" or "Server").</summary>
        public static string Fault(string aCode, string aMessage)
        {
            return Wrap(new XElement(Envelope + "Fault",
                new XElement("faultcode", "s:" + aCode),
                new XElement("faultstring", new XAttribute(XNamespace.Xml + "lang", "en-US"), aMessage)));
        }

        private static string Wrap(XElement aBodyContent)
        {
            return new XElement(Envelope + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Envelope.NamespaceName),
                new XElement(Envelope + "Body", aBodyContent)).ToString(SaveOptions.DisableFormatting);
        }
        #endregion
    }
}
