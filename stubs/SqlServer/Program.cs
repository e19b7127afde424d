// Stand-in for SQL Server, used by this project's runs and tests (not part of the product).
// It speaks TDS 7.4 on loopback, answers the SQL Server Browser request on UDP 1434 for its
// instance name, checks SQL logins against settings.json and hands every statement to PostgreSQL.
// Usage: SqlServerStandIn [-v] [settings.json]      (-v prints each translated statement)
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;

namespace SqlServerStandIn;

sealed class Settings
{
	public sealed class LoginEntry { public string Name { get; set; } public string Password { get; set; } }
	public int Port { get; set; } = 14330;
	public int BrowserPort { get; set; } = 1434;
	public string InstanceName { get; set; } = "WASPDBEXPRESS";
	public List<LoginEntry> Logins { get; set; } = new();
	public string Postgres { get; set; } = "Host=/var/run/postgresql;Username=root";
	public string PgBin { get; set; } = "/usr/lib/postgresql/15/bin";
	public string SchemaDatabase { get; set; } = "dbTracker";
	public string SchemaScript { get; set; }
	public string BackupDir { get; set; } = "backups";
	public bool Verbose;
	public string BaseDir = ".";
	public string BackupDirFull => Path.GetFullPath(Path.Combine(BaseDir, BackupDir ?? "."));
}

static class Program
{
	public static Settings Settings;
	static readonly object LogGate = new();

	public static void Log(string line)
	{
		lock (LogGate) Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {line}");
	}

	static int Main(string[] args)
	{
		bool verbose = args.Contains("-v");
		string file = args.FirstOrDefault(a => a != "-v") ?? "settings.json";
		try
		{
			Settings = JsonSerializer.Deserialize<Settings>(File.ReadAllText(file), new JsonSerializerOptions
			{ PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
			Settings.Verbose = verbose;
			Settings.BaseDir = Path.GetDirectoryName(Path.GetFullPath(file));
			Directory.CreateDirectory(Settings.BackupDirFull);
			if (!Databases.Exists("master")) Databases.Create("master");
			if (!string.IsNullOrEmpty(Settings.SchemaScript))
				Databases.EnsureSchemaDatabase(Settings.SchemaDatabase, Path.GetFullPath(Path.Combine(Settings.BaseDir, Settings.SchemaScript)));
		}
		catch (Exception e)
		{
			Log("start-up failed: " + e.Message);
			return 1;
		}
		UdpClient udp;
		var listeners = new List<TcpListener>();
		try
		{
			udp = new UdpClient(AddressFamily.InterNetwork) { ExclusiveAddressUse = true };
			// Only the loopback address is bound for the Browser reply and for the TCP listeners,
			// whereas SQL Server Browser listens on UDP 1434 on every interface.
			udp.Client.Bind(new IPEndPoint(IPAddress.Loopback, Settings.BrowserPort));
			var v4 = new TcpListener(IPAddress.Loopback, Settings.Port) { ExclusiveAddressUse = true };
			v4.Start();
			listeners.Add(v4);
		}
		catch (SocketException e)
		{
			Log($"cannot listen on loopback TCP {Settings.Port} / UDP {Settings.BrowserPort}: {e.Message}");
			return 1;
		}
		try
		{
			var v6 = new TcpListener(IPAddress.IPv6Loopback, Settings.Port) { ExclusiveAddressUse = true };
			v6.Start();
			listeners.Add(v6);
		}
		catch (SocketException) { } // no IPv6 loopback on this machine
		new Thread(() => Browser(udp)) { IsBackground = true }.Start();
		Log($"listening on loopback port {Settings.Port} as instance {Settings.InstanceName}");
		Task.WaitAll(listeners.Select(Accept).ToArray());
		return 0;
	}

	static async Task Accept(TcpListener l)
	{
		while (true)
		{
			var client = await l.AcceptTcpClientAsync();
			client.NoDelay = true;
			string peer = client.Client.RemoteEndPoint?.ToString();
			new Thread(() =>
			{
				using (client) new Session(client.GetStream()).Run(peer);
			}) { IsBackground = true }.Start();
		}
	}

	/// <summary>SQL Server Browser: answers "which port has instance X" (0x04 + name) and "list instances" (0x02/0x03).</summary>
	static void Browser(UdpClient udp)
	{
		// The reply always reports version 11.0.2100.60 and a single TCP port, whatever the actual
		// request asked about.
		string answer = $"ServerName;{Environment.MachineName};InstanceName;{Settings.InstanceName};IsClustered;No;Version;11.0.2100.60;tcp;{Settings.Port};;";
		var body = Encoding.ASCII.GetBytes(answer);
		var reply = new byte[body.Length + 3];
		reply[0] = 0x05; reply[1] = (byte)body.Length; reply[2] = (byte)(body.Length >> 8);
		body.CopyTo(reply, 3);
		while (true)
		{
			try
			{
				var from = new IPEndPoint(IPAddress.Any, 0);
				var req = udp.Receive(ref from);
				if (req.Length == 0) continue;
				// The dedicated admin connection request (0x0F) gets no answer here, unlike SQL
				// Server Browser, which replies with the DAC port.
				bool ours = req[0] is 0x02 or 0x03;
				if (req[0] == 0x04)
				{
					string name = Encoding.ASCII.GetString(req, 1, req.Length - 1).TrimEnd('\0');
					ours = string.Equals(name, Settings.InstanceName, StringComparison.OrdinalIgnoreCase);
				}
				if (ours) udp.Send(reply, reply.Length, from);
			}
			catch (SocketException) { }
		}
	}
}
