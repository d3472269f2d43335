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
    /// <summary>
    /// Interaction logic for RankingPage.xaml
    /// </summary>
    public partial class RankingPage : Page
    {
        public RankingPage()
        {
            InitializeComponent();
        }

        private void BtnBack_OnClick(object sender, RoutedEventArgs e)
        {
            if (Application.Current.MainWindow != null)
                ((MainWindow)Application.Current.MainWindow).MainFrame.GoBack();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // The first view is class1, matching the Ranking button that the XAML already shows in
            // bold.
            LoadBrowserRanking("https://game-portal.example/ranking/class1");
        }

        private void LoadBrowserRanking(string address)
        {
            try
            {
                ChromiumWebBrowser browser = new ChromiumWebBrowser()
                {
                    Address = address
                };

                browserContainer.Content = browser;
                // These weights always mark Ranking as active. Handlers for the other tabs assign
                // their own weights after this call, so theirs win.
                BtnDksRanking.FontWeight = System.Windows.FontWeights.Bold;
                BtnDksGuild.FontWeight = System.Windows.FontWeights.Regular;
                BtnDksClass.FontWeight = System.Windows.FontWeights.Regular;
            }
            catch (Exception)
            {
            }
        }

        

        private void BtnDksRanking_OnClick(object sender, RoutedEventArgs e)
        {
            // Dropping the old browser first leaves the container empty if building the new one
            // fails.
            browserContainer.Content = null;
            LoadBrowserRanking("https://game-portal.example/ranking/class1");
            BtnDksRanking.FontWeight = System.Windows.FontWeights.Bold;
            BtnDksGuild.FontWeight = System.Windows.FontWeights.Regular;
            BtnDksClass.FontWeight = System.Windows.FontWeights.Regular;
        }

        private void BtnDksClass_OnClick(object sender, RoutedEventArgs e)
        {
            browserContainer.Content = null;
            LoadBrowserRanking("https://game-portal.example/ranking/class2");
            BtnDksRanking.FontWeight = System.Windows.FontWeights.Regular;
            BtnDksGuild.FontWeight = System.Windows.FontWeights.Regular;
            BtnDksClass.FontWeight = System.Windows.FontWeights.Bold;
        }

        /// <summary>
        /// The old content is not cleared here; a successful load replaces it anyway.
        /// </summary>
        private void BtnDksGuild_OnClick(object sender, RoutedEventArgs e)
        {
            LoadBrowserRanking("https://game-portal.example/ranking/guild");
            BtnDksRanking.FontWeight = System.Windows.FontWeights.Regular;
            BtnDksGuild.FontWeight = System.Windows.FontWeights.Bold;
            BtnDksClass.FontWeight = System.Windows.FontWeights.Regular;
        }

        private void BtnPlay_OnClick(object sender, RoutedEventArgs e)
        {
            // The 64-bit choice is the one MainPage saved; without Settings.json it is 32 bits.
            bool is64bits = File.Exists(Environment.CurrentDirectory + "\\Settings.json")
                && JsonConvert.DeserializeObject<GlobalSettings>(File.ReadAllText(Environment.CurrentDirectory + "\\Settings.json")).is64bits;
            KeyValuePair<bool, string> state = PlayFunction.Play(is64bits);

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
    }
}
