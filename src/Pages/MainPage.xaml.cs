using CefSharp.Wpf;
using Newtonsoft.Json;
using CalmeVia.PageHelper;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace CalmeVia.Pages
{
    public partial class MainPage : Page
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private void chkLegacy_checked(object sender, RoutedEventArgs e)
        {
            if (Application.Current.MainWindow != null)
                ((MainWindow)Application.Current.MainWindow).MainFrame.Navigate(new Uri("Pages/SettingsPage.xaml", UriKind.RelativeOrAbsolute));
        }

        private void BtnSettings_OnClick(object sender, RoutedEventArgs e)
        {
            if (Application.Current.MainWindow != null)
                ((MainWindow)Application.Current.MainWindow).MainFrame.Navigate(new Uri("Pages/SettingsPage.xaml", UriKind.RelativeOrAbsolute));
        }

        /// <summary>
        /// Each call builds two fresh browsers and replaces whatever the containers held, which is
        /// how the home button reloads the news.
        /// </summary>
        void LoadBrowser()
        {
            try
            {
                ChromiumWebBrowser newsBrowser = new ChromiumWebBrowser
                {
                    Address = "https://game-portal.example/news/news/launcer"
                };

                ChromiumWebBrowser eventsBrowser = new ChromiumWebBrowser
                {
                    Address = "https://game-portal.example/news/events/launcer"
                };
                browserContainer.Content = newsBrowser;
                browserEventContainer.Content = eventsBrowser;
            }
            catch
            {
            }
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Without Settings.json the 64-bit option starts unchecked.
            if (!File.Exists(Environment.CurrentDirectory + "\\Settings.json"))
            {
                chk64Bits.IsChecked = false;
            }
            else
            {
                GlobalSettings globalSettings = JsonConvert.DeserializeObject<GlobalSettings>(File.ReadAllText(Environment.CurrentDirectory + "\\Settings.json"));
                // Setting IsChecked here raises Checked or Unchecked, which rewrites Settings.json
                // with the value just read.
                chk64Bits.IsChecked = globalSettings.is64bits;
            }

            email.Text = AppSession.email;

            LoadBrowser();
        }

        private void chkLegacy_unchecked(object sender, RoutedEventArgs e)
        {

        }

        private void HomeBtn_Click(object sender, RoutedEventArgs e)
        {
            LoadBrowser();
        }

        private void btnPlay_Click(object sender, RoutedEventArgs e)
        {
            // A null IsChecked converts to false. Play reports failure as Key false with the
            // message in Value.
            KeyValuePair<bool, string> state = PlayFunction.Play(Convert.ToBoolean(chk64Bits.IsChecked));

            if (state.Key == false)
            {
                error.Text = state.Value;
                error.Visibility = Visibility.Visible;
            }
            else
            {
                error.Visibility = Visibility.Hidden;

            }
        }

        private void Repair_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Do you want to restore the default configuration?", "Repair default configuration", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            { 
                // Defaults come from the current directory, but the target Global_Settings.ini is
                // in its parent directory.
                var defaultSettings = File.ReadAllText(Environment.CurrentDirectory + "\\DefaultSettings.ini");

                File.WriteAllText(Directory.GetParent(Environment.CurrentDirectory).FullName + "\\Global_Settings.ini", defaultSettings);

                // Under .NET 6 the entry assembly location ends in .dll; swapping to .exe starts
                // the app host, and the running instance then shuts down.
                System.Diagnostics.Process.Start(Application.ResourceAssembly.Location.Replace(".dll", ".exe"));

                Application.Current.Shutdown();
            }
        }

        private void BtnGuides_Click(object sender, RoutedEventArgs e)
        {
            if (Application.Current.MainWindow != null)
                ((MainWindow)Application.Current.MainWindow).MainFrame.Navigate(new Uri("Pages/GuidesPage.xaml", UriKind.RelativeOrAbsolute));
        }
        private void Logout_Click(object sender, RoutedEventArgs e)
        {
            // Set before navigating, so the sign-in page finds the flag already raised when it
            // loads.
            AppSession.logout = true;
            if (Application.Current.MainWindow != null)
                ((MainWindow)Application.Current.MainWindow).MainFrame.Navigate(new Uri("Pages/SignInPage.xaml", UriKind.RelativeOrAbsolute));
        }

        private void BtnRanking_Click(object sender, RoutedEventArgs e)
        {
            if (Application.Current.MainWindow != null)
                ((MainWindow)Application.Current.MainWindow).MainFrame.Navigate(new Uri("Pages/RankingPage.xaml", UriKind.RelativeOrAbsolute));
        }

        private void chk64Bits_Checked(object sender, RoutedEventArgs e)
        {
            // A new GlobalSettings is written with only is64bits set; any other field is saved at
            // its default.
            GlobalSettings setting = new GlobalSettings();
            setting.is64bits = Convert.ToBoolean(chk64Bits.IsChecked);
            File.WriteAllText(Environment.CurrentDirectory + "\\Settings.json", JsonConvert.SerializeObject(setting));
        }

        private void chk64Bits_Unchecked(object sender, RoutedEventArgs e)
        {
            GlobalSettings setting = new GlobalSettings();
            setting.is64bits = Convert.ToBoolean(chk64Bits.IsChecked);
            File.WriteAllText(Environment.CurrentDirectory + "\\Settings.json", JsonConvert.SerializeObject(setting));
        }
    }
}
