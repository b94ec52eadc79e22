/*
 * Starts python3's http.server module on a free local port to serve the stub assets, points the
 * game's assets setting at it and blocks until the server answers. Disposing clears that setting
 * and stops the process, so each test that uses it gets a fresh server.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

/// <summary>
/// The asset-server stand-in (stubs/asset-server) served as the README says, by Python's static
/// web server on a free loopback port, with the game's setting pointed at it.
/// </summary>
sealed class AssetServer : IDisposable
{
    readonly Process server;

    public string Folder { get; }

    public AssetServer()
    {
        Folder = FindStubs();
        // Port 0 makes the system choose a free port, and the listener is stopped to release that
        // port for the server.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = Process.Start(new ProcessStartInfo("python3", $"-m http.server --bind 127.0.0.1 {port} --directory \"{Folder}\"")
        {
            RedirectStandardError = true,
            RedirectStandardOutput = true,
        })!;
        // Reading the redirected streams keeps the pipes from filling up and stalling the server.
        server.BeginErrorReadLine();
        server.BeginOutputReadLine();
        string url = $"http://127.0.0.1:{port}/";
        Environment.SetEnvironmentVariable("SPACESHOOTER_ASSETS_URL", url);
        using var http = new HttpClient();
        // Retries every 100 ms; after 100 failed attempts the filter no longer matches, and the
        // 101st failure is thrown.
        for (int i = 0; ; i++)
        {
            try
            {
                http.GetStringAsync(url + "bosses/list.txt").GetAwaiter().GetResult();
                return;
            }
            catch (HttpRequestException) when (i < 100)
            {
                Thread.Sleep(100);
            }
        }
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("SPACESHOOTER_ASSETS_URL", null);
        server.Kill();
        server.WaitForExit();
    }

    static string FindStubs()
    {
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
        {
            string candidate = Path.Combine(dir.FullName, "stubs", "asset-server");
            if (Directory.Exists(candidate))
                return candidate;
        }
        throw new DirectoryNotFoundException("stubs/asset-server");
    }
}
