using System;
using System.Diagnostics;
using System.IO;

/// <summary>
/// Runs the built host in its own process, as a user does, and returns what it prints.
/// </summary>
static class Host
{
    public static string Run(params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using (Process host = Process.Start(start))
        {
            host.StandardInput.Write(string.Join("\n", commands) + "\n");
            host.StandardInput.Close();
            string output = host.StandardOutput.ReadToEnd();
            host.WaitForExit();
            return output;
        }
    }
}
