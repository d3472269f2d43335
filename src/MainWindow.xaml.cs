using System.Windows;

namespace CalmeVia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public static string mainHwid = "";
        public static string machineGuid = "";

        public MainWindow()
        {
            InitializeComponent();
        }
    }
}
