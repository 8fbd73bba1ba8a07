// Stand-in for the maker's central servers (not the real services): a SOAP 1.1 over HTTP server on
// 127.0.0.1 answering the operations alrorio's WCF clients call, from its own data files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using draretra.system.tracking;
using draretra.versioning;

namespace CentralServices
{
    /// <summary>
    /// Listens on <c>http://127.0.0.1:port/</c>, one path per service, and dispatches each request
    /// by its SOAPAction header to the operation of that service.
    /// </summary>
    public class CentralServicesServer
    {
        #region Fields
        private readonly Dictionary<string, (string ActionPrefix, Dictionary<string, Func<XElement, (TaskLog, string)>> Operations)> myServices;
        private readonly SwhCentralService mySwhCentralService;
        private HttpListener myListener;
        private string myBaseUrl = "";
        #endregion

        #region Constructors
        /// <summary>Creates the server on the data folder beside its assembly.</summary>
        public CentralServicesServer()
            : this(Path.Combine(Path.GetDirectoryName(typeof(CentralServicesServer).Assembly.Location), "data"))
        {
        }

        /// <summary>Creates the server on a data folder.</summary>
        public CentralServicesServer(string aDataFolderPath)
        {
            mySwhCentralService = new SwhCentralService(aDataFolderPath);
            myServices = new(StringComparer.OrdinalIgnoreCase)
            {
                ["/PTF_CentralInformationService"] = ("http://tempuri.org/ICentralInformationService/", new PtfInformationService(aDataFolderPath).Operations),
                ["/PTF_CentralDictionaryService"] = ("http://tempuri.org/ICentralDictionaryService/", new PtfDictionaryService(aDataFolderPath).Operations),
                ["/ENT_CentralInformationService"] = ("http://tempuri.org/ICentralInformationService/", new EntInformationService(aDataFolderPath).Operations),
                ["/SWH_CentralService"] = ("http://tempuri.org/ICentralService/", mySwhCentralService.Operations),
            };
        }
        #endregion

        #region Properties
        /// <summary>Gets the base URL, e.g. <c>http://127.0.0.1:8731/</c> ("" until started).</summary>
        public string BaseUrl { get { return myBaseUrl; } }

        /// <summary>Gets a copy of the update requests recorded by RequestUpdate.</summary>
        public List<PlatformUpdateRequest> RecordedUpdateRequests { get { return mySwhCentralService.GetRecordedRequests(); } }
        #endregion

        #region Methods
        /// <summary>Starts listening on 127.0.0.1 at a port (0 takes a free one).</summary>
        public void Start(int aPort)
        {
            if (aPort == 0)
            {
                TcpListener lProbe = new TcpListener(IPAddress.Loopback, 0);
                lProbe.Start();
                aPort = ((IPEndPoint)lProbe.LocalEndpoint).Port;
                lProbe.Stop();
            }
            myBaseUrl = "http://127.0.0.1:" + aPort + "/";
            myListener = new HttpListener();
            myListener.Prefixes.Add(myBaseUrl);
            myListener.Start();
            Task.Run(AcceptRequests);
        }

        /// <summary>Stops listening.</summary>
        public void Stop()
        {
            myListener?.Close();
            myListener = null;
        }

        private async Task AcceptRequests()
        {
            HttpListener lListener = myListener;
            while (lListener.IsListening)
            {
                HttpListenerContext lContext;
                try
                {
                    lContext = await lListener.GetContextAsync();
                }
                catch (Exception) when (!lListener.IsListening)
                {
                    return;
                }
                _ = Task.Run(() => Answer(lContext));
            }
        }

        private void Answer(HttpListenerContext aContext)
        {
            int lStatus = 500;
            string lAnswer;
            if (!myServices.TryGetValue(aContext.Request.Url.AbsolutePath.TrimEnd('/'), out var lService))
            {
                lAnswer = Soap.Fault("Client", "No service at " + aContext.Request.Url.AbsolutePath);
                lStatus = 404;
            }
            else
            {
                string lAction = (aContext.Request.Headers["SOAPAction"] ?? "").Trim('"');
                string lOperationName = lAction.StartsWith(lService.ActionPrefix) ? lAction.Substring(lService.ActionPrefix.Length) : "";
                try
                {
                    string lRequest = new StreamReader(aContext.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    XElement lOperation = lService.Operations.ContainsKey(lOperationName) ? XDocument.Parse(lRequest).Root.Element(Soap.Envelope + "Body")?.Element(Soap.Tempuri + lOperationName) : null;
                    if (lOperation == null)
                    {
                        lAnswer = Soap.Fault("Client", "The action '" + lAction + "' is not supported by " + aContext.Request.Url.AbsolutePath);
                    }
                    else
                    {
                        (TaskLog lTaskLog, string lValue) = lService.Operations[lOperationName](lOperation);
                        lAnswer = Soap.Answer(lOperationName, lTaskLog, lValue);
                        lStatus = 200;
                    }
                }
                catch (Exception lException)
                {
                    lAnswer = Soap.Fault("Server", lException.Message);
                }
            }
            byte[] lBytes = new UTF8Encoding(false).GetBytes(lAnswer);
            aContext.Response.StatusCode = lStatus;
            aContext.Response.ContentType = "text/xml; charset=utf-8";
            aContext.Response.ContentLength64 = lBytes.Length;
            aContext.Response.OutputStream.Write(lBytes, 0, lBytes.Length);
            aContext.Response.Close();
        }
        #endregion
    }
}
