using CefSharp.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CalmeVia.Pages
{
    /// <summary>
    /// Interaction logic for GuidesPage.xaml
    /// </summary>
    public partial class GuidesPage : Page
    {
        public GuidesPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Back returns to whichever page was shown before, not to a fixed page.
        /// </summary>
        private void BtnBack_OnClick(object sender, RoutedEventArgs e)
        {
            if (Application.Current.MainWindow != null)
                ((MainWindow)Application.Current.MainWindow).MainFrame.GoBack();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // A new browser is built on every Loaded, so coming back to this page loads the
                // guide again; if creation throws, the container stays empty.
                ChromiumWebBrowser browser = new ChromiumWebBrowser
                {
                    Address = "https://game-portal.example/news/guides/data?type=class"
                };
                browserContainer.Content = browser;
            }
            catch (Exception)
            {
            }
        }
    }
}
