using System;
using System.IO;
using System.Net.Http;
using System.Xml;

namespace DnD_WPF
{
    /// <summary>
    /// Defines the network functions used by the Launcher's update check
    /// </summary>
    public static class Internet
    {
        /// <summary>
        /// One client serves every request, as HttpClient is meant to be reused
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();

        /// <summary>
        /// Returns true when the server at the url answers at all, whatever the HTTP status, and false when it can't be reached
        /// </summary>
        public static bool CheckConnection(string url)
        {
            try
            {
                // Only the headers are awaited, as any answer shows the server is reachable.
                using (Client.Send(new HttpRequestMessage(HttpMethod.Get, url), HttpCompletionOption.ResponseHeadersRead))
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Downloads the XML document at the url
        /// </summary>
        public static XmlDocument DownloadXMLFile(string url)
        {
            XmlDocument document = new XmlDocument();
            using (Stream stream = Client.GetStreamAsync(url).Result)
            {
                document.Load(stream);
            }
            return document;
        }
    }
}
