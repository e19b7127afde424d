// Stand-in for SQL Server, used by this project's runs and tests (not part of the product).
// This file: TDS 7.4 packets, tokens and value encoding, written from the published TDS protocol description.
using System.Buffers.Binary;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>Reads and writes whole TDS messages (one or more packets).</summary>
static class TdsPackets
{
	public const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, TransMgr = 0x0E, Login7 = 0x10, PreLogin = 0x12;
	public const byte StatusEom = 0x01, StatusResetConn = 0x08, StatusResetConnSkipTran = 0x10;

	/// <summary>Reads one message; returns null when the client has closed the connection.</summary>
	public static (byte Type, byte Status, byte[] Data)? Read(Stream s)
	{
		var body = new MemoryStream();
		var head = new byte[8];
		byte type = 0, firstStatus = 0;
		bool first = true;
		while (true)
		{
			if (!ReadExactly(s, head, 8)) return null;
			int len = (head[2] << 8) | head[3];
			if (len < 8) throw new IOException("bad packet length");
			var data = new byte[len - 8];
			if (!ReadExactly(s, data, data.Length)) return null;
			if (first) { type = head[0]; firstStatus = head[1]; first = false; }
			body.Write(data);
			if ((head[1] & StatusEom) != 0) return (type, firstStatus, body.ToArray());
		}
	}

	static bool ReadExactly(Stream s, byte[] buf, int count)
	{
		int got = 0;
		while (got < count)
		{
			int n = s.Read(buf, got, count - got);
			if (n <= 0) return false;
			got += n;
		}
		return true;
	}

	public static void Write(Stream s, byte type, byte[] data, int packetSize, int spid)
	{
		int chunk = Math.Max(512, packetSize) - 8, pos = 0;
		byte packetId = 1;
		var buf = new MemoryStream();
		do
		{
			int n = Math.Min(chunk, data.Length - pos);
			bool last = pos + n >= data.Length;
			buf.WriteByte(type);
			buf.WriteByte(last ? StatusEom : (byte)0);
			buf.WriteByte((byte)((n + 8) >> 8)); buf.WriteByte((byte)(n + 8));
			buf.WriteByte((byte)(spid >> 8)); buf.WriteByte((byte)spid);
			buf.WriteByte(packetId++); buf.WriteByte(0);
			buf.Write(data, pos, n);
			pos += n;
		} while (pos < data.Length);
		s.Write(buf.GetBuffer(), 0, (int)buf.Length);
		s.Flush();
	}
}

/// <summary>Little-endian reader over a message body.</summary>
sealed class TdsReader
{
	readonly byte[] b;
	public int Pos;
	public TdsReader(byte[] data, int pos = 0) { b = data; Pos = pos; }
	public int Remaining => b.Length - Pos;
	public byte Byte() => b[Pos++];
	public byte Peek() => b[Pos];
	public int UShort() { int v = b[Pos] | (b[Pos + 1] << 8); Pos += 2; return v; }
	public int Int() { int v = BinaryPrimitives.ReadInt32LittleEndian(b.AsSpan(Pos)); Pos += 4; return v; }
	public uint UInt() { uint v = BinaryPrimitives.ReadUInt32LittleEndian(b.AsSpan(Pos)); Pos += 4; return v; }
	public long Long() { long v = BinaryPrimitives.ReadInt64LittleEndian(b.AsSpan(Pos)); Pos += 8; return v; }
	public byte[] Bytes(int n) { var r = b.AsSpan(Pos, n).ToArray(); Pos += n; return r; }
	public string Unicode(int chars) { var s = Encoding.Unicode.GetString(b, Pos, chars * 2); Pos += chars * 2; return s; }
	public string BVarChar() => Unicode(Byte());
	public string UnicodeRest() => Unicode(Remaining / 2);

	/// <summary>Skips ALL_HEADERS and returns the transaction descriptor found there (0 if none).</summary>
	public long AllHeaders()
	{
		int start = Pos, total = Int();
		long descriptor = 0;
		while (Pos < start + total)
		{
			int hstart = Pos, hlen = Int(), htype = UShort();
			if (htype == 2) descriptor = Long();
			Pos = hstart + hlen;
		}
		Pos = start + total;
		return descriptor;
	}

	/// <summary>Reads a TYPE_INFO followed by a value, as sent for RPC parameters. Returns DBNull.Value for NULL.</summary>
	public object TypedValue(out string typeName)
	{
		byte t = Byte();
		switch (t)
		{
			case 0x30: typeName = "tinyint"; return Byte();
			case 0x34: typeName = "smallint"; return (short)UShort();
			case 0x38: typeName = "int"; return Int();
			case 0x7F: typeName = "bigint"; return Long();
			case 0x32: typeName = "bit"; return Byte() != 0;
			case 0x3B: typeName = "real"; return BitConverter.Int32BitsToSingle(Int());
			case 0x3E: typeName = "float"; return BitConverter.Int64BitsToDouble(Long());
			case 0x3D: typeName = "datetime"; return DateTimeValue(8);
			case 0x3A: typeName = "datetime"; return DateTimeValue(4);
			// Money and smallmoney come back named decimal here, and smalldatetime named datetime;
			// SQL Server reports them as money, smallmoney and smalldatetime.
			case 0x3C: typeName = "decimal"; return MoneyValue(8);
			case 0x7A: typeName = "decimal"; return MoneyValue(4);
			case 0x26: // INTN
			{
				Byte(); int n = Byte(); typeName = n == 1 ? "tinyint" : n == 2 ? "smallint" : n == 8 ? "bigint" : "int";
				return n switch { 0 => DBNull.Value, 1 => Byte(), 2 => (short)UShort(), 4 => Int(), _ => (object)Long() };
			}
			case 0x68: { Byte(); typeName = "bit"; int n = Byte(); return n == 0 ? DBNull.Value : Byte() != 0; }
			case 0x6D: // FLTN
			{
				Byte(); int n = Byte(); typeName = n == 4 ? "real" : "float";
				return n == 0 ? DBNull.Value : n == 4 ? BitConverter.Int32BitsToSingle(Int()) : BitConverter.Int64BitsToDouble(Long());
			}
			case 0x6E: { Byte(); typeName = "decimal"; int n = Byte(); return n == 0 ? DBNull.Value : MoneyValue(n); }
			case 0x6F: { Byte(); typeName = "datetime"; int n = Byte(); return n == 0 ? DBNull.Value : DateTimeValue(n); }
			case 0x6A: case 0x6C: // DECIMALN / NUMERICN
			{
				Byte(); Byte(); int scale = Byte(); typeName = "decimal";
				int n = Byte();
				if (n == 0) return DBNull.Value;
				bool positive = Byte() == 1;
				var mag = new BigInteger(Bytes(n - 1), isUnsigned: true);
				decimal d = (decimal)mag;
				for (int i = 0; i < scale; i++) d /= 10;
				return positive ? d : -d;
			}
			case 0x24: { Byte(); typeName = "uniqueidentifier"; int n = Byte(); return n == 0 ? DBNull.Value : new Guid(Bytes(16)); }
			case 0x28: { typeName = "date"; int n = Byte(); return n == 0 ? DBNull.Value : DateTime.MinValue.AddDays(Int3()); }
			case 0x29: case 0x2A: case 0x2B: // TIME, DATETIME2, DATETIMEOFFSET
			{
				int scale = Byte(), n = Byte();
				typeName = t == 0x29 ? "time" : "datetime";
				if (n == 0) return DBNull.Value;
				int tlen = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
				var tb = new byte[8]; Array.Copy(Bytes(tlen), tb, tlen);
				long ticks = BitConverter.ToInt64(tb, 0);
				for (int i = scale; i < 7; i++) ticks *= 10;
				if (t == 0x29) return new TimeSpan(ticks);
				var dt = DateTime.MinValue.AddDays(Int3()).AddTicks(ticks);
				// A datetimeoffset value is returned as a plain DateTime, with the offset added to
				// the UTC time and then dropped, and datetime2 is named datetime; SQL Server keeps
				// both the offset and the datetime2 type.
				if (t == 0x2B) { int offMin = (short)UShort(); dt = dt.AddMinutes(offMin); }
				return dt;
			}
			case 0xA7: case 0xAF: case 0xE7: case 0xEF: // (n)varchar / (n)char
			{
				// The five collation bytes of a char or varchar parameter are skipped, and the
				// text is always decoded with code page 1252 (or Latin-1), whereas SQL Server
				// decodes it by the collation sent with the parameter.
				int max = UShort(); Bytes(5); bool unicode = t == 0xE7 || t == 0xEF;
				typeName = unicode ? "nvarchar" : "varchar";
				byte[] raw = max == 0xFFFF ? Plp() : ShortLenBytes();
				return raw == null ? DBNull.Value : unicode ? Encoding.Unicode.GetString(raw) : Latin.GetString(raw);
			}
			case 0xA5: case 0xAD: // varbinary / binary
			{
				int max = UShort(); typeName = "varbinary";
				byte[] raw = max == 0xFFFF ? Plp() : ShortLenBytes();
				return raw == null ? DBNull.Value : raw;
			}
			case 0x23: case 0x63: case 0x22: // text, ntext, image
			{
				Int(); if (t != 0x22) Bytes(5);
				typeName = t == 0x22 ? "varbinary" : t == 0x63 ? "nvarchar" : "varchar";
				int n = Int();
				if (n < 0) return DBNull.Value;
				var raw = Bytes(n);
				return t == 0x22 ? raw : t == 0x63 ? Encoding.Unicode.GetString(raw) : Latin.GetString(raw);
			}
			// Types such as xml, sql_variant and table-valued parameters end here with an
			// exception, though SQL Server accepts them as RPC parameters.
			default: throw new NotSupportedException($"parameter type 0x{t:X2} is not supported");
		}
	}

	static readonly Encoding Latin = GetLatin();
	static Encoding GetLatin()
	{
		try { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); return Encoding.GetEncoding(1252); }
		catch { return Encoding.Latin1; }
	}

	int Int3() { int v = b[Pos] | (b[Pos + 1] << 8) | (b[Pos + 2] << 16); Pos += 3; return v; }

	byte[] ShortLenBytes() { int n = UShort(); return n == 0xFFFF ? null : Bytes(n); }

	byte[] Plp()
	{
		ulong total = (ulong)Long();
		if (total == ulong.MaxValue) return null;
		var ms = new MemoryStream();
		for (int n = Int(); n != 0; n = Int()) ms.Write(Bytes(n));
		return ms.ToArray();
	}

	object MoneyValue(int n)
	{
		long v = n == 4 ? Int() : ((long)Int() << 32) | UInt();
		return v / 10000m;
	}

	object DateTimeValue(int n)
	{
		if (n == 4) { int days = UShort(), mins = UShort(); return new DateTime(1900, 1, 1).AddDays(days).AddMinutes(mins); }
		int d = Int(); uint ticks = UInt();
		return new DateTime(1900, 1, 1).AddDays(d).AddMilliseconds(Math.Round(ticks / 0.3));
	}
}

/// <summary>Result-set column kinds sent to the client.</summary>
enum ColKind { TinyInt, SmallInt, Int, BigInt, Bit, Decimal, Float, Real, DateTime, NVarChar, NVarCharMax, VarBinaryMax }

sealed class Column
{
	public string Name;
	public ColKind Kind;
	public int Precision = 38, Scale, Length;
}

/// <summary>Builds a reply message out of tokens.</summary>
sealed class TdsWriter
{
	public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1 general, code page 1252, case-insensitive
	readonly MemoryStream ms = new();
	int lastDone = -1;
	public bool HadError;

	public int Length => (int)ms.Length;
	public byte[] ToArray() => ms.ToArray();
	public void Byte(int v) => ms.WriteByte((byte)v);
	public void UShort(int v) { Byte(v); Byte(v >> 8); }
	public void Int(int v) { Span<byte> s = stackalloc byte[4]; BinaryPrimitives.WriteInt32LittleEndian(s, v); ms.Write(s); }
	public void Long(long v) { Span<byte> s = stackalloc byte[8]; BinaryPrimitives.WriteInt64LittleEndian(s, v); ms.Write(s); }
	public void Bytes(byte[] b) => ms.Write(b);
	public void BVarChar(string s) { s ??= ""; Byte(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }
	public void USVarChar(string s) { s ??= ""; UShort(s.Length); Bytes(Encoding.Unicode.GetBytes(s)); }

	/// <summary>Writes a token whose body starts with a 2-byte length.</summary>
	void Sized(int token, Action<TdsWriter> body)
	{
		var inner = new TdsWriter();
		body(inner);
		Byte(token);
		UShort(inner.Length);
		Bytes(inner.ToArray());
	}

	public void EnvChange(int type, string newValue, string oldValue) =>
		Sized(0xE3, w => { w.Byte(type); w.BVarChar(newValue); w.BVarChar(oldValue); });

	public void EnvChangeBytes(int type, byte[] newValue, byte[] oldValue) =>
		Sized(0xE3, w =>
		{
			w.Byte(type);
			w.Byte(newValue?.Length ?? 0); if (newValue != null) w.Bytes(newValue);
			w.Byte(oldValue?.Length ?? 0); if (oldValue != null) w.Bytes(oldValue);
		});

	public void Message(bool error, int number, int cls, string text, string server)
	{
		if (error) HadError = true;
		Sized(error ? 0xAA : 0xAB, w =>
		{
			w.Int(number); w.Byte(1); w.Byte(cls);
			// State is always 1, the procedure name empty and the line number 1; SQL Server sends
			// the real state, procedure and line of the statement that raised the message.
			w.USVarChar(text); w.BVarChar(server); w.BVarChar(""); w.Int(1);
		});
	}

	public void LoginAck(string progName, int major, int minor, int build) =>
		Sized(0xAD, w =>
		{
			w.Byte(1);
			w.Byte(0x74); w.Byte(0x00); w.Byte(0x00); w.Byte(0x04); // TDS 7.4
			w.BVarChar(progName);
			w.Byte(major); w.Byte(minor); w.Byte(build >> 8); w.Byte(build);
		});

	public const int DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
	public const int TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF;
	public const int CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;

	public void Done(int token, int status, int curCmd, long count)
	{
		Byte(token);
		lastDone = Length;
		UShort(status); UShort(curCmd); Long(count);
	}

	/// <summary>Clears the MORE bit of the last DONE-type token written (the end of a batch).</summary>
	public void EndLastDone()
	{
		if (lastDone < 0) { Done(TokDone, HadError ? DoneError : 0, 0, 0); return; }
		var buf = ms.GetBuffer();
		buf[lastDone] &= unchecked((byte)~DoneMore);
	}

	public void ReturnStatus(int value) { Byte(0x79); Int(value); }

	public void ColMetadata(IList<Column> cols)
	{
		Byte(0x81);
		UShort(cols.Count);
		foreach (var c in cols)
		{
			Int(0);          // user type
			// Every column is flagged nullable, whatever it was declared as; SQL Server reports
			// each column's own nullability.
			UShort(0x0001);  // nullable
			switch (c.Kind)
			{
				case ColKind.TinyInt: Byte(0x26); Byte(1); break;
				case ColKind.SmallInt: Byte(0x26); Byte(2); break;
				case ColKind.Int: Byte(0x26); Byte(4); break;
				case ColKind.BigInt: Byte(0x26); Byte(8); break;
				case ColKind.Bit: Byte(0x68); Byte(1); break;
				case ColKind.Decimal: Byte(0x6A); Byte(17); Byte(c.Precision); Byte(c.Scale); break;
				case ColKind.Float: Byte(0x6D); Byte(8); break;
				case ColKind.Real: Byte(0x6D); Byte(4); break;
				case ColKind.DateTime: Byte(0x6F); Byte(8); break;
				case ColKind.NVarChar: Byte(0xE7); UShort(c.Length * 2); Bytes(Collation); break;
				case ColKind.NVarCharMax: Byte(0xE7); UShort(0xFFFF); Bytes(Collation); break;
				case ColKind.VarBinaryMax: Byte(0xA5); UShort(0xFFFF); break;
			}
			BVarChar(c.Name);
		}
	}

	static readonly DateTime Base1900 = new(1900, 1, 1);

	public void Row(IList<Column> cols, object[] values)
	{
		Byte(0xD1);
		for (int i = 0; i < cols.Count; i++)
		{
			var c = cols[i];
			object v = values[i];
			bool isNull = v == null || v is DBNull;
			switch (c.Kind)
			{
				case ColKind.TinyInt: case ColKind.SmallInt: case ColKind.Int: case ColKind.BigInt:
				{
					int n = c.Kind == ColKind.TinyInt ? 1 : c.Kind == ColKind.SmallInt ? 2 : c.Kind == ColKind.Int ? 4 : 8;
					if (isNull) { Byte(0); break; }
					long l = Convert.ToInt64(v);
					Byte(n);
					for (int k = 0; k < n; k++) Byte((int)(l >> (8 * k)));
					break;
				}
				case ColKind.Bit: if (isNull) Byte(0); else { Byte(1); Byte(Convert.ToBoolean(v) ? 1 : 0); } break;
				case ColKind.Decimal:
				{
					if (isNull) { Byte(0); break; }
					decimal d = Convert.ToDecimal(v);
					Byte(17); Byte(d < 0 ? 0 : 1);
					var mag = Unscaled(Math.Abs(d), c.Scale).ToByteArray(isUnsigned: true);
					var b16 = new byte[16]; Array.Copy(mag, b16, Math.Min(16, mag.Length));
					Bytes(b16);
					break;
				}
				case ColKind.Float: if (isNull) Byte(0); else { Byte(8); Long(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v))); } break;
				case ColKind.Real: if (isNull) Byte(0); else { Byte(4); Int(BitConverter.SingleToInt32Bits(Convert.ToSingle(v))); } break;
				case ColKind.DateTime:
				{
					if (isNull) { Byte(0); break; }
					var dt = v is DateTimeOffset dto ? dto.DateTime : v is DateOnly dOnly ? dOnly.ToDateTime(TimeOnly.MinValue) : Convert.ToDateTime(v);
					int days = (dt.Date - Base1900).Days;
					long ticks = (long)Math.Round((dt - dt.Date).Ticks / 10000.0 * 0.3, MidpointRounding.AwayFromZero);
					if (ticks >= 25920000) { days++; ticks -= 25920000; }
					Byte(8); Int(days); Int((int)ticks);
					break;
				}
				case ColKind.NVarChar:
					if (isNull) UShort(0xFFFF);
					else { var b = Encoding.Unicode.GetBytes(ToText(v)); UShort(b.Length); Bytes(b); }
					break;
				case ColKind.NVarCharMax:
				case ColKind.VarBinaryMax:
				{
					if (isNull) { Long(-1); break; }
					byte[] b = c.Kind == ColKind.VarBinaryMax ? (byte[])v : Encoding.Unicode.GetBytes(ToText(v));
					Long(b.Length);
					if (b.Length > 0) { Int(b.Length); Bytes(b); }
					Int(0);
					break;
				}
			}
		}
	}

	static string ToText(object v) => v switch
	{
		string s => s,
		DateTime d => d.ToString("yyyy-MM-dd HH:mm:ss.fff"),
		IFormattable f => f.ToString(null, System.Globalization.CultureInfo.InvariantCulture),
		_ => v.ToString()
	};

	static BigInteger Unscaled(decimal d, int scale)
	{
		int[] bits = decimal.GetBits(d);
		int valueScale = (bits[3] >> 16) & 0xFF;
		var mag = new BigInteger((uint)bits[2]) << 64 | new BigInteger((uint)bits[1]) << 32 | new BigInteger((uint)bits[0]);
		if (scale >= valueScale) return mag * BigInteger.Pow(10, scale - valueScale);
		return BigInteger.Divide(mag + BigInteger.Pow(10, valueScale - scale) / 2, BigInteger.Pow(10, valueScale - scale));
	}

	public static int ScaleOf(decimal d) => (decimal.GetBits(d)[3] >> 16) & 0xFF;
}
