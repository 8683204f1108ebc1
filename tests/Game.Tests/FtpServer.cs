/*
 * Runs vsftpd as a child process on loopback, using a config it writes into a fresh temp folder,
 * and serves Root anonymously without writes. The constructor polls the control port until it
 * accepts a connection; Dispose kills the process and deletes the folder. Url names the control
 * port.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// Debian's vsftpd, anonymous and read-only on 127.0.0.1 at a free port, serving a temporary folder.
/// </summary>
public sealed class FtpServer : IDisposable
{
	public readonly string Root;
	public readonly string Url;
	private readonly string _dir;
	private readonly Process _process;

	public FtpServer()
	{
		string dir = _dir = Path.Combine(Path.GetTempPath(), "ftp-" + Guid.NewGuid().ToString("N"));
		Root = Path.Combine(dir, "root");
		Directory.CreateDirectory(Root);
		int port = FreePort();
		// The passive range is this single port, so the server offers one data port.
		int pasv = FreePort();
		string conf = Path.Combine(dir, "vsftpd.conf");
		File.WriteAllText(conf, string.Join("\n",
			"listen=YES", "listen_address=127.0.0.1", "listen_port=" + port, "background=NO",
			"anonymous_enable=YES", "local_enable=NO", "write_enable=NO", "no_anon_password=YES",
			"anon_root=" + Root, "run_as_launching_user=YES", "seccomp_sandbox=NO",
			"pasv_enable=YES", "pasv_address=127.0.0.1", "pasv_min_port=" + pasv, "pasv_max_port=" + pasv, "") );
		_process = Process.Start(new ProcessStartInfo("/usr/sbin/vsftpd", conf) { RedirectStandardOutput = true, RedirectStandardError = true });
		Url = "ftp://127.0.0.1:" + port + "/";
		// Polls up to 100 times, 50 ms apart (about 5 s), then throws with vsftpd's stderr.
		for (int i = 0; i < 100; i++)
		{
			try { using (new TcpClient("127.0.0.1", port)) return; }
			catch (SocketException) { Thread.Sleep(50); }
		}
		throw new InvalidOperationException("vsftpd did not start: " + _process.StandardError.ReadToEnd());
	}

	private static int FreePort()
	{
		// Binding to port 0 makes the OS choose an unused port; the listener is stopped so vsftpd
		// can take the port.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	public void Dispose()
	{
		_process.Kill();
		_process.WaitForExit();
		Directory.Delete(_dir, true);
	}
}
