using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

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

    public static int Count(string output, string line)
    {
        return Regex.Matches(output, "^" + Regex.Escape(line) + "$", RegexOptions.Multiline).Count;
    }

    /// <summary>
    /// Throws by the same swipe, each followed by four seconds for the ball to land.
    /// </summary>
    public static string Throws(int count, string swipe)
    {
        return string.Join("\n", Enumerable.Repeat(swipe + "\nwait 4", count));
    }

    public static string After(string output, string text)
    {
        return output.Substring(output.LastIndexOf(text));
    }
}
