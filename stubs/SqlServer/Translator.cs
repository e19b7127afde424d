// Stand-in for SQL Server, used by this project's runs and tests (not part of the product).
// This file: a small T-SQL to PostgreSQL rewriter working on tokens (not a full parser).
using System.Text;

namespace SqlServerStandIn;

enum TK { Space, Word, Bracket, DQuote, String, Number, Param, Global, Op, Semi, LParen, RParen, Comma, Dot }

readonly record struct Tok(TK K, string T)
{
	public bool Is(string word) => K == TK.Word && string.Equals(T, word, StringComparison.OrdinalIgnoreCase);
	public string Upper => T.ToUpperInvariant();
	/// <summary>Name of a word, [bracketed] or "quoted" identifier, without quoting.</summary>
	public string Name => K switch
	{
		TK.Bracket => T[1..^1].Replace("]]", "]"),
		TK.DQuote => T[1..^1].Replace("\"\"", "\""),
		TK.String => Translator.StringValue(T),
		_ => T
	};
}

static class Translator
{
	public static List<Tok> Tokenize(string sql)
	{
		var list = new List<Tok>();
		int i = 0, n = sql.Length;
		while (i < n)
		{
			char c = sql[i];
			int start = i;
			if (char.IsWhiteSpace(c)) { while (i < n && char.IsWhiteSpace(sql[i])) i++; list.Add(new(TK.Space, " ")); continue; }
			if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; list.Add(new(TK.Space, " ")); continue; }
			if (c == '/' && i + 1 < n && sql[i + 1] == '*')
			{
				int end = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
				i = end < 0 ? n : end + 2; list.Add(new(TK.Space, " ")); continue;
			}
			if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\''))
			{
				if (c != '\'') i++;
				i = Quoted(sql, i, '\'');
				list.Add(new(TK.String, sql[start..i])); continue;
			}
			if (c == '[') { i = Quoted(sql, i, ']'); list.Add(new(TK.Bracket, sql[start..i])); continue; }
			if (c == '"') { i = Quoted(sql, i, '"'); list.Add(new(TK.DQuote, sql[start..i])); continue; }
			if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
			{
				while (i < n && (char.IsLetterOrDigit(sql[i]) || sql[i] == '.')) i++;
				list.Add(new(TK.Number, sql[start..i])); continue;
			}
			if (c == '@')
			{
				bool global = i + 1 < n && sql[i + 1] == '@';
				i += global ? 2 : 1;
				while (i < n && IsWordChar(sql[i])) i++;
				list.Add(new(global ? TK.Global : TK.Param, sql[start..i])); continue;
			}
			if (IsWordChar(c)) { while (i < n && IsWordChar(sql[i])) i++; list.Add(new(TK.Word, sql[start..i])); continue; }
			i++;
			switch (c)
			{
				case ';': list.Add(new(TK.Semi, ";")); break;
				case '(': list.Add(new(TK.LParen, "(")); break;
				case ')': list.Add(new(TK.RParen, ")")); break;
				case ',': list.Add(new(TK.Comma, ",")); break;
				case '.': list.Add(new(TK.Dot, ".")); break;
				default:
					while (i < n && "<>=!".IndexOf(sql[i]) >= 0 && "<>=!".IndexOf(c) >= 0) i++;
					list.Add(new(TK.Op, sql[start..i])); break;
			}
		}
		return list;
	}

	static bool IsWordChar(char c) => char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';

	static int Quoted(string s, int i, char close)
	{
		i++;
		while (i < s.Length)
		{
			if (s[i] == close) { if (i + 1 < s.Length && s[i + 1] == close) { i += 2; continue; } return i + 1; }
			i++;
		}
		return i;
	}

	public static string StringValue(string literal)
	{
		int q = literal.IndexOf('\'');
		return literal[(q + 1)..^1].Replace("''", "'");
	}

	static readonly HashSet<string> StatementStarts = new(StringComparer.OrdinalIgnoreCase)
	{ "INSERT", "UPDATE", "DELETE", "USE", "BACKUP", "RESTORE", "EXEC", "EXECUTE", "CREATE", "DROP", "ALTER", "TRUNCATE",
	  "GRANT", "REVOKE", "PRINT", "COMMIT", "ROLLBACK", "BEGIN", "SET", "SELECT", "DECLARE", "SAVE" };

	/// <summary>Splits a batch into statements at ';' and at words that begin a new statement.</summary>
	public static List<List<Tok>> Split(List<Tok> toks)
	{
		var result = new List<List<Tok>>();
		var cur = new List<Tok>();
		int depth = 0;
		Tok first = default, prev = default;
		bool seenValues = false;
		void Flush() { if (cur.Any(t => t.K != TK.Space)) result.Add(cur); cur = new(); first = default; prev = default; seenValues = false; }
		foreach (var t in toks)
		{
			if (t.K == TK.LParen) depth++;
			if (t.K == TK.RParen) depth--;
			if (t.K == TK.Semi && depth <= 0) { Flush(); continue; }
			if (t.K == TK.Space) { cur.Add(t); continue; }
			if (depth == 0 && first.K == TK.Word && t.K == TK.Word && StatementStarts.Contains(t.T) && StartsNew(first, prev, t, seenValues))
				Flush();
			if (t.Is("VALUES")) seenValues = true;
			if (first.T == null) first = t;
			cur.Add(t);
			prev = t;
		}
		Flush();
		return result;
	}

	static bool StartsNew(Tok first, Tok prev, Tok t, bool seenValues)
	{
		string f = first.Upper, p = prev.K == TK.Word ? prev.Upper : prev.T;
		if (f is "DECLARE" or "GRANT" or "REVOKE" or "WITH") return false;
		if (p is "ON" or "FOR" or "OF" or "," or "INSTEAD") return false;
		switch (t.Upper)
		{
			case "SELECT":
				if (p is "UNION" or "ALL" or "EXCEPT" or "INTERSECT" or "AS" or "(") return false;
				return f != "INSERT" || seenValues;
			case "SET": return !(f is "UPDATE" or "ALTER" || p is "DELETE" or "UPDATE");
			default: return true;
		}
	}

	/// <summary>Significant (non-space) tokens of a statement.</summary>
	public static List<Tok> Sig(List<Tok> stmt) => stmt.Where(t => t.K != TK.Space).ToList();

	public static string Text(IEnumerable<Tok> toks) => string.Concat(toks.Select(t => t.T));

	/// <summary>Lower-cased, quoted PostgreSQL identifier.</summary>
	public static string Ident(string name) => "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";

	/// <summary>Session values needed by the rewrite (@@ variables).</summary>
	public sealed class Context { public int Spid; public int TranCount; public string Version; public string Database; }

	/// <summary>Rewrites one statement; fills caseMap with lower-case name to spelling used in the statement.</summary>
	public static string Translate(List<Tok> stmt, Context ctx, Dictionary<string, string> caseMap)
	{
		var t = Sig(stmt);
		for (int i = 0; i < t.Count; i++)
			if (t[i].K is TK.Word or TK.Bracket or TK.DQuote || (t[i].K == TK.String && i > 0 && t[i - 1].Is("AS")))
				caseMap.TryAdd(t[i].Name.ToLowerInvariant(), t[i].Name);
		if (t.Count >= 2 && t[0].Is("CREATE") && t[1].Is("TABLE")) return CreateTable(t, ctx);
		if (t.Count >= 3 && t[0].Is("ALTER") && t[1].Is("TABLE"))
		{
			int add = t.FindIndex(x => x.Is("ADD"));
			if (add > 0 && add + 1 < t.Count && !IsConstraintStart(t[add + 1]))
				return Rewrite(t.GetRange(0, add + 1), ctx) + " " + ColumnDef(t.GetRange(add + 1, t.Count - add - 1), ctx);
		}
		if (t.Count >= 2 && t[0].Is("DELETE") && !t[1].Is("FROM")) t.Insert(1, new(TK.Word, "FROM"));
		if (t.Count >= 2 && t[0].Is("INSERT") && !t[1].Is("INTO")) t.Insert(1, new(TK.Word, "INTO"));
		return Rewrite(t, ctx);
	}

	static bool IsConstraintStart(Tok x) => x.Is("CONSTRAINT") || x.Is("PRIMARY") || x.Is("UNIQUE") || x.Is("FOREIGN") || x.Is("CHECK") || x.Is("INDEX");

	static int Match(List<Tok> t, int open)
	{
		int depth = 0;
		for (int i = open; i < t.Count; i++)
		{
			if (t[i].K == TK.LParen) depth++;
			else if (t[i].K == TK.RParen && --depth == 0) return i;
		}
		return t.Count - 1;
	}

	static readonly HashSet<string> Dropped = new(StringComparer.OrdinalIgnoreCase) { "CLUSTERED", "NONCLUSTERED", "ROWGUIDCOL" };

	/// <summary>General rewrite of names, literals, functions, LIKE, TOP and casts.</summary>
	static string Rewrite(List<Tok> t, Context ctx)
	{
		var sb = new StringBuilder();
		var after = new Dictionary<int, string>();
		var funcStack = new Stack<string>();
		string limit = null;
		for (int i = 0; i < t.Count; i++)
		{
			var x = t[i];
			Tok prev = i > 0 ? t[i - 1] : default, next = i + 1 < t.Count ? t[i + 1] : default;
			string outText = x.T;
			switch (x.K)
			{
				case TK.String:
					outText = prev.Is("AS") ? Ident(x.Name) : "'" + OnDateTimeGrid(x.Name).Replace("'", "''") + "'";
					break;
				case TK.Bracket:
				case TK.DQuote:
					if (x.Name.Equals("dbo", StringComparison.OrdinalIgnoreCase) && next.K == TK.Dot) { i++; continue; }
					if ((prev.Is("ON") || prev.Is("TEXTIMAGE_ON")) && x.Name.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)) { TrimEnd(sb, prev.T); continue; }
					outText = Ident(x.Name);
					break;
				case TK.Param: outText = x.T.ToLowerInvariant(); break;
				case TK.Number when x.T.StartsWith("0x", StringComparison.OrdinalIgnoreCase):
					outText = "'\\x" + x.T[2..] + "'::bytea";
					break;
				case TK.Global:
					// @@ROWCOUNT always becomes 0 here, while SQL Server gives the number of rows
					// affected by the previous statement.
					outText = x.Upper switch
					{
						"@@IDENTITY" => "scope_identity()",
						"@@VERSION" => "'" + ctx.Version.Replace("'", "''") + "'",
						"@@SPID" => ctx.Spid.ToString(),
						"@@TRANCOUNT" => ctx.TranCount.ToString(),
						"@@ROWCOUNT" => "0",
						_ => x.T
					};
					break;
				case TK.LParen:
					funcStack.Push(prev.K == TK.Word ? prev.Upper : "");
					break;
				case TK.RParen:
					if (funcStack.Count > 0) funcStack.Pop();
					break;
				case TK.Word:
				{
					string u = x.Upper;
					bool call = next.K == TK.LParen;
					if (u == "DBO" && next.K == TK.Dot) { i++; continue; }
					if (Dropped.Contains(u)) continue;
					if (u == "WITH" && call && i + 3 < t.Count && t[i + 2].Is("NOLOCK") && t[i + 3].K == TK.RParen) { i += 3; continue; }
					if (prev.Is("AS") && funcStack.Count > 0 && funcStack.Peek() is "CAST" or "TRY_CAST")
					{
						int end = call ? Match(t, i + 1) : i;
						outText = MapType(u, call ? Text(t.GetRange(i + 2, end - i - 2)) : null, cast: true);
						i = end;
						break;
					}
					// LIKE becomes PostgreSQL's ILIKE, which treats [ and ] as plain characters,
					// so SQL Server bracket sets such as [a-c] or [^x] match only literally.
					if (u == "LIKE") outText = "ILIKE";
					else if (call && u == "ISNULL") outText = "coalesce";
					else if (call && (u == "CHAR" || u == "NCHAR")) outText = "chr";
					else if (call && u == "DATALENGTH") outText = "octet_length";
					else if (call && u == "NEWID") outText = "gen_random_uuid";
					else if (call && (u == "GETDATE" || u == "SYSDATETIME") && i + 2 < t.Count && t[i + 2].K == TK.RParen) { outText = "tsql_getdate()"; i += 2; }
					else if (call && u == "DB_NAME" && i + 2 < t.Count && t[i + 2].K == TK.RParen) { outText = "'" + ctx.Database.Replace("'", "''") + "'"; i += 2; }
					else if (call && u == "COUNT") { outText = "cast(count"; int end = Match(t, i + 1); after[end] = after.GetValueOrDefault(end) + " as int)"; }
					else if (u == "TOP" && funcStack.Count == 0 && (prev.Is("SELECT") || prev.Is("DISTINCT") || prev.Is("ALL")))
					{
						int j = i + 1;
						if (j < t.Count && t[j].K == TK.LParen) { limit = Text(t.GetRange(j + 1, Match(t, j) - j - 1)); j = Match(t, j); }
						else if (j < t.Count) limit = t[j].T;
						// With TOP n PERCENT the limit is dropped and every row is returned; SQL
						// Server returns only that share of the rows.
						if (j + 1 < t.Count && t[j + 1].Is("PERCENT")) { limit = null; j++; }
						i = j;
						continue;
					}
					break;
				}
			}
			if (sb.Length > 0 && outText.Length > 0 && NeedsSpace(sb[^1], outText)) sb.Append(' ');
			sb.Append(outText);
			if (after.TryGetValue(i, out var tail)) sb.Append(tail);
		}
		if (limit != null) sb.Append(" LIMIT ").Append(limit);
		return sb.ToString();
	}

	/// <summary>
	/// SQL Server's datetime keeps time in 1/300 s steps (.000, .003, .007). A literal written as
	/// yyyy-MM-ddTHH:mm:ss.fff is moved onto that grid, as SQL Server would store it, so that a value
	/// read back from a datetime column matches the stored one again.
	/// </summary>
	public static string OnDateTimeGrid(string literal)
	{
		if (literal.Length != 23 || literal[10] != 'T' || !DateTime.TryParseExact(literal, "yyyy-MM-dd'T'HH:mm:ss.fff",
			System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var d)) return literal;
		// Every string literal of this exact shape is rounded, including ones meant for datetime2
		// or character columns, where SQL Server keeps the milliseconds as written.
		long ticks = (long)Math.Round(d.Millisecond * 0.3, MidpointRounding.AwayFromZero);
		d = d.AddMilliseconds(-d.Millisecond).AddMilliseconds(Math.Round(ticks / 0.3));
		return d.ToString("yyyy-MM-dd'T'HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture);
	}

	static void TrimEnd(StringBuilder sb, string word)
	{
		string s = sb.ToString().TrimEnd();
		if (s.EndsWith(word, StringComparison.OrdinalIgnoreCase)) { sb.Clear(); sb.Append(s[..^word.Length]); }
	}

	static bool NeedsSpace(char last, string next)
	{
		char f = next[0];
		if (f == ')' || f == ',' || f == '.' || last == '(' || last == '.') return false;
		if (f == '(') return !(char.IsLetterOrDigit(last) || last == '_' || last == '"');
		return true;
	}

	/// <summary>Maps a T-SQL type name (with its arguments) to a PostgreSQL type.</summary>
	public static string MapType(string type, string args, bool cast)
	{
		string a = args == null ? "" : "(" + args + ")";
		bool max = args != null && args.Trim().Equals("max", StringComparison.OrdinalIgnoreCase);
		switch (type.ToUpperInvariant())
		{
			case "INT": case "INTEGER": return "integer";
			// tinyint becomes smallint, so values below 0 or above 255 are stored instead of
			// raising the overflow error SQL Server gives.
			case "TINYINT": return "smallint";
			case "BIT": return "boolean";
			case "MONEY": return "numeric(19,4)";
			case "SMALLMONEY": return "numeric(10,4)";
			case "DECIMAL": case "NUMERIC": return "numeric" + (args == null ? "(18,0)" : a);
			// The argument is ignored: float(n) with n up to 24 is a 4-byte real in SQL Server but
			// double precision here.
			case "FLOAT": return "double precision";
			case "DATETIME": return "timestamp(3)";
			case "SMALLDATETIME": return "timestamp(0)";
			// Precision is capped at 6 because PostgreSQL timestamps hold microseconds, while SQL
			// Server's datetime2 keeps up to 7 fractional digits.
			case "DATETIME2": return "timestamp" + (args == null ? "" : "(" + Math.Min(6, int.Parse(args.Trim())) + ")");
			case "CHAR": case "NCHAR": case "VARCHAR": case "NVARCHAR":
				// Outside casts every character type becomes citext with no length, so over-long
				// values are not rejected and char(n) is not space-padded as in SQL Server.
				return cast ? (max || args == null && type.EndsWith("VARCHAR", StringComparison.OrdinalIgnoreCase) ? "text" : "varchar" + (args == null ? "(1)" : a)) : "citext";
			case "TEXT": case "NTEXT": case "SYSNAME": return cast ? "text" : "citext";
			case "BINARY": case "VARBINARY": case "IMAGE": return "bytea";
			// A rowversion column gets one fixed default and is not changed on update; SQL Server
			// sets a new value on every insert and update.
			case "ROWVERSION": case "TIMESTAMP": return cast ? "bytea" : "bytea default '\\x0000000000000001'::bytea";
			case "UNIQUEIDENTIFIER": return "uuid";
			default: return type.ToLowerInvariant() + a;
		}
	}

	/// <summary>CREATE TABLE name ( elements ) [ON x]: maps column types, IDENTITY and drops storage options.</summary>
	static string CreateTable(List<Tok> t, Context ctx)
	{
		int open = t.FindIndex(x => x.K == TK.LParen);
		if (open < 0) return Rewrite(t, ctx);
		int close = Match(t, open);
		var sb = new StringBuilder(Rewrite(t.GetRange(0, open), ctx)).Append(" (");
		var parts = new List<string>();
		int start = open + 1, depth = 0;
		for (int i = open + 1; i <= close; i++)
		{
			if (t[i].K == TK.LParen) depth++;
			else if (t[i].K == TK.RParen) depth--;
			if ((t[i].K == TK.Comma && depth == 0) || i == close)
			{
				var el = t.GetRange(start, i - start);
				if (el.Count > 0) parts.Add(IsConstraintStart(el[0]) ? Constraint(el, ctx) : ColumnDef(el, ctx));
				start = i + 1;
			}
		}
		return sb.Append(string.Join(", ", parts)).Append(')').ToString();
	}

	static string Constraint(List<Tok> el, Context ctx)
	{
		var keep = new List<Tok>();
		for (int i = 0; i < el.Count; i++)
		{
			if (el[i].Is("ASC") || el[i].Is("DESC")) continue;
			if (el[i].Is("WITH") && i + 1 < el.Count && el[i + 1].K == TK.LParen) { i = Match(el, i + 1); continue; }
			if (el[i].Is("ON") && i + 1 < el.Count && el[i + 1].Name.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)) { i++; continue; }
			keep.Add(el[i]);
		}
		return Rewrite(keep, ctx);
	}

	/// <summary>name type[(args)] options: maps the type and IDENTITY(seed, step).</summary>
	static string ColumnDef(List<Tok> el, Context ctx)
	{
		var sb = new StringBuilder(Ident(el[0].Name));
		int i = 1;
		if (el.Count > 1 && el[1].Is("AS")) return Rewrite(el, ctx); // computed column: left to PostgreSQL
		if (i < el.Count)
		{
			string type = el[i].Name, args = null;
			if (i + 1 < el.Count && el[i + 1].K == TK.Dot) { i += 2; type = el[i].Name; } // sys.type
			if (i + 1 < el.Count && el[i + 1].K == TK.LParen) { int end = Match(el, i + 1); args = Text(el.GetRange(i + 2, end - i - 2)); i = end; }
			if (type.Equals("DOUBLE", StringComparison.OrdinalIgnoreCase) && i + 1 < el.Count && el[i + 1].Is("PRECISION")) i++;
			sb.Append(' ').Append(MapType(type, args, cast: false));
			i++;
		}
		var rest = new List<Tok>();
		for (; i < el.Count; i++)
		{
			if (el[i].Is("IDENTITY"))
			{
				sb.Append(' ').Append(Rewrite(rest, ctx)); rest.Clear();
				sb.Append(" GENERATED BY DEFAULT AS IDENTITY");
				if (i + 1 < el.Count && el[i + 1].K == TK.LParen)
				{
					int end = Match(el, i + 1);
					var inner = el.GetRange(i + 2, end - i - 2);
					int comma = inner.FindIndex(x => x.K == TK.Comma);
					string seed = Text(comma < 0 ? inner : inner.GetRange(0, comma));
					string step = comma < 0 ? "1" : Text(inner.GetRange(comma + 1, inner.Count - comma - 1));
					sb.Append(" (START WITH ").Append(seed).Append(" INCREMENT BY ").Append(step).Append(')');
					i = end;
				}
				continue;
			}
			if (el[i].Is("COLLATE")) { i++; continue; }
			if (el[i].Is("NOT") && i + 2 < el.Count && el[i + 1].Is("FOR") && el[i + 2].Is("REPLICATION")) { i += 2; continue; }
			rest.Add(el[i]);
		}
		if (rest.Count > 0) sb.Append(' ').Append(Rewrite(rest, ctx));
		return sb.ToString();
	}
}
