// Stand-in for the game's portal, the game's own server, which is not rebuilt here. It listens on
// 127.0.0.1 at the port given first on its command line and holds the accounts given after it
// (email:password) in memory. It answers sign-in and password change, and prints each system-info
// report it takes. Start: dotnet run --project stubs/PortalServer -- PORT [email:password ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace CalmeVia.Stubs;

public static class PortalServer
{
    public static void Main(string[] args)
    {
        Start(int.Parse(args[0]), args.Skip(1));
        Console.WriteLine("Portal stand-in listening on http://127.0.0.1:" + args[0]);
        Thread.Sleep(Timeout.Infinite);
    }

    public static HttpListener Start(int port, IEnumerable<string> accounts)
    {
        var passwords = accounts.Select(account => account.Split(':', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
        var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        new Thread(() =>
        {
            while (listener.IsListening)
            {
                try
                {
                    Answer(listener.GetContext(), passwords);
                }
                catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException)
                {
                }
            }
        }) { IsBackground = true }.Start();
        return listener;
    }

    private static void Answer(HttpListenerContext context, Dictionary<string, string> passwords)
    {
        var body = JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd());
        string path = context.Request.Url.AbsolutePath;
        string email = (string)body["email"] ?? "";
        int status = 200;
        string message;
        if (path == "/api/systeminfo")
        {
            message = "System info: " + string.Join(" ", body.Properties().Select(p => p.Name + "=" + p.Value));
            Console.WriteLine(message);
        }
        else if (path != "/api/signin" && path != "/api/password")
            (status, message) = (404, "Not found: " + path);
        else if (!passwords.TryGetValue(email, out string password))
            (status, message) = (401, "Unknown account: " + email);
        else if (password != (string)body[path == "/api/signin" ? "password" : "currentPassword"])
            (status, message) = (401, "Wrong password");
        else if (path == "/api/signin")
            message = "Signed in as " + email;
        else
        {
            passwords[email] = (string)body["newPassword"];
            message = "Password changed";
        }

        byte[] bytes = Encoding.UTF8.GetBytes(message);
        context.Response.StatusCode = status;
        context.Response.OutputStream.Write(bytes);
        context.Response.Close();
    }
}
