/*
 * Drives Internet's update-check calls against a local HttpListener. One test serves a fixed XML
 * listing at a single path and 404 everywhere else, checks the connection, downloads the listing
 * and collects each child's Name attribute. The other test targets a loopback port with no
 * listener and expects CheckConnection to report false.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Xunit;

namespace DnD_WPF.Tests
{
    /// <summary>
    /// The Launcher's update check through Internet, against a server on this machine
    /// </summary>
    public class InternetTests
    {
        /// <summary>
        /// Returns a loopback port that nothing listens on
        /// </summary>
        private static int FreePort()
        {
            // Binding to port 0 makes the OS pick an unused port, and stopping the listener
            // releases it again so the test can bind or target it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void UpdateCheckReadsEveryEntryNameFromTheServer()
        {
            string server = "http://127.0.0.1:" + FreePort() + "/";
            using var listener = new HttpListener();
            listener.Prefixes.Add(server);
            listener.Start();
            // Only the version file is served: the server's own address answers 404, which still
            // counts as reachable.
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    // GetContext blocks until a request arrives, so each request is answered in
                    // turn on this background task.
                    HttpListenerContext context = listener.GetContext();
                    byte[] body = Encoding.UTF8.GetBytes("<Files><File Name=\"DnD.exe\" /><File Name=\"Maps.dll\" /><File Name=\"Tiles.png\" /></Files>");
                    if (context.Request.Url.AbsolutePath != "/DnD_Map_Master/master/Version_Information.xml")
                    {
                        context.Response.StatusCode = 404;
                        body = new byte[0];
                    }
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
            });

            // The same steps Launcher_Loaded takes.
            var names = new List<string>();
            if (Internet.CheckConnection(server + "DnD_Map_Master"))
            {
                XmlDocument newXML = Internet.DownloadXMLFile(server + "DnD_Map_Master/master/Version_Information.xml");
                // newXML["Files"] is the root element, and iterating it yields its three File
                // children in document order.
                foreach (XmlNode item in newXML["Files"])
                {
                    names.Add(item.Attributes["Name"].Value);
                }
            }

            // Equal compares the names in order, so the listing's order must be kept.
            Assert.Equal(new[] { "DnD.exe", "Maps.dll", "Tiles.png" }, names);
        }

        [Fact]
        public void CheckConnectionIsFalseWhenNothingListens()
        {
            // Nothing accepts the connection, so Send throws, and CheckConnection catches that and
            // returns false.
            Assert.False(Internet.CheckConnection("http://127.0.0.1:" + FreePort() + "/DnD_Map_Master"));
        }
    }
}
