using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Navigation;
using static System.Environment;

namespace CalmeVia.Pages
{
    /// <summary>
    /// Interaction logic for SettingsPage.xaml
    /// </summary>
    public partial class SettingsPage : Page
    {
        public SettingsPage()
        {
            InitializeComponent();
        }

        private void BtnBack_OnClick(object sender, RoutedEventArgs e)
        {
            if (Application.Current.MainWindow != null)
                ((MainWindow)Application.Current.MainWindow).MainFrame.GoBack();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Only the first inline is checked. A Run whose text has no "//" opens the link's own
            // address; a missing Run or text containing "//" opens the LocalLow folder instead.
            var firstRun = ((Hyperlink)e.Source).Inlines.FirstOrDefault() as Run;

            if (firstRun != null && !firstRun.Text.Contains("//"))
            {
                // UseShellExecute is needed on .NET 6 to hand a URL to the default browser.
                Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri) { UseShellExecute = true });
            }
            else
            {
                // Two levels above LocalApplicationData, then into LocalLow; the shell opens it in
                // the file explorer.
                Process.Start(new ProcessStartInfo(GetFolderPath(SpecialFolder.LocalApplicationData) + @"\..\..\LocalLow") { UseShellExecute = true });                
            }

            // Marks the event handled so the hyperlink does not also navigate the page itself.
            e.Handled = true;
        }

        private void ChangePw_Click(object sender, RoutedEventArgs e)
        {
            // Every field is marked, so all the wrong ones turn red at once; nothing is sent then.
            bool mismatch = txt_newPassword.Password != txt_repeatPassword.Password;
            bool valid = MarkBorder(borderUsername, txt_username.Text == "")
                & MarkBorder(borderCurrentPassword, txt_currentPassword.Password == "")
                & MarkBorder(borderNewPassword, txt_newPassword.Password == "" || mismatch)
                & MarkBorder(borderRepeatPassword, txt_repeatPassword.Password == "" || mismatch);
            if (!valid)
                return;

            KeyValuePair<bool, string> state = LoginService.ChangePassword(txt_username.Text, txt_currentPassword.Password, txt_newPassword.Password);
            MessageBox.Show(state.Value);
        }

        private static bool MarkBorder(Border border, bool wrong)
        {
            border.BorderBrush = wrong ? Brushes.Red : null;
            border.BorderThickness = new Thickness(wrong ? 1 : 0);
            return !wrong;
        }
    }
}
