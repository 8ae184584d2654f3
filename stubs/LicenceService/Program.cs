// Stand-in for the remote licence service that Center/SerialisationService/ProfilPortType.cs calls
// (the service can't be had here). It listens on 127.0.0.1 and answers each operation of the
// contract (RPC/encoded SOAP) with a refusal: false for IsLog, a refusal text for the others,
// which never starts with the reply that the callers accept and holds no key nor any profile.
//   mono LicenceService.exe [port]     (default 8081; the endpoint is http://127.0.0.1:<port>/ProfilPort)
using System;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace LicenceService
{
    public static class Program
    {
        private const string REFUS = "Refused: this stand-in of the licence service activates nothing.";

        public static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "8081";
            HttpListener ecoute = new HttpListener();
            ecoute.Prefixes.Add("http://127.0.0.1:" + port + "/ProfilPort/");
            ecoute.Start();
            Console.WriteLine("licence service stand-in on http://127.0.0.1:" + port + "/ProfilPort");
            while (true)
            {
                HttpListenerContext contexte = ecoute.GetContext();
                try
                {
                    Repondre(contexte);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    contexte.Response.StatusCode = 400;
                }
                contexte.Response.Close();
            }
        }

        /// <summary>
        /// Answers the operation named by the body's first element; the reply and its member are in
        /// the operation's namespace, as the client (WCF under Mono) writes and reads them.
        /// </summary>
        private static void Repondre(HttpListenerContext aContexte)
        {
            XmlDocument requete = new XmlDocument();
            requete.Load(aContexte.Request.InputStream);
            XmlElement operation = null;
            foreach (XmlNode noeud in requete.DocumentElement.GetElementsByTagName("Body", requete.DocumentElement.NamespaceURI)[0].ChildNodes)
            {
                if (noeud is XmlElement)
                {
                    operation = (XmlElement)noeud;
                    break;
                }
            }
            string retour = operation.LocalName == "IsLog"
                ? "<ns1:return xsi:type=\"xsd:boolean\">false</ns1:return>"
                : "<ns1:return xsi:type=\"xsd:string\">" + SecurityElement.Escape(REFUS) + "</ns1:return>";
            string reponse = "<?xml version=\"1.0\" encoding=\"utf-8\"?>"
                + "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\""
                + " xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\""
                + " soap:encodingStyle=\"http://schemas.xmlsoap.org/soap/encoding/\"><soap:Body>"
                + "<ns1:" + operation.LocalName + "Response xmlns:ns1=\"" + operation.NamespaceURI + "\">" + retour
                + "</ns1:" + operation.LocalName + "Response></soap:Body></soap:Envelope>";
            byte[] octets = Encoding.UTF8.GetBytes(reponse);
            aContexte.Response.ContentType = "text/xml; charset=utf-8";
            aContexte.Response.ContentLength64 = octets.Length;
            aContexte.Response.OutputStream.Write(octets, 0, octets.Length);
            Console.WriteLine(operation.LocalName + ": refused");
        }
    }
}
