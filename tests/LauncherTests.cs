using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CalmeVia;
using CalmeVia.PageHelper;
using CalmeVia.Stubs;
using Xunit;

public class PortalTests
{
    private static readonly int port = FreePort();
    private static readonly HttpListener portal = PortalServer.Start(port, new[] { "player@calmevia.test:secret", "changer@calmevia.test:old" });

    public PortalTests()
    {
        Environment.SetEnvironmentVariable("CALMEVIA_PORTAL", "http://127.0.0.1:" + port);
    }

    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int free = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return free;
    }

    [Fact]
    public void ReportArrivesWithTheValuesGiven()
    {
        var state = SystemInfoReporter.ReportSystemInfo("player@calmevia.test", "", "", "HWID42", "GUID42");

        Assert.True(state.Key, state.Value);
        Assert.Equal("System info: email=player@calmevia.test username= ipAddress= hwid=HWID42 machineGuid=GUID42", state.Value);
    }

    [Fact]
    public void SignInChecksThePassword()
    {
        Assert.True(LoginService.SignIn("player@calmevia.test", "secret").Key);
        var wrong = LoginService.SignIn("player@calmevia.test", "guess");
        Assert.False(wrong.Key);
        Assert.Equal("Wrong password", wrong.Value);
    }

    [Fact]
    public void PasswordChangeNeedsTheCurrentPasswordAndReplacesIt()
    {
        Assert.False(LoginService.ChangePassword("changer@calmevia.test", "guess", "new").Key);
        Assert.True(LoginService.SignIn("changer@calmevia.test", "old").Key);

        Assert.True(LoginService.ChangePassword("changer@calmevia.test", "old", "new").Key);
        Assert.False(LoginService.SignIn("changer@calmevia.test", "old").Key);
        Assert.True(LoginService.SignIn("changer@calmevia.test", "new").Key);
    }

    [Fact]
    public void PortalDownFailsWithAMessageAndThrowsNothing()
    {
        Environment.SetEnvironmentVariable("CALMEVIA_PORTAL", "http://127.0.0.1:" + FreePort());

        Assert.False(SystemInfoReporter.ReportSystemInfo("player@calmevia.test", "", "", "HWID42", "GUID42").Key);
        var signIn = LoginService.SignIn("player@calmevia.test", "secret");
        Assert.False(signIn.Key);
        Assert.NotEmpty(signIn.Value);
    }
}

public class IdentifierTests
{
    [Fact]
    public void IdentifiersStayTheSameOnOneMachine()
    {
        string hwid = HardwareIdProvider.GetHardwareId();
        Assert.NotEmpty(hwid);
        Assert.Equal(hwid, HardwareIdProvider.GetHardwareId());

        string guid = MachineGuidProvider.GetOrCreateMachineGuid();
        Assert.True(Guid.TryParse(guid, out _));
        Assert.Equal(guid, MachineGuidProvider.GetOrCreateMachineGuid());
    }
}

public class PlayTests
{
    // The launcher runs from a folder inside the game's folder.
    private static string EnterGameFolder()
    {
        string game = Directory.CreateTempSubdirectory().FullName;
        Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(game, "Launcher")).FullName;
        return game;
    }

    [Fact]
    public void PlayWithoutClientNamesTheMissingPath()
    {
        string game = EnterGameFolder();

        var state = PlayFunction.Play(true);

        Assert.False(state.Key);
        Assert.Contains(Path.Combine(game, "Bin64", "Game.exe"), state.Value);
    }

    [Fact]
    public void PlayStartsTheClientThatTheChoiceNames()
    {
        string game = EnterGameFolder();
        foreach (string bin in new[] { "Bin32", "Bin64" })
        {
            string client = Path.Combine(Directory.CreateDirectory(Path.Combine(game, bin)).FullName, "Game.exe");
            File.WriteAllText(client, "#!/bin/sh\ntouch started\n");
            File.SetUnixFileMode(client, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        }

        var state = PlayFunction.Play(true);

        Assert.True(state.Key, state.Value);
        string mark = Path.Combine(game, "Bin64", "started");
        for (int i = 0; i < 50 && !File.Exists(mark); i++)
            Thread.Sleep(100);
        Assert.True(File.Exists(mark));
        Assert.False(File.Exists(Path.Combine(game, "Bin32", "started")));
    }
}
