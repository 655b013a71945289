using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using PelviMexDatabaseUtilities;
using PelviMexUtilities;

namespace TelraDor
{
	/// <summary>
	/// A row of one of the program's tables that keeps only its ID; the classes below add their
	/// own columns.
	/// </summary>
	public abstract class StoredData : InterfaceData
	{
		private int m_ID = -1;

		public virtual bool GetFromRow(DataRow Row)
		{
			return true;
		}

		public virtual bool AddToRow(DataRow Row)
		{
			return true;
		}

		public void SetID(int TheID)
		{
			m_ID = TheID;
		}

		public int GetID()
		{
			return m_ID;
		}
	}

	public sealed class ProductData : StoredData
	{
		public static readonly string FILE_NAME = "Products";
	}

	public sealed class AddressData : StoredData
	{
		public static readonly string FILE_NAME = "Addresses";
	}

	public sealed class CManagement : StoredData
	{
		public static readonly string FILE_NAME = "Management";
	}

	public sealed class DatabaseReportDefinition : StoredData
	{
		public static readonly string FILE_NAME = "ReportDefinitions";
	}

	public sealed class DatabaseListDefinition : StoredData
	{
		public static readonly string FILE_NAME = "ListDefinitions";
	}

	/// <summary>
	/// The XML store's element of the program's configuration.
	/// </summary>
	public static class DatabaseData
	{
		public static readonly string FILE_NAME = "DatabaseData";
	}

	/// <summary>
	/// The program's configuration as the XML store keeps it.
	/// </summary>
	public sealed class CAppConfiguration
	{
		public bool LoadFromData(CSimpleXmlElement Element)
		{
			return true;
		}
	}

	/// <summary>
	/// The control settings; DefaultRateIndex picks the default VAT rate.
	/// </summary>
	public sealed class CControlData : StoredData
	{
		public static readonly string FILE_NAME = "ControlData";

		public int DefaultRateIndex { get; set; }

		public override bool GetFromRow(DataRow Row)
		{
			DefaultRateIndex = DataGetterSetters.GetInt32("DefaultRateIndex", Row);
			return true;
		}

		public override bool AddToRow(DataRow Row)
		{
			Row["DefaultRateIndex"] = DefaultRateIndex;
			return true;
		}
	}

	/// <summary>
	/// The invoicing options; DefaultPaymentTermIndex counts the payment terms from 1.
	/// </summary>
	public sealed class CSliQInvoicingOptions : StoredData
	{
		public static readonly string FILE_NAME = "InvoicingOptions";

		public int DefaultPaymentTermIndex { get; set; }

		public override bool GetFromRow(DataRow Row)
		{
			DefaultPaymentTermIndex = DataGetterSetters.GetInt32("DefaultPaymentTermIndex", Row);
			return true;
		}

		public override bool AddToRow(DataRow Row)
		{
			Row["DefaultPaymentTermIndex"] = DefaultPaymentTermIndex;
			return true;
		}
	}

	/// <summary>
	/// The company logo: a picture stored with its name.
	/// </summary>
	public sealed class LogosData : StoredData
	{
		public static readonly string FILE_NAME = "Logos";

		private byte[] m_Image = new byte[0];

		public LogosData()
		{
			Name = "";
		}

		public LogosData(string FileName)
			: this()
		{
			m_Image = File.ReadAllBytes(FileName);
		}

		public string Name { get; set; }

		public Image TheImage
		{
			get { return m_Image.Length == 0 ? null : Image.FromStream(new MemoryStream(m_Image)); }
		}

		public override bool GetFromRow(DataRow Row)
		{
			Name = DataGetterSetters.GetString("Name", Row);
			m_Image = Row.IsNull("Image") ? new byte[0] : (byte[])Row["Image"];
			return true;
		}

		public override bool AddToRow(DataRow Row)
		{
			Row["Name"] = Name;
			Row["Image"] = m_Image;
			return true;
		}
	}

	/// <summary>
	/// A price band; its key column is PriceBandID.
	/// </summary>
	public sealed class PriceBand : StoredData
	{
		public static readonly string FILE_NAME = "PriceBands";
		public static readonly string ID = "PriceBandID";
	}

	/// <summary>
	/// The stored price bands.
	/// </summary>
	public sealed class PriceBands
	{
		private List<PriceBand> m_Bands;

		public PriceBands(List<PriceBand> Bands)
		{
			m_Bands = Bands;
		}

		/// <summary>
		/// The band with the ID, or null.
		/// </summary>
		public PriceBand BandWithID(int ID)
		{
			return m_Bands.Find(delegate (PriceBand B) { return B.GetID() == ID; });
		}
	}
}
