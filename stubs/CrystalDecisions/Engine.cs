/*
 * Stand-in for the report engine: a report document that loads a report file, hands out its
 * tables, sections and subreports, and keeps the log-on details, parameter values and record
 * selection formula it is given. Nothing is rendered and no database is read. A report file is
 * read as plain text: a line "table <name> [<location>]" gives the report (or the subreport above
 * it) a table, a line "subreport <name>" starts a subreport, and every other line, or an empty
 * file, is passed over, so a blank placeholder loads as a report without tables.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
	#region ReportDocument

	/// <summary>
	/// One report, or one subreport of a report.
	/// </summary>
	public class ReportDocument
	{
		#region Members

		private string m_sFileName = "";
		private string m_sSubreportName = "";
		private Database m_Database = new Database();
		private ReportDefinition m_ReportDefinition = new ReportDefinition();
		private List<ReportDocument> m_Subreports = new List<ReportDocument>();
		private List<KeyValuePair<string, object>> m_Parameters = new List<KeyValuePair<string, object>>();
		private string m_sRecordSelectionFormula = "";

		#endregion

		#region Public members

		public Database Database
		{
			get { return m_Database; }
		}

		public ReportDefinition ReportDefinition
		{
			get { return m_ReportDefinition; }
		}

		public string RecordSelectionFormula
		{
			get { return m_sRecordSelectionFormula; }
			set { m_sRecordSelectionFormula = value == null ? "" : value; }
		}

		/// <summary>
		/// Reads the report file. A missing file fails the load, as the engine does.
		/// </summary>
		public void Load(string filename)
		{
			if (string.IsNullOrEmpty(filename) || !File.Exists(filename))
			{
				throw new FileNotFoundException("Load report failed: the report file was not found.", filename);
			}
			m_sFileName = Path.GetFullPath(filename);
			m_Database = new Database();
			m_ReportDefinition = new ReportDefinition();
			m_Subreports.Clear();
			m_Parameters.Clear();
			m_sRecordSelectionFormula = "";

			Section mainSection = new Section();
			m_ReportDefinition.Sections.Add(mainSection);
			ReportDocument current = this;
			foreach (string line in File.ReadAllLines(filename))
			{
				string[] words = line.Trim().Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length >= 2 && words[0] == "subreport")
				{
					current = new ReportDocument();
					current.m_sFileName = m_sFileName;
					current.m_sSubreportName = words[1];
					current.m_ReportDefinition.Sections.Add(new Section());
					m_Subreports.Add(current);
					mainSection.ReportObjects.Add(new SubreportObject(words[1]));
				}
				else if (words.Length >= 2 && words[0] == "table")
				{
					current.m_Database.Tables.Add(new Table(words[1], words.Length >= 3 ? words[2] : words[1]));
				}
			}
		}

		/// <summary>
		/// The subreport of this report with the given name.
		/// </summary>
		public ReportDocument OpenSubreport(string subreportName)
		{
			foreach (ReportDocument subreport in m_Subreports)
			{
				if (subreport.m_sSubreportName == subreportName)
				{
					return subreport;
				}
			}
			throw new ArgumentException("No subreport named '" + subreportName + "' in this report.", "subreportName");
		}

		/// <summary>
		/// Gives the named parameter its value; a second call for the same name replaces it.
		/// </summary>
		public void SetParameterValue(string name, object val)
		{
			if (string.IsNullOrEmpty(name))
			{
				throw new ArgumentException("A parameter needs a name.", "name");
			}
			m_Parameters.RemoveAll(p => p.Key == name);
			m_Parameters.Add(new KeyValuePair<string, object>(name, val));
		}

		#endregion

		#region What the viewer reads

		internal string FileName
		{
			get { return m_sFileName; }
		}

		internal List<KeyValuePair<string, object>> Parameters
		{
			get { return m_Parameters; }
		}

		/// <summary>
		/// Every table of the report and of its subreports, with the subreport's name ("" for the
		/// report itself).
		/// </summary>
		internal List<KeyValuePair<string, Table>> AllTables()
		{
			List<KeyValuePair<string, Table>> tables = new List<KeyValuePair<string, Table>>();
			foreach (ReportDocument report in new ReportDocument[] { this }.Concat(m_Subreports))
			{
				for (int i = 0; i < report.m_Database.Tables.Count; i++)
				{
					tables.Add(new KeyValuePair<string, Table>(report.m_sSubreportName, report.m_Database.Tables[i]));
				}
			}
			return tables;
		}

		#endregion
	}

	#endregion

	#region Database and tables

	public class Database
	{
		private Tables m_Tables = new Tables();

		public Tables Tables
		{
			get { return m_Tables; }
		}
	}

	public class Tables
	{
		private List<Table> m_List = new List<Table>();

		public int Count
		{
			get { return m_List.Count; }
		}

		public Table this[int index]
		{
			get { return m_List[index]; }
		}

		internal void Add(Table table)
		{
			m_List.Add(table);
		}
	}

	/// <summary>
	/// One table a report reads. It keeps the log-on record last applied to it; the record it
	/// hands out is a copy, so edits count only once they are applied.
	/// </summary>
	public class Table
	{
		private string m_sName;
		private string m_sLocation;
		private TableLogOnInfo m_LogOnInfo = new TableLogOnInfo();

		internal Table(string name, string location)
		{
			m_sName = name;
			m_sLocation = location;
			m_LogOnInfo.TableName = name;
		}

		public string Name
		{
			get { return m_sName; }
		}

		public string Location
		{
			get { return m_sLocation; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new ArgumentException("A table location cannot be empty.", "value");
				}
				m_sLocation = value;
			}
		}

		public TableLogOnInfo LogOnInfo
		{
			get { return m_LogOnInfo.Copy(); }
		}

		public void ApplyLogOnInfo(TableLogOnInfo logonInfo)
		{
			if (logonInfo == null)
			{
				throw new ArgumentNullException("logonInfo");
			}
			m_LogOnInfo = logonInfo.Copy();
		}
	}

	#endregion

	#region Report definition

	public class ReportDefinition
	{
		private Sections m_Sections = new Sections();

		public Sections Sections
		{
			get { return m_Sections; }
		}
	}

	public class Sections
	{
		private List<Section> m_List = new List<Section>();

		public int Count
		{
			get { return m_List.Count; }
		}

		public Section this[int index]
		{
			get { return m_List[index]; }
		}

		internal void Add(Section section)
		{
			m_List.Add(section);
		}
	}

	public class Section
	{
		private ReportObjects m_ReportObjects = new ReportObjects();

		public ReportObjects ReportObjects
		{
			get { return m_ReportObjects; }
		}
	}

	public class ReportObjects
	{
		private List<ReportObject> m_List = new List<ReportObject>();

		public int Count
		{
			get { return m_List.Count; }
		}

		public ReportObject this[int index]
		{
			get { return m_List[index]; }
		}

		internal void Add(ReportObject reportObject)
		{
			m_List.Add(reportObject);
		}
	}

	public class ReportObject
	{
		private ReportObjectKind m_Kind;

		internal ReportObject(ReportObjectKind kind)
		{
			m_Kind = kind;
		}

		public ReportObjectKind Kind
		{
			get { return m_Kind; }
		}
	}

	public class SubreportObject : ReportObject
	{
		private string m_sSubreportName;

		internal SubreportObject(string subreportName) : base(ReportObjectKind.SubreportObject)
		{
			m_sSubreportName = subreportName;
		}

		public string SubreportName
		{
			get { return m_sSubreportName; }
		}
	}

	#endregion
}
