using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using Xunit;

namespace SpaceShooter.Tests
{
    /// <summary>
    /// Plays one script in a process of its own: the test names a static script method, this
    /// process starts the game, plays it, and reports the first failure on its error output.
    /// </summary>
    public static class ScriptHost
    {
        public static int Main(string[] args)
        {
            var type = Type.GetType(args[0], true);
            var script = type.GetMethod(args[1], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                GameDriver.Play(game => (IEnumerable<int>)script.Invoke(null, new object[] { game }));
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                return 1;
            }
        }

        /// <summary>Runs the script of the given type and name in a new process; fails with its error.</summary>
        public static void Play(Type type, string script)
        {
            var start = new ProcessStartInfo("dotnet", $"\"{typeof(ScriptHost).Assembly.Location}\" \"{type.FullName}\" {script}")
            {
                RedirectStandardError = true,
                RedirectStandardOutput = true,
            };
            using var process = Process.Start(start);
            process.OutputDataReceived += (_, _) => { };
            process.BeginOutputReadLine();
            string errors = process.StandardError.ReadToEnd();
            Assert.True(process.WaitForExit(300000), "the game did not finish");
            Assert.True(process.ExitCode == 0, $"exit code {process.ExitCode}: {errors}");
        }
    }
}
