using System;
using System.Diagnostics;
using Xunit;

public class ProgramTests
{
    const string Server = "http://127.0.0.1:8245";

    // Starts a built program from the test's output folder, with its standard input closed.
    static Process Start(string dll, string arguments)
    {
        var info = new ProcessStartInfo("dotnet", dll + " " + arguments) { WorkingDirectory = AppContext.BaseDirectory, RedirectStandardInput = true, RedirectStandardOutput = true };
        info.Environment["SPDNS_SERVER"] = Server;
        var process = Process.Start(info);
        process.StandardInput.Close();
        return process;
    }

    // Runs an update against the stand-in and returns the lines printed.
    static string[] Update(string verbose)
    {
        using var stub = Start("SpdnsStub.dll", Server + "/ jan geheim home.spdns.de");
        try
        {
            stub.StandardOutput.ReadLine();
            return Start("HTTP_R_SPDNS.dll", "home.spdns.de 203.0.113.7 jan geheim" + verbose).StandardOutput.ReadToEnd().Split(Environment.NewLine);
        }
        finally
        {
            stub.Kill();
            stub.WaitForExit();
        }
    }

    [Fact]
    public void UpdatePrintsTheNumberedAnswer()
    {
        Assert.Equal(new[] { "1:good 203.0.113.7", "" }, Update(""));
    }

    [Fact]
    public void VerbosePrintsTheNoticeAfterTheAnswer()
    {
        var lines = Update(" verbose");
        Assert.Equal("1:good 203.0.113.7", lines[0]);
        Assert.Equal("SPDNS Updater by Jan Beispiel, Weitergabe ohne erlaubnis verboten!!", lines[1]);
    }

    [Fact]
    public void TooFewArgumentsPrintsTheMessage()
    {
        using var program = Start("HTTP_R_SPDNS.dll", "home.spdns.de 203.0.113.7 jan");
        Assert.StartsWith("Zu wenig Argumente!", program.StandardOutput.ReadToEnd());
    }
}
