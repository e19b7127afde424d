// Stand-in for SQL Server, used by this project's runs and tests (not part of the product).
// This file: the PostgreSQL side: one PostgreSQL database per SQL Server database, their set-up,
// the schema script, and BACKUP/RESTORE through pg_dump/pg_restore.
using System.Diagnostics;
using System.Text.RegularExpressions;
using Npgsql;

namespace SqlServerStandIn;

/// <summary>An error reported to the client with a SQL Server message number.</summary>
sealed class TsqlError : Exception
{
	public readonly int Number, Class;
	public readonly string Then; // a second message, e.g. "... is terminating abnormally."
	public TsqlError(int number, string message, string then = null, int cls = 16) : base(message) { Number = number; Then = then; Class = cls; }
}

static class Databases
{
	static readonly HashSet<string> prepared = new();

	/// <summary>Objects every database gets: case-insensitive text, '+' on strings, SCOPE_IDENTITY, LIKE on numbers,
	/// numbers and dates stored into text columns.</summary>
	const string SetupSql = @"
CREATE EXTENSION IF NOT EXISTS citext;
CREATE OR REPLACE FUNCTION tsql_concat(text, text) RETURNS text LANGUAGE sql IMMUTABLE AS 'SELECT $1 || $2';
CREATE OR REPLACE FUNCTION scope_identity() RETURNS numeric LANGUAGE plpgsql VOLATILE AS
  $f$ BEGIN RETURN lastval(); EXCEPTION WHEN others THEN RETURN NULL; END $f$;
CREATE OR REPLACE FUNCTION tsql_getdate() RETURNS timestamp(3) LANGUAGE sql STABLE AS
  $f$ SELECT date_trunc('second', localtimestamp)
     + round(round((extract(microseconds FROM localtimestamp)::numeric % 1000000) / 1000 * 0.3) / 0.3) * interval '1 millisecond' $f$;
CREATE OR REPLACE FUNCTION len(text) RETURNS integer LANGUAGE sql IMMUTABLE AS 'SELECT length(rtrim($1))';
CREATE OR REPLACE FUNCTION tsql_like(numeric, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1::text ILIKE $2';
CREATE OR REPLACE FUNCTION tsql_notlike(numeric, text) RETURNS boolean LANGUAGE sql IMMUTABLE AS 'SELECT $1::text NOT ILIKE $2';
DO $d$ BEGIN
  CREATE OPERATOR + (LEFTARG = text, RIGHTARG = text, FUNCTION = tsql_concat);
EXCEPTION WHEN duplicate_function THEN NULL; END $d$;
DO $d$ BEGIN
  CREATE OPERATOR ~~* (LEFTARG = numeric, RIGHTARG = text, FUNCTION = tsql_like, NEGATOR = !~~*);
  CREATE OPERATOR !~~* (LEFTARG = numeric, RIGHTARG = text, FUNCTION = tsql_notlike, NEGATOR = ~~*);
EXCEPTION WHEN duplicate_function THEN NULL; END $d$;
DO $d$ DECLARE t text; BEGIN
  FOREACH t IN ARRAY ARRAY['smallint', 'integer', 'bigint', 'numeric', 'double precision', 'timestamp'] LOOP
    IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = t::regtype AND casttarget = 'citext'::regtype) THEN
      EXECUTE format('CREATE CAST (%s AS citext) WITH INOUT AS ASSIGNMENT', t);
    END IF;
  END LOOP;
END $d$;
CREATE OR REPLACE FUNCTION tsql_reseed(tbl text) RETURNS integer LANGUAGE plpgsql AS $f$
DECLARE r record; m bigint; k integer := 0;
BEGIN
  FOR r IN SELECT c.relname, a.attname FROM pg_attribute a JOIN pg_class c ON c.oid = a.attrelid
           JOIN pg_namespace n ON n.oid = c.relnamespace
           WHERE a.attidentity <> '' AND n.nspname = 'public' AND (tbl IS NULL OR c.relname = lower(tbl)) LOOP
    EXECUTE format('SELECT max(%I) FROM %I', r.attname, r.relname) INTO m;
    IF m IS NOT NULL THEN
      PERFORM setval(pg_get_serial_sequence(quote_ident(r.relname), r.attname), m + 1, false);
      k := k + 1;
    END IF;
  END LOOP;
  RETURN k;
END $f$;";

	static NpgsqlConnectionStringBuilder Builder(string db)
	{
		var b = new NpgsqlConnectionStringBuilder(Program.Settings.Postgres) { Database = db, Pooling = false, IncludeErrorDetail = true };
		b.Options = "-c DateStyle=ISO,MDY -c TimeZone=" + TimeZoneInfo.Local.Id;
		return b;
	}

	/// <summary>Opens a connection to a database and makes sure it has the stand-in's helper objects.</summary>
	public static NpgsqlConnection Open(string db)
	{
		var c = new NpgsqlConnection(Builder(db).ConnectionString);
		c.Open();
		lock (prepared)
		{
			if (!prepared.Contains(db))
			{
				using (var cmd = new NpgsqlCommand(SetupSql, c)) cmd.ExecuteNonQuery();
				c.ReloadTypes(); // the database may be new or restored: its types (citext) have new ids
				prepared.Add(db);
			}
		}
		return c;
	}

	static NpgsqlConnection Admin()
	{
		var c = new NpgsqlConnection(Builder("postgres").ConnectionString);
		c.Open();
		return c;
	}

	public static bool Exists(string db)
	{
		using var c = Admin();
		using var cmd = new NpgsqlCommand("SELECT count(*) FROM pg_database WHERE datname = @n", c);
		cmd.Parameters.AddWithValue("n", db.ToLowerInvariant());
		return Convert.ToInt32(cmd.ExecuteScalar()) > 0;
	}

	static void AdminExec(string sql)
	{
		using var c = Admin();
		using var cmd = new NpgsqlCommand(sql, c);
		cmd.ExecuteNonQuery();
	}

	public static void Create(string db)
	{
		if (Exists(db)) throw new TsqlError(1801, $"Database '{db}' already exists. Choose a different database name.");
		AdminExec("CREATE DATABASE " + Translator.Ident(db));
		lock (prepared) prepared.Remove(db.ToLowerInvariant());
		Open(db.ToLowerInvariant()).Dispose();
	}

	public static void Drop(string db)
	{
		AdminExec("DROP DATABASE IF EXISTS " + Translator.Ident(db) + " WITH (FORCE)");
		lock (prepared) prepared.Remove(db.ToLowerInvariant());
	}

	/// <summary>A file name from the client (maybe a Windows path) as a local path.</summary>
	public static string LocalPath(string file)
	{
		string p = file.Replace('\\', '/');
		if (Regex.IsMatch(p, "^[A-Za-z]:")) p = p[2..];
		if (!p.StartsWith('/')) p = Path.Combine(Program.Settings.BackupDirFull, p);
		return Path.GetFullPath(p);
	}

	static (int Code, string Err) Tool(string tool, params string[] args)
	{
		var b = Builder("postgres");
		var psi = new ProcessStartInfo(Path.Combine(Program.Settings.PgBin, tool)) { RedirectStandardError = true, RedirectStandardOutput = true };
		if (!string.IsNullOrEmpty(b.Host)) { psi.ArgumentList.Add("-h"); psi.ArgumentList.Add(b.Host); }
		psi.ArgumentList.Add("-p"); psi.ArgumentList.Add(b.Port.ToString());
		if (!string.IsNullOrEmpty(b.Username)) { psi.ArgumentList.Add("-U"); psi.ArgumentList.Add(b.Username); }
		if (!string.IsNullOrEmpty(b.Password)) psi.Environment["PGPASSWORD"] = b.Password;
		foreach (var a in args) psi.ArgumentList.Add(a);
		using var p = Process.Start(psi);
		var err = p.StandardError.ReadToEndAsync();
		p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		return (p.ExitCode, err.Result.Trim());
	}

	public static void Backup(string db, string file)
	{
		string path = LocalPath(file);
		if (!Exists(db))
			throw new TsqlError(911, $"Database '{db}' does not exist. Make sure that the name is entered correctly.", "BACKUP DATABASE is terminating abnormally.");
		// pg_dump writes a PostgreSQL custom-format archive and replaces any file already at the
		// path. SQL Server's BACKUP without INIT instead appends a backup set to the existing
		// media in its own format. Only Restore here can read these files.
		var (code, err) = Tool("pg_dump", "-Fc", "-f", path, "-d", db.ToLowerInvariant());
		if (code != 0)
			throw new TsqlError(3201, $"Cannot open backup device '{file}'. Operating system error: {err}", "BACKUP DATABASE is terminating abnormally.");
	}

	/// <summary>Restores into a fresh database, then puts it in place of the old one.</summary>
	public static void Restore(string db, string file)
	{
		string path = LocalPath(file), name = db.ToLowerInvariant(), tmp = name + "_restoring";
		if (!File.Exists(path))
			throw new TsqlError(3201, $"Cannot open backup device '{file}'. Operating system error 2(The system cannot find the file specified.).", "RESTORE DATABASE is terminating abnormally.");
		Drop(tmp);
		AdminExec("CREATE DATABASE " + Translator.Ident(tmp));
		var (code, err) = Tool("pg_restore", "--no-owner", "--exit-on-error", "-d", tmp, path);
		if (code != 0)
		{
			Drop(tmp);
			throw new TsqlError(3241, $"The media family on device '{file}' is incorrectly formed. {err}", "RESTORE DATABASE is terminating abnormally.");
		}
		// Drop uses WITH (FORCE), which ends other sessions still connected to the old database so
		// the restored copy can take its name. SQL Server's RESTORE instead fails with error 3101
		// while the database is in use.
		Drop(name);
		AdminExec("ALTER DATABASE " + Translator.Ident(tmp) + " RENAME TO " + Translator.Ident(name));
	}

	/// <summary>Creates the schema database from its T-SQL script (GO-separated batches) when it is missing.</summary>
	public static void EnsureSchemaDatabase(string db, string script)
	{
		if (string.IsNullOrEmpty(db) || Exists(db)) return;
		if (!File.Exists(script)) { Program.Log($"schema script {script} not found: database {db} not created"); return; }
		Program.Log($"creating database {db} from {script}");
		Create(db);
		var s = new Session(null);
		int errors = 0;
		try
		{
			s.UseDatabase(db, null);
			var batches = Regex.Split(File.ReadAllText(script), @"^\s*GO\s*(?:--.*)?$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
			foreach (var batch in batches)
			{
				if (string.IsNullOrWhiteSpace(batch)) continue;
				s.RunText(batch, null, new TdsWriter(), TdsWriter.TokDone);
			}
			s.RunText("SELECT tsql_reseed(NULL)", null, new TdsWriter(), TdsWriter.TokDone);
			errors = s.ErrorCount;
		}
		finally { s.Close(); }
		if (errors > 0)
		{
			Drop(db);
			throw new Exception($"schema script {script} failed with {errors} error(s); last: {s.LastError}");
		}
	}
}
