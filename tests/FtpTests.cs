/*
 * Checks that CFtp uploads and downloads a file through a real FTP server. The test starts
 * pyftpdlib under python3 on a free loopback port, serving a new temporary folder with write
 * access. It then waits until the port accepts connections. A 70000-byte random file is uploaded,
 * compared with the server's copy, downloaded again and compared once more, and a download of a
 * missing file must fail. The server process is killed in a finally block, so it stops even when
 * an assert fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using zenbetec;
using Xunit;

namespace Tests
{
    public class FtpTests
    {
        [Fact]
        public void UploadsAndDownloadsAgainstLocalServer()
        {
            string sRoot = Directory.CreateTempSubdirectory().FullName;
            string sWork = Directory.CreateTempSubdirectory().FullName;
            // Binding to port 0 lets the system choose a free port, whose number is read and then
            // released for the server to use.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int iPort = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            ProcessStartInfo psi = new ProcessStartInfo("/usr/bin/python3",
                string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -w -d {1}", iPort, sRoot));
            psi.RedirectStandardError = true;
            // Both output streams are redirected and read asynchronously from the next lines on,
            // so the server never blocks writing to a full pipe.
            psi.RedirectStandardOutput = true;
            using (Process server = Process.Start(psi))
            {
                try
                {
                    server.BeginErrorReadLine();
                    server.BeginOutputReadLine();
                    WaitForPort(iPort);

                    byte[] bytes = new byte[70000];
                    // The fixed seed 1 gives the same bytes on every run.
                    new Random(1).NextBytes(bytes);
                    string sLocal = Path.Combine(sWork, "up.bin");
                    File.WriteAllBytes(sLocal, bytes);
                    string sAddr = string.Format("ftp://127.0.0.1:{0}/", iPort);

                    CFtp ftp = new CFtp();
                    Assert.True(ftp.UploadFile(sAddr + "data.bin", sLocal));
                    Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(sRoot, "data.bin")));
                    string sBack = Path.Combine(sWork, "back.bin");
                    Assert.True(ftp.DownloadFile(sAddr + "data.bin", sBack));
                    Assert.Equal(bytes, File.ReadAllBytes(sBack));
                    // Downloading a file the server does not have returns false instead of
                    // throwing.
                    Assert.False(ftp.DownloadFile(sAddr + "missing.bin", Path.Combine(sWork, "missing.bin")));
                }
                finally
                {
                    server.Kill();
                    // After Kill, the test waits up to 5 seconds for the process to exit.
                    server.WaitForExit(5000);
                }
            }
        }

        private static void WaitForPort(int iPort)
        {
            // Tries to connect up to 100 times, 100 ms apart, which is about 10 seconds, before
            // giving up with a TimeoutException.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (TcpClient client = new TcpClient())
                    {
                        client.Connect(IPAddress.Loopback, iPort);
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("FTP server did not start on port " + iPort);
        }
    }
}
