using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace CalmeVia.Pages
{
    /// <summary>
    /// Interaction logic for LoadingPage.xaml
    /// </summary>
    public partial class LoadingPage : Page
    {
        private readonly DispatcherTimer releaseTimer = new DispatcherTimer();
        private bool navigate = false;
        
        public LoadingPage()
        {
            InitializeComponent();

            releaseTimer.Tick += ReleaseTimerCallback;
            // Ticks every two seconds; navigation waits for the first tick after reporting has
            // finished.
            releaseTimer.Interval = new TimeSpan(0, 0, 2);
            releaseTimer.Start();
            var task = Task.Factory.StartNew(RunReport);
            // Blocks the constructor until reporting returns. The tick handler runs on this same
            // dispatcher, so it cannot see navigate before this point.
            Task.WaitAll(task);
            navigate = true;
        }


        private void ReportIdentifiers()
        {

            // When SignInPage.skipHwid is true, no identifiers are read and nothing is reported.
            if (SignInPage.skipHwid == true)
                return;

            // Identifiers are only computed while still empty, so values already held on
            // MainWindow are reused across visits.
            if (MainWindow.mainHwid == "")
            {
                MainWindow.mainHwid = HardwareIdProvider.GetHardwareId();
            }

            if (MainWindow.machineGuid == "")
            {
                MainWindow.machineGuid = MachineGuidProvider.GetOrCreateMachineGuid();
            }
        
            SystemInfoReporter.ReportSystemInfo(AppSession.email, "", "", MainWindow.mainHwid, MainWindow.machineGuid);
        }

        private void ReleaseTimerCallback(object sender, EventArgs e)
        {
            if (navigate)
            {
                // Cleared before navigating and the timer stopped, so SignInPage is navigated to
                // only once.
                navigate = false;
                if (Application.Current.MainWindow != null)
                    ((MainWindow)Application.Current.MainWindow).MainFrame.Navigate(new Uri("Pages/SignInPage.xaml", UriKind.RelativeOrAbsolute));

                releaseTimer.Stop();
            }
        }

        private void RunReport() 
        {
            ReportIdentifiers();
        }
    }
}
