using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CalmeVia.Attached_Properties
{
    public class BasicMenuButton : Button
    {
    }

    public class CheckableMenuButton : ToggleButton
    {
    }

    public class LoginServiceButtons : Button
    {
    }
}
