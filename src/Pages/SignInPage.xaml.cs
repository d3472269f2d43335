using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace CalmeVia.Pages
{
    /// <summary>
    /// Interaction logic for SignInPage.xaml
    /// </summary>
    public partial class SignInPage : Page
    {
        public static bool skipHwid = false;

        public SignInPage()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // MainPage raises logout before it navigates here: the session ends.
            if (AppSession.logout)
            {
                AppSession.email = "";
                AppSession.logout = false;
            }
        }

        private void BtnSignIn_Click(object sender, RoutedEventArgs e)
        {
            KeyValuePair<bool, string> state = LoginService.SignIn(txt_email.Text, txt_password.Password);

            if (state.Key == false)
            {
                error.Text = state.Value;
                error.Visibility = Visibility.Visible;
            }
            else
            {
                AppSession.email = txt_email.Text;
                if (Application.Current.MainWindow != null)
                    ((MainWindow)Application.Current.MainWindow).MainFrame.Navigate(new Uri("Pages/MainPage.xaml", UriKind.RelativeOrAbsolute));
            }
        }
    }
}
