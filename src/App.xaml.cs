/*
 * Sets the app's startup page and, at startup, sends unhandled exceptions from three sources (the
 * app domain, the WPF dispatcher and unobserved tasks) to handlers that show message boxes.
 * Dispatcher and task exceptions are marked handled or observed before they are shown. App-domain
 * exceptions are only reported.
 */
using System;
using System.Windows;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace CalmeVia;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App : Application {
    public App() {
        // The startup page is a relative URI, set in the constructor so it is in place before the
        // application starts up.
        StartupUri = new Uri(StringResolver.ResolveString(8027), UriKind.Relative);
    }

    protected override void OnStartup(StartupEventArgs e) {
        AppDomain.CurrentDomain.UnhandledException += (_, args) => OnUnhandledException(args);
        Application.Current.DispatcherUnhandledException += (_, args) => OnDispatcherUnhandledException(args);
        TaskScheduler.UnobservedTaskException += (_, args) => OnUnobservedTaskException(args);
    }
    
    public static void ShowErrorMessagebox(string message) {
        // A message containing the resolved marker text first gets a captioned error box with a
        // prefix; the plain box follows either way.
        if (message.Contains(StringResolver.ResolveString(7249))) {
            var caption = StringResolver.ResolveString(7774);
            MessageBox.Show(StringResolver.ResolveString(7683) + message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
        }
        MessageBox.Show(message);
    }

    private static void OnUnobservedTaskException(UnobservedTaskExceptionEventArgs e) {
        e.SetObserved();
        ShowErrorMessagebox(e.Exception.Message);
    }
    
    private static void OnDispatcherUnhandledException(DispatcherUnhandledExceptionEventArgs e) {
        e.Handled = true;
        ShowErrorMessagebox(e.Exception.Message);
    }
    
    private static void OnUnhandledException(UnhandledExceptionEventArgs e) {
        var exception = e.ExceptionObject as Exception;
        // When IsTerminating is true, the runtime ends the process after the handlers return, so a
        // suffix is added to the message.
        var terminatingSuffix = e.IsTerminating ? StringResolver.ResolveString(7834) : string.Empty;
        // ExceptionObject can be something other than an Exception; the as-cast then yields null
        // and fallback text is used.
        var errorText = exception?.Message ?? StringResolver.ResolveString(8059);
        string fullMessage = errorText + terminatingSuffix;
        
        MessageBox.Show(fullMessage);
        ShowErrorMessagebox(fullMessage);
    }
}
