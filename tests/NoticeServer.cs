using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// Runs the notice server stand-in on a free loopback port over a folder of the test's own
    /// feeds, and points http_proxy at it before the first download.
    /// </summary>
    public class NoticeServer : IDisposable
    {
        private readonly string _root = Path.Combine(Path.GetTempPath(), "notices-" + Guid.NewGuid().ToString("N"));

        public NoticeServer()
        {
            Folder = Path.Combine(_root, "wwwroot", "Notifications");
            Directory.CreateDirectory(Folder);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string[] args = { "--urls", "http://127.0.0.1:" + port, "--contentRoot", _root };
            new Thread(() => NotificationServer.Program.Main(args)) { IsBackground = true }.Start();
            SpinWait.SpinUntil(() => Answers(port), 20000);
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
        }

        /// <summary>
        /// The folder that http://notifications.example/Notifications/ serves.
        /// </summary>
        public string Folder { get; private set; }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        private static bool Answers(int port)
        {
            try
            {
                using (new TcpClient("127.0.0.1", port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
