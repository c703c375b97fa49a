using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests.Tasks
{
    /// <summary>
    /// An FTP (Debian python3-pyftpdlib) or SFTP (Debian openssh-server) server on a free loopback
    /// port, serving a fresh temporary folder with an empty "out" folder to user "dwtest".
    /// </summary>
    public sealed class TransferServer : IDisposable
    {
        /// <summary>
        /// For SFTP, Sshd gives a local system account this password.
        /// </summary>
        public const string User = "dwtest";
        public const string Password = "dwtest-Pw1";

        readonly Process process;
        public int Port { get; }
        public string Root { get; }
        readonly string work;

        TransferServer(bool sftp)
        {
            work = Path.Combine(Path.GetTempPath(), "dwsrv-" + Path.GetRandomFileName());
            Root = Path.Combine(work, "root");
            Directory.CreateDirectory(Path.Combine(Root, "out"));
            // Port 0 lets the OS pick a free port; it is released so the server can bind it.
            Port = FreePort();
            process = Process.Start(sftp ? Sshd() : new ProcessStartInfo("/usr/bin/python3",
                $"-m pyftpdlib -i 127.0.0.1 -p {Port} -w -d {Root} -u {User} -P {Password}") { UseShellExecute = false, RedirectStandardError = true });
            // Redirected stderr has to be read, or the server can block once the pipe fills; the
            // empty handler discards it.
            process.ErrorDataReceived += (s, e) => { };
            process.BeginErrorReadLine();
            // Up to 100 attempts 100 ms apart, about 10 seconds, for the server to accept
            // connections.
            for (int i = 0; i < 100; i++)
            {
                try { using (new TcpClient("127.0.0.1", Port)) return; }
                catch (SocketException) { Thread.Sleep(100); }
            }
            throw new InvalidOperationException("Server did not start");
        }

        public static TransferServer Ftp() => new TransferServer(false);

        public static TransferServer Sftp() => new TransferServer(true);

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // sshd (as root) with its own host key and config; the test user owns the served folder.
        ProcessStartInfo Sshd()
        {
            // Creates the user without a home if it is missing, sets its password, creates
            // /run/sshd for sshd, and gives the user ownership of Root.
            Run("/bin/sh", $"-c \"id {User} >/dev/null 2>&1 || useradd -M -s /bin/sh {User}; echo '{User}:{Password}' | chpasswd; mkdir -p /run/sshd; chown -R {User} {Root}\"");
            // The host key has an empty passphrase so sshd can load it unattended.
            Run("/usr/bin/ssh-keygen", $"-q -t ed25519 -N \"\" -f {work}/hostkey");
            // StrictModes is off because the files sit in a temporary folder, and PAM is off so
            // the password is checked directly.
            File.WriteAllText(Path.Combine(work, "sshd_config"),
                $"Port {Port}\nListenAddress 127.0.0.1\nHostKey {work}/hostkey\nPidFile {work}/sshd.pid\nPasswordAuthentication yes\n" +
                "KbdInteractiveAuthentication no\nUsePAM no\nStrictModes no\nSubsystem sftp internal-sftp\n");
            // -D keeps sshd in the foreground so the started process is the server, and -e sends
            // its log to stderr.
            return new ProcessStartInfo("/usr/sbin/sshd", $"-D -e -f {work}/sshd_config") { UseShellExecute = false, RedirectStandardError = true };
        }

        static void Run(string file, string args)
        {
            using (var p = Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false }))
                p.WaitForExit();
        }

        public void Dispose()
        {
            // Kill throws InvalidOperationException if the process has already exited.
            try { process.Kill(); process.WaitForExit(); } catch (InvalidOperationException) { }
            // Deleting work removes Root and the sshd files too.
            Directory.Delete(work, true);
        }
    }
}
