/*
 * Stand-in for the vendor's update web server, used by this project's runs and tests (not part of
 * the product). A small HTTP server on 127.0.0.1 that the program reaches as its http proxy
 * (http_proxy=http://127.0.0.1:<port>), so the addresses in the code stay as they are: it takes
 * proxy-style requests ("GET http://host/path HTTP/1.1") as well as plain ones ("GET /path") and
 * answers GET and HEAD for every host alike with the file at that path under its folder (the query
 * is ignored), or 404. Each request is written to standard output as one line.
 * Usage: mono UpdateServer.exe [folder] [port]   (defaults: ./www, 18080; port 0 takes a free one)
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UpdateServerStandIn
{
	public class UpdateServer : IDisposable
	{
		private readonly string m_sRoot;
		private readonly TcpListener m_Listener;
		private Thread m_AcceptThread;

		public UpdateServer(string sRoot, int nPort)
		{
			m_sRoot = Path.GetFullPath(sRoot);
			m_Listener = new TcpListener(IPAddress.Loopback, nPort);
		}

		/// <summary>
		/// The port it listens on, once started.
		/// </summary>
		public int Port
		{
			get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; }
		}

		public void Start()
		{
			m_Listener.Start();
			m_AcceptThread = new Thread(AcceptLoop);
			m_AcceptThread.IsBackground = true;
			m_AcceptThread.Start();
		}

		public void Dispose()
		{
			m_Listener.Stop();
		}

		private void AcceptLoop()
		{
			while (true)
			{
				TcpClient client;
				try
				{
					client = m_Listener.AcceptTcpClient();
				}
				catch (SocketException)
				{
					return;
				}
				catch (ObjectDisposedException)
				{
					return;
				}
				ThreadPool.QueueUserWorkItem(state => Serve((TcpClient)state), client);
			}
		}

		private void Serve(TcpClient client)
		{
			string sRequestLine = "";
			try
			{
				using (client)
				using (NetworkStream stream = client.GetStream())
				{
					StreamReader reader = new StreamReader(stream, Encoding.ASCII);
					sRequestLine = reader.ReadLine() ?? "";
					if (sRequestLine == "")
					{
						// A connection closed without a request (start.sh's port probe).
						return;
					}
					string sHost = "";
					string sHeader;
					while (!string.IsNullOrEmpty(sHeader = reader.ReadLine()))
					{
						if (sHeader.StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
						{
							sHost = sHeader.Substring(5).Trim();
						}
					}

					string[] parts = sRequestLine.Split(' ');
					string sMethod = parts[0];
					string sTarget = parts.Length > 1 ? parts[1] : "";
					string sPath = sTarget;
					if (sTarget.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
					{
						Uri uri = new Uri(sTarget);
						sHost = uri.Authority;
						sPath = uri.AbsolutePath;
					}
					int nQuery = sPath.IndexOf('?');
					if (nQuery >= 0)
					{
						sPath = sPath.Substring(0, nQuery);
					}

					if (sMethod != "GET" && sMethod != "HEAD")
					{
						Answer(stream, sMethod, sRequestLine, 405, "Method Not Allowed", "text/plain", Encoding.ASCII.GetBytes("Only GET and HEAD are served.\n"));
						return;
					}
					string sFile = LocalFile(sPath);
					if (sFile == null)
					{
						Answer(stream, sMethod, sRequestLine, 404, "Not Found", "text/plain", Encoding.ASCII.GetBytes("Not found: http://" + sHost + sPath + "\n"));
						return;
					}
					string sType = sFile.EndsWith(".txt", StringComparison.OrdinalIgnoreCase) ? "text/plain" : "application/octet-stream";
					Answer(stream, sMethod, sRequestLine, 200, "OK", sType, File.ReadAllBytes(sFile));
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(DateTime.Now.ToString("s") + " " + sRequestLine + " failed: " + ex.Message);
			}
		}

		/// <summary>
		/// The file the URL path names under the folder, or null when there is none or the path
		/// leads out of the folder.
		/// </summary>
		private string LocalFile(string sPath)
		{
			string sRelative = Uri.UnescapeDataString(sPath).TrimStart('/').Replace('/', Path.DirectorySeparatorChar);
			string sFull = Path.GetFullPath(Path.Combine(m_sRoot, sRelative));
			if (!sFull.StartsWith(m_sRoot + Path.DirectorySeparatorChar) || !File.Exists(sFull))
			{
				return null;
			}
			return sFull;
		}

		private static void Answer(Stream stream, string sMethod, string sRequestLine, int nStatus, string sReason, string sType, byte[] body)
		{
			string sHead = "HTTP/1.1 " + nStatus + " " + sReason + "\r\n"
				+ "Content-Type: " + sType + "\r\n"
				+ "Content-Length: " + body.Length + "\r\n"
				+ "Connection: close\r\n\r\n";
			byte[] head = Encoding.ASCII.GetBytes(sHead);
			stream.Write(head, 0, head.Length);
			if (sMethod != "HEAD")
			{
				stream.Write(body, 0, body.Length);
			}
			stream.Flush();
			Console.WriteLine(DateTime.Now.ToString("s") + " " + sRequestLine + " -> " + nStatus + " (" + body.Length + " bytes)");
		}

		public static int Main(string[] args)
		{
			string sRoot = args.Length > 0 ? args[0] : "www";
			int nPort = args.Length > 1 ? int.Parse(args[1]) : 18080;
			UpdateServer server = new UpdateServer(sRoot, nPort);
			server.Start();
			Console.WriteLine("Update server stand-in listening on 127.0.0.1:" + server.Port + ", serving " + server.m_sRoot);
			Thread.Sleep(Timeout.Infinite);
			return 0;
		}
	}
}
