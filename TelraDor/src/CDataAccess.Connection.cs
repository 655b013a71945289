using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Reflection;
using Localization;
using Mono.Data.Sqlite;
using PelviMexDatabaseUtilities;
using PelviMexUtilities;
using VistaDB;
using VistaDB.DDA;

namespace TelraDor
{
	/// <summary>
	/// The opening and closing of the program's data: an SQLite database file, or the XML store
	/// when the path names an XML file.
	/// </summary>
	public sealed partial class CDataAccess
	{
		private string dataPath;
		private DbConnection databaseConnection;
		private CSimpleXmlElement rootElement;
		private CTemplateManager templateManager;

		private CSliQInvoicingOptions invoicingOptions;
		private CCompanyData companyData;
		private CVATRates vatRates;
		private CAppConfiguration appConfiguration;
		private CManagement managementData;
		private CControlData controlData;
		private CPaymentTerms paymentTerms;
		private CCustomerDataList customerDataList;
		private CCustomerDataList supplierDataList;
		private CCustomerMessageList customerMessageList;
		private CCustomerMessageList supplierMessageList;
		private CInvoiceDataList invoiceDataList;
		private CInvoiceDataList quoteDataList;
		private CInvoiceDataList orderDataList;
		private bool itemsAndPaymentsLoaded;

		/// <summary>
		/// Opens the data at the path. A database gets the program's tables that it lacks, and
		/// its invoices, quotes and orders are loaded with their items and payments.
		/// </summary>
		public CDataAccess(string DataPath)
		{
			dataPath = DataPath;
			rootElement = new CSimpleXmlElement("Data");
			if (string.Equals(Path.GetExtension(DataPath), ".xml", StringComparison.OrdinalIgnoreCase))
			{
				if (File.Exists(DataPath))
					rootElement = CSimpleXmlElement.LoadXml(File.ReadAllText(DataPath)) ?? rootElement;
				invoiceDataList = quoteDataList = orderDataList = new CInvoiceDataList(new List<CInvoiceData>());
				return;
			}

			databaseConnection = new SqliteConnection("Data Source=" + DataPath + ";Version=3");
			databaseConnection.Open();
			using (DbCommand Command = databaseConnection.CreateCommand())
			using (StreamReader Schema = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("TelraDor.Schema.sql")))
			{
				Command.CommandText = Schema.ReadToEnd();
				Command.ExecuteNonQuery();
			}
			bool RequiredUpdates = false;
			ValidatePelviMexBioMetricDb(this, ref RequiredUpdates);

			invoiceDataList = LoadInvoices(CInvoiceData.FILE_NAME);
			quoteDataList = LoadInvoices(CInvoiceData.QUOTE_FILE_NAME);
			orderDataList = LoadInvoices(CInvoiceData.ORDER_FILE_NAME);
			AttachPaymentsAndItems();
			itemsAndPaymentsLoaded = true;
		}

		private CInvoiceDataList LoadInvoices(string Table)
		{
			List<CInvoiceData> Invoices = new TableData<CInvoiceData>(databaseConnection, Table, "").GetItems();
			foreach (CInvoiceData Invoice in Invoices)
				Invoice.DataAccess = this;
			return new CInvoiceDataList(Invoices);
		}

		public bool UsingADO
		{
			get { return databaseConnection != null; }
		}

		/// <summary>
		/// The root element of the XML store; empty for a database.
		/// </summary>
		public CSimpleXmlElement RootElement
		{
			get { return rootElement; }
		}

		public CInvoiceDataList InvoiceDataList
		{
			get { return invoiceDataList; }
		}

		public CInvoiceDataList QuoteDataList
		{
			get { return quoteDataList; }
		}

		public CInvoiceDataList OrderDataList
		{
			get { return orderDataList; }
		}

		/// <summary>
		/// The templates of the "Templates" folder beside the data file.
		/// </summary>
		public CTemplateManager TemplateManager
		{
			get
			{
				if (templateManager == null)
					templateManager = new CTemplateManager(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataPath)), "Templates"));
				return templateManager;
			}
		}

		public PriceBands PriceBands
		{
			get { return new PriceBands(GetPriceBands()); }
		}

		public void Save(LogosData Data)
		{
			TableData<LogosData> Table = new TableData<LogosData>(databaseConnection, LogosData.FILE_NAME, "");
			Table.SaveItem(Data);
		}

		/// <summary>
		/// Trims each line of a multi-line text and drops the empty lines.
		/// </summary>
		public static void TrimMultiLineString(ref string Text)
		{
			List<string> Lines = new List<string>();
			foreach (string Line in (Text ?? "").Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.None))
			{
				if (Line.Trim() != "")
					Lines.Add(Line.Trim());
			}
			Text = string.Join("\r\n", Lines.ToArray());
		}

		public string DataPath
		{
			get { return dataPath; }
		}

		public bool ConnectionIsOpen
		{
			get { return databaseConnection != null && databaseConnection.State == System.Data.ConnectionState.Open; }
		}

		/// <summary>
		/// Releases this instance's connection, so that the file can be opened exclusively.
		/// </summary>
		public void UnLockDB()
		{
			databaseConnection.Close();
		}

		public void LockDB()
		{
			databaseConnection.Open();
		}

		public static bool FieldNameExists(IVistaDBTableSchema Schema, string Column)
		{
			return Schema[Column] != null;
		}

		/// <summary>
		/// Lets every column of the schema hold nulls, as the rows already there have none in the
		/// columns that are added. Only the schema changes; AlterTable writes it.
		/// </summary>
		public static void PrepareTableSchema(IVistaDBDatabase Database, IVistaDBTableSchema Schema)
		{
			foreach (IVistaDBColumnAttributes Column in Schema)
				Schema.DefineColumnAttributes(Column.Name, true, false, false, false, null, null);
		}

		private int Execute(string Sql, params object[] Values)
		{
			using (DbCommand Command = databaseConnection.CreateCommand())
			{
				Command.CommandText = Sql;
				for (int i = 0; i < Values.Length; i++)
				{
					DbParameter Parameter = Command.CreateParameter();
					Parameter.ParameterName = "@p" + i;
					Parameter.Value = Values[i];
					Command.Parameters.Add(Parameter);
				}
				return Command.ExecuteNonQuery();
			}
		}

		private static string Quoted(int Id)
		{
			return "\"" + ResourceStrings.Get(Id) + "\"";
		}

		// Existing rows get 0 in a column that was added to them, instead of null.
		private void SetNullsToZero(int Table, params int[] Columns)
		{
			foreach (int Column in Columns)
				Execute("UPDATE " + Quoted(Table) + " SET " + Quoted(Column) + " = @p0 WHERE " + Quoted(Column) + " IS NULL", 0);
		}

		public static void If_namespaces_Exists_Remove_It(CDataAccess DataAccess)
		{
			DataAccess.Execute("DROP TABLE IF EXISTS \"namespaces\"");
		}

		// A new key/value, settings or profiles table gets its first row.
		public static void InitializeKeyValueTable(CDataAccess DataAccess)
		{
			DataAccess.Execute("INSERT INTO " + Quoted(46043) + " DEFAULT VALUES");
		}

		public static void InitializeSettingsTable(CDataAccess DataAccess)
		{
			DataAccess.Execute("INSERT INTO " + Quoted(45953) + " DEFAULT VALUES");
		}

		public static void InitializeProfilesTable(CDataAccess DataAccess)
		{
			DataAccess.Execute("INSERT INTO " + Quoted(45920) + " DEFAULT VALUES");
		}

		public static void UpdateFlagColumn(CDataAccess DataAccess)
		{
			DataAccess.SetNullsToZero(46138, 46778);
		}

		public static void UpdateCounterColumn(CDataAccess DataAccess)
		{
			DataAccess.SetNullsToZero(46138, 47014);
		}

		public static void UpdateMeasurementColumns(CDataAccess DataAccess)
		{
			foreach (int Table in new int[] { 46187, 46170, 46559 })
				DataAccess.SetNullsToZero(Table, 2292, 2309, 2330);
		}

		/// <summary>
		/// Fills a new archive table with the rows of the table whose schema it copies.
		/// </summary>
		public static void InitializeArchiveTable(CDataAccess DataAccess)
		{
			DataAccess.Execute("INSERT INTO " + Quoted(46516) + " SELECT * FROM " + Quoted(46170));
		}

		public void Dispose()
		{
			if (databaseConnection != null)
			{
				databaseConnection.Dispose();
				databaseConnection = null;
			}
		}
	}
}
