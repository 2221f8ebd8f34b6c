/*
 * Once the window loads, a background thread checks an update location, downloads a version XML
 * and prints each file entry's Name attribute to the console. Progress text reaches the Status
 * control through UpdateStatus, which marshals calls onto the UI thread.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Xml;

namespace DnD_WPF
{
    /// <summary>
    /// Interaction logic for Launcher.xaml
    /// </summary>
    public partial class Launcher : Window
    {
        public Launcher()
        {
            InitializeComponent();
            this.Loaded += Launcher_Loaded;
            btnClose.Clicked += (s, e) =>
            {
                this.Close();
            };
        }

        private void Launcher_Loaded(object sender, RoutedEventArgs e)
        {
            // A separate thread keeps network calls from blocking the window, so UI updates must
            // go through UpdateStatus.
            Thread thr = new Thread(() =>
            {
                UpdateStatus("Checking for new versions");
                if (Internet.CheckConnection("https://updates.example/DnD_Map_Master"))
                {
                    XmlDocument newXML = Internet.DownloadXMLFile("https://updates.example/DnD_Map_Master/master/Version_Information.xml");

                    foreach (XmlNode item in newXML["Files"])
                    {
                        Console.WriteLine(item.Attributes["Name"].Value);
                    }
                }
                // Runs whether or not the connection check succeeded.
                UpdateStatus("Done");
            }
                );
            thr.Start();
        }

        private XmlDocument GetLocalXML()
        {
            // The relative path resolves against the current directory, and the method returns
            // null when the file is absent.
            if (File.Exists("Version_Information.xml"))
            {
                XmlDocument local = new XmlDocument();
                local.Load("Version_Information.xml");
                return local;
            }
            return null;
        }

        private void UpdateStatus(string value)
        {
            if (Status.Dispatcher.CheckAccess())
            {
                Status.Text = value;
            }
            else
            {
                // Invoke blocks while this method runs again on the UI thread, where CheckAccess
                // succeeds.
                Status.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                new TBXTextChanger(UpdateStatus), value);
            }
        }

        private delegate void TBXTextChanger(string text);
    }
}
