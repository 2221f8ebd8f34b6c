using System.Windows;

namespace DnD_WPF
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// The Launcher's update check opens beside MainWindow, which StartupUri opens after this
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new Launcher().Show();
        }
    }
}
