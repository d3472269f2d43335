// Stand-in for CefSharp's browser control, which is not served here. It renders no page: it shows
// the address it was given as text.
using System.Windows.Controls;

namespace CefSharp.Wpf;

public class ChromiumWebBrowser : ContentControl
{
    public string Address
    {
        get => (string)Content;
        set => Content = value;
    }
}
