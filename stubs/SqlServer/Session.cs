// Stand-in for SQL Server, used by this project's runs and tests (not part of the product).
// This file: one client connection: login, SQL batches, RPC calls, transactions, system procedures.
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using NpgsqlTypes;

namespace SqlServerStandIn;

/// <summary>A parameter value received from the client.</summary>
sealed record Param(string Name, string Type, object Value);

sealed class Session
{
	static readonly object Gate = new();
	static readonly List<Session> Open = new();
	static int nextSpid = 51;
	static long nextTran = 1;
	public const string Version = "SQL Server stand-in 11.0.2100 on PostgreSQL (TDS 7.4)";

	readonly Stream net;
	readonly int spid;
	string login = "", host = "", loginDb = "master";
	public string Db = "master";
	NpgsqlConnection pg;
	NpgsqlTransaction tx;
	int tranCount;
	long tranDesc;
	int packetSize = 4096;
	public int ErrorCount;
	public string LastError;

	static Settings S => Program.Settings;
	static string ServerName => Environment.MachineName + "\\" + S.InstanceName;

	public Session(Stream net)
	{
		this.net = net;
		spid = Interlocked.Increment(ref nextSpid) - 1;
	}

	void Send(TdsWriter w) => TdsPackets.Write(net, TdsPackets.Reply, w.ToArray(), packetSize, spid);

	public void Close()
	{
		lock (Gate) Open.Remove(this);
		try { tx?.Dispose(); pg?.Dispose(); } catch { }
		tx = null; pg = null;
	}

	public void Run(string peer)
	{
		try
		{
			var m = TdsPackets.Read(net);
			if (m?.Type == TdsPackets.PreLogin) { SendPreLogin(); m = TdsPackets.Read(net); }
			if (m == null) return;
			if (m.Value.Type != TdsPackets.Login7) { Program.Log($"{peer}: expected LOGIN7, got 0x{m.Value.Type:X2}"); return; }
			if (!Login(m.Value.Data, peer)) return;
			var inbox = new System.Collections.Concurrent.BlockingCollection<(byte Type, byte Status, byte[] Data)?>();
			new Thread(() => Receive(inbox)) { IsBackground = true }.Start();
			while ((m = inbox.Take()) != null)
			{
				var (type, status, data) = m.Value;
				var w = new TdsWriter();
				if (type == TdsPackets.Attention) { w.Done(TdsWriter.TokDone, TdsWriter.DoneAttn, 0, 0); Send(w); continue; }
				lock (attnGate) { busy = true; attention = false; }
				try
				{
					if ((status & (TdsPackets.StatusResetConn | TdsPackets.StatusResetConnSkipTran)) != 0)
						Reset(w, (status & TdsPackets.StatusResetConnSkipTran) != 0);
					switch (type)
					{
						case TdsPackets.SqlBatch: Batch(data, w); break;
						case TdsPackets.Rpc: Rpc(data, w); break;
						case TdsPackets.TransMgr: TransactionRequest(data, w); break;
						default:
							// Bulk load and every other request type end in error 50000 here,
							// while SQL Server accepts bulk load requests.
							w.Message(true, 50000, 16, $"Request type 0x{type:X2} is not supported.", ServerName);
							w.Done(TdsWriter.TokDone, TdsWriter.DoneError, 0, 0);
							break;
					}
				}
				catch (Exception e) when (e is not IOException)
				{
					Error(e, w);
					w.Done(TdsWriter.TokDone, TdsWriter.DoneError, 0, 0);
				}
				finally { lock (attnGate) { busy = false; if (attention) { w = new TdsWriter(); w.Done(TdsWriter.TokDone, TdsWriter.DoneAttn, 0, 0); } } }
				Send(w);
			}
		}
		catch (IOException) { }
		catch (Exception e) { Program.Log($"spid {spid}: {e}"); }
		finally
		{
			Close();
			if (login != "") Program.Log($"spid {spid} closed ({login}@{peer})");
		}
	}

	readonly object attnGate = new();
	bool busy, attention;
	NpgsqlCommand running;

	/// <summary>Reads requests; an attention (cancel) during a request stops the running statement at once.</summary>
	void Receive(System.Collections.Concurrent.BlockingCollection<(byte Type, byte Status, byte[] Data)?> inbox)
	{
		try
		{
			while (true)
			{
				var m = TdsPackets.Read(net);
				if (m == null) break;
				lock (attnGate)
				{
					if (m.Value.Type == TdsPackets.Attention && busy)
					{
						attention = true;
						Program.Log($"spid {spid} attention (cancel) received");
						try { running?.Cancel(); } catch (Exception e) { Program.Log($"spid {spid} cancel failed: {e.Message}"); }
						continue;
					}
				}
				inbox.Add(m);
			}
		}
		catch (Exception) { }
		lock (attnGate) { attention = true; try { running?.Cancel(); } catch { } }
		inbox.Add(null);
	}

	void SendPreLogin()
	{
		// options: VERSION, ENCRYPTION (not supported), INSTOPT, MARS (off), terminator
		byte[] version = { 11, 0, 0x08, 0x34, 0, 0 };
		// ENCRYPTION is answered with 2 (not supported), so a client that requires an encrypted
		// connection fails at this point, unlike SQL Server, which offers TLS.
		var opts = new (byte Token, byte[] Data)[] { (0, version), (1, new byte[] { 2 }), (2, new byte[] { 0 }), (4, new byte[] { 0 }) };
		var w = new TdsWriter();
		int offset = opts.Length * 5 + 1;
		foreach (var (token, d) in opts) { w.Byte(token); w.Byte(offset >> 8); w.Byte(offset); w.Byte(d.Length >> 8); w.Byte(d.Length); offset += d.Length; }
		w.Byte(0xFF);
		foreach (var (_, d) in opts) w.Bytes(d);
		Send(w);
	}

	bool Login(byte[] d, string peer)
	{
		var r = new TdsReader(d);
		string Str(int at) { r.Pos = at; int off = r.UShort(), len = r.UShort(); r.Pos = off; return r.Unicode(len); }
		r.Pos = 8; int size = r.Int();
		host = Str(36);
		string user = Str(40);
		r.Pos = 44; int pOff = r.UShort(), pLen = r.UShort();
		var pw = new byte[pLen * 2];
		for (int i = 0; i < pw.Length; i++) { int b = d[pOff + i] ^ 0xA5; pw[i] = (byte)(((b & 0x0F) << 4) | (b >> 4)); }
		string password = Encoding.Unicode.GetString(pw);
		string db = Str(68);
		var w = new TdsWriter();
		if (string.IsNullOrEmpty(db)) db = "master";
		// Only the SQL logins listed in settings.json are checked, the name ignoring case and the
		// password exactly; integrated Windows authentication is not handled, unlike SQL Server.
		bool ok = S.Logins.Any(l => string.Equals(l.Name, user, StringComparison.OrdinalIgnoreCase) && l.Password == password);
		if (ok)
		{
			try { UseDatabase(db, w); }
			catch (Exception e)
			{
				Program.Log($"login to database {db}: {e.Message}");
				w.Message(true, 4060, 11, $"Cannot open database \"{db}\" requested by the login. The login failed.", ServerName);
				ok = false;
			}
		}
		if (!ok)
		{
			Program.Log($"login failed for '{user}' from {peer}");
			w.Message(true, 18456, 14, $"Login failed for user '{user}'.", ServerName);
			w.Done(TdsWriter.TokDone, TdsWriter.DoneError, 0, 0);
			Send(w);
			return false;
		}
		login = user;
		loginDb = db;
		w.EnvChangeBytes(7, TdsWriter.Collation, null);
		w.EnvChange(2, "us_english", "");
		w.Message(false, 5703, 0, "Changed language setting to us_english.", ServerName);
		w.LoginAck("SQL Server stand-in", 11, 0, 2100);
		if (size >= 512 && size <= 32767) w.EnvChange(4, size.ToString(), packetSize.ToString());
		w.Done(TdsWriter.TokDone, 0, 0, 0);
		Send(w);
		if (size >= 512 && size <= 32767) packetSize = size;
		lock (Gate) Open.Add(this);
		Program.Log($"spid {spid} login {user} from {peer} ({host}), database {db}");
		return true;
	}

	/// <summary>The client re-uses a pooled connection: back to the login's database, open transaction rolled back.</summary>
	void Reset(TdsWriter w, bool keepTran)
	{
		if (!keepTran && tx != null) { tx.Rollback(); tx.Dispose(); tx = null; tranCount = 0; }
		w.EnvChangeBytes(18, null, null);
		if (!string.Equals(Db, loginDb, StringComparison.OrdinalIgnoreCase)) UseDatabase(loginDb, w);
	}

	/// <summary>USE: every database is its own PostgreSQL database; the session keeps one connection to the current one.</summary>
	public void UseDatabase(string name, TdsWriter w)
	{
		if (!string.Equals(name, Db, StringComparison.OrdinalIgnoreCase) || pg == null)
		{
			// SQL Server allows USE inside an open transaction; here it raises error 50000
			// instead.
			if (tx != null) throw new TsqlError(50000, "Changing the database inside a transaction is not supported here.");
			if (!Databases.Exists(name)) throw new TsqlError(911, $"Database '{name}' does not exist. Make sure that the name is entered correctly.");
			var c = Databases.Open(name.ToLowerInvariant());
			pg?.Dispose();
			pg = c;
		}
		string old = Db;
		lock (Gate) Db = name;
		if (w == null) return;
		w.EnvChange(1, name, old);
		w.Message(false, 5701, 0, $"Changed database context to '{name}'.", ServerName);
	}

	void Batch(byte[] data, TdsWriter w)
	{
		var r = new TdsReader(data);
		r.AllHeaders();
		RunText(r.UnicodeRest(), null, w, TdsWriter.TokDone);
		w.EndLastDone();
	}

	/// <summary>Runs each statement of a T-SQL text; an error ends only its statement, as in SQL Server.</summary>
	public void RunText(string sql, List<Param> prms, TdsWriter w, int doneToken)
	{
		foreach (var stmt in Translator.Split(Translator.Tokenize(sql)))
		{
			try { Statement(stmt, prms, w, doneToken); }
			catch (Exception e) { Error(e, w); w.Done(doneToken, TdsWriter.DoneError | TdsWriter.DoneMore, 0, 0); }
		}
	}

	void Error(Exception e, TdsWriter w)
	{
		int number = 50000, cls = 16;
		string text = e.Message, then = null;
		switch (e)
		{
			case TsqlError t: number = t.Number; cls = t.Class; then = t.Then; break;
			case PostgresException p:
				text = p.MessageText + (string.IsNullOrEmpty(p.Detail) ? "" : " " + p.Detail);
				number = p.SqlState switch
				{
					"23505" => 2627, "42P01" => 208, "42703" => 207, "42601" => 102, "23502" => 515, "23503" => 547,
					"22001" => 8152, "22P02" or "22007" or "22008" => 245, "22003" => 8115, "22012" => 8134,
					"42883" => 195, "40P01" => 1205, "42P07" => 2714, "3D000" => 911, _ => 50000
				};
				break;
			case NpgsqlException: text = "PostgreSQL: " + e.Message; break;
		}
		ErrorCount++;
		LastError = $"{number}: {text}";
		Program.Log($"spid {spid} error {number}: {text}");
		w.Message(true, number, cls, text, ServerName);
		if (then != null) w.Message(true, 3013, 16, then, ServerName);
	}

	void Statement(List<Tok> stmt, List<Param> prms, TdsWriter w, int doneToken)
	{
		var t = Translator.Sig(stmt);
		string k0 = t[0].Upper, k1 = t.Count > 1 ? t[1].Upper : "";
		switch (k0)
		{
			case "USE":
				UseDatabase(t[1].Name, w);
				w.Done(doneToken, TdsWriter.DoneMore, 0, 0);
				return;
			case "SET":
				// Every other SET option is accepted and ignored, so SET NOCOUNT ON still leaves
				// row counts in the DONE tokens, unlike SQL Server.
				if (k1 == "IDENTITY_INSERT" && t.Count > 3 && t[^1].Is("OFF")) Reseed(t[^2].Name);
				w.Done(doneToken, TdsWriter.DoneMore, 0, 0);
				return;
			case "BEGIN" when k1 is "TRAN" or "TRANSACTION" || t.Count == 1:
				Begin(IsolationLevel.ReadCommitted);
				w.Done(doneToken, TdsWriter.DoneMore, 0, 0);
				return;
			case "COMMIT":
				Commit();
				w.Done(doneToken, TdsWriter.DoneMore, 0, 0);
				return;
			case "ROLLBACK":
			{
				var name = t.Skip(1).FirstOrDefault(x => !(x.Is("TRAN") || x.Is("TRANSACTION") || x.Is("WORK")));
				Rollback(name.T == null ? null : name.Name);
				w.Done(doneToken, TdsWriter.DoneMore, 0, 0);
				return;
			}
			// These control-of-flow and variable statements are refused here, while SQL Server
			// runs them.
			case "BEGIN": case "END": case "IF": case "WHILE": case "DECLARE":
				throw new TsqlError(50000, $"{k0} statements are not supported by this stand-in.");
			case "SAVE":
				Save(t[^1].Name);
				w.Done(doneToken, TdsWriter.DoneMore, 0, 0);
				return;
			case "EXEC": case "EXECUTE":
				TextProc(t.Skip(1).ToList(), prms, w);
				return;
			case "BACKUP": case "RESTORE":
				BackupRestore(t, w);
				w.Done(doneToken, TdsWriter.DoneMore, 0, 0);
				return;
			case "CREATE" when k1 == "DATABASE":
				Databases.Create(t[2].Name);
				w.Done(doneToken, TdsWriter.DoneMore, 0, 0);
				return;
			case "DROP" when k1 == "DATABASE":
				lock (Gate)
				{
					if (Open.Any(s => string.Equals(s.Db, t[2].Name, StringComparison.OrdinalIgnoreCase)))
						throw new TsqlError(3702, $"Cannot drop database \"{t[2].Name}\" because it is currently in use.");
					Databases.Drop(t[2].Name);
				}
				w.Done(doneToken, TdsWriter.DoneMore, 0, 0);
				return;
			case "PRINT":
				// Only the first token after PRINT is sent and no expression is evaluated, whereas
				// SQL Server prints the value of the whole expression.
				w.Message(false, 0, 0, t.Count > 1 ? t[1].Name : "", ServerName);
				w.Done(doneToken, TdsWriter.DoneMore, 0, 0);
				return;
		}
		if (t[0].K == TK.Word && k0.StartsWith("SP_") && (t.Count == 1 || t[1].K != TK.Dot)) { TextProc(t, prms, w); return; }
		Query(stmt, prms, w, doneToken);
	}

	void EnsureConnection()
	{
		if (pg != null && pg.FullState.HasFlag(ConnectionState.Broken)) { pg.Dispose(); pg = null; tx = null; tranCount = 0; }
		if (pg == null) pg = Databases.Open(Db.ToLowerInvariant());
	}

	/// <summary>An ordinary statement: translated and run on PostgreSQL; rows and counts go back as TDS tokens.</summary>
	void Query(List<Tok> stmt, List<Param> prms, TdsWriter w, int doneToken)
	{
		EnsureConnection();
		var ctx = new Translator.Context { Spid = spid, TranCount = tranCount, Version = Version, Database = Db };
		var caseMap = new Dictionary<string, string>();
		string sql = Translator.Translate(stmt, ctx, caseMap);
		if (S.Verbose) Program.Log($"spid {spid} [{Db}] {sql}");
		var cols = new List<Column>();
		var rows = new List<object[]>();
		int affected;
		try { affected = Execute(sql, prms, false, caseMap, cols, rows); }
		catch (PostgresException e) when (e.SqlState is "42P18" or "42P08" && prms != null)
		{
			// a string parameter PostgreSQL cannot place (e.g. "@p IS NULL"): send strings as text instead
			cols.Clear(); rows.Clear();
			affected = Execute(sql, prms, true, caseMap, cols, rows);
		}
		if (cols.Count > 0)
		{
			for (int i = 0; i < cols.Count; i++)
				if (cols[i].Kind == ColKind.Decimal && cols[i].Scale < 0)
					cols[i].Scale = rows.Select(r => r[i] is decimal d ? TdsWriter.ScaleOf(d) : 0).DefaultIfEmpty(0).Max();
			w.ColMetadata(cols);
			foreach (var row in rows) w.Row(cols, row);
			w.Done(doneToken, TdsWriter.DoneMore | TdsWriter.DoneCount, TdsWriter.CmdSelect, rows.Count);
		}
		else
		{
			int code = Translator.Sig(stmt)[0].Upper switch
			{ "INSERT" => TdsWriter.CmdInsert, "UPDATE" => TdsWriter.CmdUpdate, "DELETE" => TdsWriter.CmdDelete, _ => 0 };
			w.Done(doneToken, TdsWriter.DoneMore | (affected >= 0 && code != 0 ? TdsWriter.DoneCount : 0), code, Math.Max(affected, 0));
		}
	}

	int Execute(string sql, List<Param> prms, bool stringsAsText, Dictionary<string, string> caseMap, List<Column> cols, List<object[]> rows)
	{
		using var cmd = new NpgsqlCommand(sql, pg, tx) { CommandTimeout = 0 };
		if (prms != null) foreach (var p in prms) cmd.Parameters.Add(ToNpgsql(p, stringsAsText));
		if (tx != null) tx.Save("tsql_statement");
		lock (attnGate)
		{
			if (attention) throw new TsqlError(3617, "The request was cancelled.");
			running = cmd;
		}
		try
		{
			int affected;
			using (var rdr = cmd.ExecuteReader())
			{
				for (int i = 0; i < rdr.FieldCount; i++) cols.Add(MapColumn(rdr, i, caseMap));
				while (rdr.Read())
				{
					var v = new object[rdr.FieldCount];
					rdr.GetValues(v);
					rows.Add(v);
				}
				affected = rdr.RecordsAffected;
			}
			lock (attnGate) running = null;
			if (tx != null) tx.Release("tsql_statement");
			return affected;
		}
		catch
		{
			lock (attnGate) running = null;
			if (tx != null && !pg.FullState.HasFlag(ConnectionState.Broken)) tx.Rollback("tsql_statement");
			throw;
		}
	}

	static Column MapColumn(NpgsqlDataReader rdr, int i, Dictionary<string, string> caseMap)
	{
		string name = rdr.GetName(i);
		name = name == "?column?" ? "" : caseMap.GetValueOrDefault(name, name);
		var c = new Column { Name = name };
		Type ft = rdr.GetFieldType(i);
		string dn = rdr.GetDataTypeName(i);
		var m = Regex.Match(dn, @"\((\d+)(?:,\s*(\d+))?\)");
		if (ft == typeof(int)) c.Kind = ColKind.Int;
		else if (ft == typeof(short)) c.Kind = ColKind.SmallInt;
		else if (ft == typeof(long)) c.Kind = ColKind.BigInt;
		else if (ft == typeof(byte)) c.Kind = ColKind.TinyInt;
		else if (ft == typeof(bool)) c.Kind = ColKind.Bit;
		else if (ft == typeof(double)) c.Kind = ColKind.Float;
		else if (ft == typeof(float)) c.Kind = ColKind.Real;
		else if (ft == typeof(DateTime) || ft == typeof(DateTimeOffset) || ft == typeof(DateOnly)) c.Kind = ColKind.DateTime;
		else if (ft == typeof(byte[])) c.Kind = ColKind.VarBinaryMax;
		else if (ft == typeof(decimal))
		{
			c.Kind = ColKind.Decimal;
			if (m.Success) { c.Precision = Math.Min(38, int.Parse(m.Groups[1].Value)); c.Scale = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0; }
			else c.Scale = -1; // decided from the values
		}
		else if (m.Success && dn.StartsWith("character") && int.Parse(m.Groups[1].Value) <= 4000)
		{
			c.Kind = ColKind.NVarChar; c.Length = int.Parse(m.Groups[1].Value);
		}
		else c.Kind = ColKind.NVarCharMax;
		return c;
	}

	static NpgsqlParameter ToNpgsql(Param p, bool stringsAsText)
	{
		var np = new NpgsqlParameter { ParameterName = p.Name.TrimStart('@').ToLowerInvariant() };
		object v = p.Value ?? DBNull.Value;
		bool isNull = v is DBNull;
		switch (p.Type)
		{
			case "int": np.NpgsqlDbType = NpgsqlDbType.Integer; break;
			case "bigint": np.NpgsqlDbType = NpgsqlDbType.Bigint; break;
			case "smallint": np.NpgsqlDbType = NpgsqlDbType.Smallint; break;
			case "tinyint": np.NpgsqlDbType = NpgsqlDbType.Smallint; if (!isNull) v = Convert.ToInt16(v); break;
			case "decimal": np.NpgsqlDbType = NpgsqlDbType.Numeric; break;
			case "float": np.NpgsqlDbType = NpgsqlDbType.Double; break;
			case "real": np.NpgsqlDbType = NpgsqlDbType.Real; break;
			case "datetime": case "date":
				np.NpgsqlDbType = NpgsqlDbType.Timestamp;
				if (!isNull) v = DateTime.SpecifyKind((DateTime)v, DateTimeKind.Unspecified);
				break;
			case "time": np.NpgsqlDbType = NpgsqlDbType.Time; break;
			case "varbinary": np.NpgsqlDbType = NpgsqlDbType.Bytea; break;
			case "uniqueidentifier": np.NpgsqlDbType = NpgsqlDbType.Uuid; break;
			default:
				// strings and bits: sent untyped, so PostgreSQL reads them like a literal in that place
				np.NpgsqlDbType = stringsAsText ? NpgsqlDbType.Citext : NpgsqlDbType.Unknown;
				if (v is bool b) v = b ? "1" : "0";
				else if (!isNull) v = Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
				break;
		}
		np.Value = v;
		return np;
	}

	void Reseed(string table)
	{
		EnsureConnection();
		using var cmd = new NpgsqlCommand("SELECT tsql_reseed(@t)", pg, tx);
		cmd.Parameters.AddWithValue("t", table);
		cmd.ExecuteNonQuery();
	}

	// ---- transactions ----

	static IsolationLevel Isolation(int tdsLevel) => tdsLevel switch
	{
		1 => IsolationLevel.ReadUncommitted, 3 => IsolationLevel.RepeatableRead, 4 => IsolationLevel.Serializable,
		5 => IsolationLevel.Snapshot, _ => IsolationLevel.ReadCommitted
	};

	void Begin(IsolationLevel level)
	{
		EnsureConnection();
		if (tx == null)
		{
			// PostgreSQL runs READ UNCOMMITTED as READ COMMITTED, so dirty reads never happen here
			// as they can in SQL Server.
			tx = pg.BeginTransaction(level == IsolationLevel.Snapshot ? IsolationLevel.RepeatableRead : level);
			tranDesc = Interlocked.Increment(ref nextTran);
		}
		tranCount++;
	}

	void Commit()
	{
		if (tx == null) throw new TsqlError(3902, "The COMMIT TRANSACTION request has no corresponding BEGIN TRANSACTION.");
		if (--tranCount > 0) return;
		try { tx.Commit(); } finally { tx.Dispose(); tx = null; }
	}

	void Rollback(string savepoint)
	{
		if (tx == null) throw new TsqlError(3903, "The ROLLBACK TRANSACTION request has no corresponding BEGIN TRANSACTION.");
		// Any name is taken as a savepoint, whereas SQL Server rolls back the whole transaction
		// when the name is that of the outermost BEGIN TRANSACTION.
		if (!string.IsNullOrEmpty(savepoint)) { tx.Rollback(Translator.Ident(savepoint)); return; }
		tranCount = 0;
		try { tx.Rollback(); } finally { tx.Dispose(); tx = null; }
	}

	void Save(string name)
	{
		if (tx == null) throw new TsqlError(628, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
		tx.Save(Translator.Ident(name));
	}

	/// <summary>Transaction manager requests sent by SqlTransaction (begin, commit, rollback, save).</summary>
	void TransactionRequest(byte[] data, TdsWriter w)
	{
		var r = new TdsReader(data);
		r.AllHeaders();
		int type = r.UShort();
		try
		{
			switch (type)
			{
				case 5: { int iso = r.Byte(); r.BVarChar(); BeginWithEnv(iso, w); break; }
				case 7: case 8:
				{
					string name = r.BVarChar();
					int flags = r.Remaining > 0 ? r.Byte() : 0;
					byte[] old = BitConverter.GetBytes(tranDesc);
					if (type == 7) { Commit(); if (tx == null) w.EnvChangeBytes(9, null, old); }
					else if (!string.IsNullOrEmpty(name)) Rollback(name);
					else { Rollback(null); w.EnvChangeBytes(10, null, old); }
					if ((flags & 1) != 0) { int iso = r.Byte(); r.BVarChar(); BeginWithEnv(iso, w); }
					break;
				}
				case 9: Save(r.BVarChar()); break;
				default: throw new TsqlError(50000, $"Transaction request {type} is not supported.");
			}
			w.Done(TdsWriter.TokDone, 0, 0, 0);
		}
		catch (Exception e)
		{
			Error(e, w);
			w.Done(TdsWriter.TokDone, TdsWriter.DoneError, 0, 0);
		}
	}

	void BeginWithEnv(int iso, TdsWriter w)
	{
		Begin(Isolation(iso));
		w.EnvChangeBytes(8, BitConverter.GetBytes(tranDesc), null);
	}

	// ---- RPC and procedures ----

	static readonly Dictionary<int, string> ProcIds = new()
	{ [1] = "sp_cursor", [10] = "sp_executesql", [11] = "sp_prepare", [12] = "sp_execute", [13] = "sp_prepexec", [15] = "sp_unprepare" };

	void Rpc(byte[] data, TdsWriter w)
	{
		var r = new TdsReader(data);
		r.AllHeaders();
		while (r.Remaining > 0)
		{
			int nameLen = r.UShort();
			string name = nameLen == 0xFFFF ? ProcIds.GetValueOrDefault(r.UShort(), "sp_unknown") : r.Unicode(nameLen);
			r.UShort(); // option flags
			var prms = new List<Param>();
			while (r.Remaining > 0 && r.Peek() != 0xFF && r.Peek() != 0x80)
			{
				string pname = r.BVarChar();
				r.Byte(); // status (output parameters are not returned)
				object v = r.TypedValue(out string type);
				prms.Add(new Param(pname, type, v));
			}
			if (r.Remaining > 0) r.Byte();
			int errors = ErrorCount;
			try
			{
				string proc = ProcName(name);
				if (proc == "sp_executesql")
				{
					if (prms.Count == 0 || prms[0].Value is not string sql) throw new TsqlError(214, "Procedure expects parameter '@statement' of type 'ntext/nchar/nvarchar'.");
					RunText(sql, prms.Skip(2).ToList(), w, TdsWriter.TokDoneInProc);
				}
				else Proc(proc, prms, w);
			}
			catch (Exception e) { Error(e, w); }
			w.ReturnStatus(ErrorCount > errors ? -6 : 0);
			w.Done(TdsWriter.TokDoneProc, TdsWriter.DoneMore | (ErrorCount > errors ? TdsWriter.DoneError : 0), 0, 0);
		}
		w.EndLastDone();
	}

	static string ProcName(string name)
	{
		var parts = Translator.Sig(Translator.Tokenize(name)).Where(x => x.K != TK.Dot).ToList();
		return parts.Count == 0 ? name.ToLowerInvariant() : parts[^1].Name.ToLowerInvariant();
	}

	/// <summary>EXEC name args / bare sp_name args in a batch.</summary>
	void TextProc(List<Tok> t, List<Param> prms, TdsWriter w)
	{
		int i = 0;
		string name = "";
		while (i < t.Count && (t[i].K is TK.Word or TK.Bracket or TK.DQuote or TK.Dot)) name += t[i++].T;
		var args = new List<Param>();
		while (i < t.Count)
		{
			if (t[i].K == TK.Comma) { i++; continue; }
			string pname = "";
			if (t[i].K == TK.Param && i + 1 < t.Count && t[i + 1].T == "=") { pname = t[i].T; i += 2; }
			var x = t[i++];
			object v = x.K switch
			{
				TK.String => x.Name,
				TK.Number => decimal.Parse(x.T, System.Globalization.CultureInfo.InvariantCulture),
				TK.Param => prms?.FirstOrDefault(p => string.Equals(p.Name, x.T, StringComparison.OrdinalIgnoreCase))?.Value,
				_ => x.Is("NULL") ? DBNull.Value : x.Name
			};
			args.Add(new Param(pname, v is decimal ? "decimal" : "nvarchar", v));
		}
		string proc = ProcName(name);
		if (proc == "sp_executesql" && args.Count > 0)
			RunText((string)args[0].Value, args.Skip(2).ToList(), w, TdsWriter.TokDoneInProc);
		else Proc(proc, args, w);
		w.ReturnStatus(0);
		w.Done(TdsWriter.TokDoneProc, TdsWriter.DoneMore, 0, 0);
	}

	/// <summary>The system procedures the program calls.</summary>
	void Proc(string proc, List<Param> args, TdsWriter w)
	{
		switch (proc)
		{
			case "sp_who":
			{
				var cols = new List<Column>
				{
					new() { Name = "spid", Kind = ColKind.SmallInt }, new() { Name = "ecid", Kind = ColKind.SmallInt },
					new() { Name = "status", Kind = ColKind.NVarChar, Length = 30 }, new() { Name = "loginame", Kind = ColKind.NVarChar, Length = 128 },
					new() { Name = "hostname", Kind = ColKind.NVarChar, Length = 128 }, new() { Name = "blk", Kind = ColKind.NVarChar, Length = 5 },
					new() { Name = "dbname", Kind = ColKind.NVarChar, Length = 128 }, new() { Name = "cmd", Kind = ColKind.NVarChar, Length = 16 },
					new() { Name = "request_id", Kind = ColKind.Int }
				};
				List<object[]> rows;
				// Arguments are ignored, so sp_who with a login or spid filter still lists every
				// open session; blk and ecid are always 0, unlike SQL Server.
				lock (Gate)
					rows = Open.OrderBy(s => s.spid).Select(s => new object[]
					{
						s.spid, 0, s == this ? "runnable" : "sleeping", s.login, s.host, "0", s.Db,
						s == this ? "SELECT" : "AWAITING COMMAND", 0
					}).ToList();
				w.ColMetadata(cols);
				foreach (var row in rows) w.Row(cols, row);
				w.Done(TdsWriter.TokDoneInProc, TdsWriter.DoneMore | TdsWriter.DoneCount, TdsWriter.CmdSelect, rows.Count);
				break;
			}
			// Whatever the action argument, nothing changes and no result set is sent, while SQL
			// Server's Report action returns the list of orphaned users.
			case "sp_change_users_login":
				break; // logins and database users are one and the same here
			default:
				throw new TsqlError(2812, $"Could not find stored procedure '{proc}'.");
		}
	}

	// ---- BACKUP / RESTORE ----

	void BackupRestore(List<Tok> t, TdsWriter w)
	{
		bool backup = t[0].Is("BACKUP");
		if (t.Count < 3 || !t[1].Is("DATABASE")) throw new TsqlError(102, $"Only {t[0].Upper} DATABASE is supported.");
		string db = t[2].Name;
		int disk = t.FindIndex(x => x.Is("DISK"));
		if (disk < 0 || disk + 2 >= t.Count || t[disk + 2].K != TK.String) throw new TsqlError(102, "Expected DISK = 'file'.");
		string file = t[disk + 2].Name;
		if (backup)
		{
			Databases.Backup(db, file);
			Program.Log($"spid {spid} backup of {db} to {Databases.LocalPath(file)}");
			w.Message(false, 3014, 0, $"BACKUP DATABASE successfully processed database '{db}'.", ServerName);
			return;
		}
		lock (Gate)
		{
			if (string.Equals(Db, db, StringComparison.OrdinalIgnoreCase))
				throw new TsqlError(3102, $"RESTORE cannot process database '{db}' because it is in use by this session. It is recommended that the master database be used when performing this operation.", "RESTORE DATABASE is terminating abnormally.");
			if (Open.Any(s => s != this && string.Equals(s.Db, db, StringComparison.OrdinalIgnoreCase)))
				throw new TsqlError(3101, "Exclusive access could not be obtained because the database is in use.", "RESTORE DATABASE is terminating abnormally.");
			Databases.Restore(db, file);
		}
		Program.Log($"spid {spid} restore of {db} from {Databases.LocalPath(file)}");
		w.Message(false, 3014, 0, $"RESTORE DATABASE successfully processed database '{db}'.", ServerName);
	}
}
