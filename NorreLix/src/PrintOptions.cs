/*
 * Holds the page-layout and styling settings for a printed or exported report: orientation, base
 * font, and a colour, size offset and line thickness for each report section. The constructor
 * fills every setting through Default(). LoadFromData and AddToData move the settings to and from
 * a CSimpleXmlElement, one named child element per setting, with booleans written as "1"/"0".
 * Colours pass through ColorToString and ColorFromString so they survive the round trip as text.
 * Equals compares every setting and is the way to tell whether two option sets differ.
 */
using System;
using System.Drawing;

namespace NorreLix
	{
	/// <summary>
	/// Every property is a plain get/set over its own field with no validation, so out-of-range
	/// values are only corrected when they come in through LoadFromData.
	/// </summary>
	public sealed class PrintOptions
		{
		// ReSharper disable InconsistentNaming
		public const int mMinFontSize = 4;
		public const int mMaxFontSize = 20;
		// ReSharper restore InconsistentNaming

		public PrintOptions()
			{
			// Default() sets every property, so a freshly built instance never has an unset colour
			// or a null FontFamily.
			Default();
			}

		private bool mPrintLandscape;
		public bool PrintLandscape
			{
			get { return mPrintLandscape; }
			set { mPrintLandscape = value; }
			}
		private bool mPDFLandscape;
		public bool PDFLandscape
			{
			get { return mPDFLandscape; }
			set { mPDFLandscape = value; }
			}
		private string mFontFamily;
		public string FontFamily
			{
			get { return mFontFamily; }
			set { mFontFamily = value; }
			}
		private int mFontSize;
		public int FontSize
			{
			get { return mFontSize; }
			set { mFontSize = value; }
			}
		private bool mShowTitle;
		public bool ShowReportTitle
			{
			get { return mShowTitle; }
			set { mShowTitle = value; }
			}
		private Color mTitleColour;
		public Color ReportTitleColour
			{
			get { return mTitleColour; }
			set { mTitleColour = value; }
			}
		private Color mOddLineColour;
		public Color AlternateLineColour
			{
			get { return mOddLineColour; }
			set { mOddLineColour = value; }
			}
		private int mTitleFontSize;
		/// <summary>
		/// Like the other FontSizeOverBase properties, this is stored, compared and serialised as
		/// an int; LoadFromData applies no range check to it.
		/// </summary>
		public int ReportTitleFontSizeOverBase
			{
			get { return mTitleFontSize; }
			set { mTitleFontSize = value; }
			}
		private Color mHeaderColour;
		public Color ColumnTitleColour
			{
			get { return mHeaderColour; }
			set { mHeaderColour = value; }
			}
		private int mHeaderFontSize;
		public int ColumnTitleFontSizeOverBase
			{
			get { return mHeaderFontSize; }
			set { mHeaderFontSize = value; }
			}
		private int mHeaderLineThickness;
		public int ColumnTitleLineThickness
			{
			get { return mHeaderLineThickness; }
			set { mHeaderLineThickness = value; }
			}
		private Color mHeaderLineColour;
		public Color ColumnTitleLineColour
			{
			get { return mHeaderLineColour; }
			set { mHeaderLineColour = value; }
			}
		private int mGroupTitleFontSize;
		public int GroupTitleFontSizeOverBase
			{
			get { return mGroupTitleFontSize; }
			set { mGroupTitleFontSize = value; }
			}
		private Color mGroupTitleColour;
		public Color GroupTitleColour
			{
			get { return mGroupTitleColour; }
			set { mGroupTitleColour = value; }
			}
		private int mDataFontSize;
		public int ColumnDataFontSizeOverBase
			{
			get { return mDataFontSize; }
			set { mDataFontSize = value; }
			}
		private Color mDataColour;
		public Color ColumnDataColour
			{
			get { return mDataColour; }
			set { mDataColour = value; }
			}
		private Color mSubTotalColour;
		public Color GroupTotalsColour
			{
			get { return mSubTotalColour; }
			set { mSubTotalColour = value; }
			}
		private int mSubTotalFontSize;
		public int GroupTotalsFontSizeOverBase
			{
			get { return mSubTotalFontSize; }
			set { mSubTotalFontSize = value; }
			}
		private int mSubTotalLineThickness;
		public int GroupTotalsLineThickness
			{
			get { return mSubTotalLineThickness; }
			set { mSubTotalLineThickness = value; }
			}
		private Color mSubTotalLineColour;
		public Color GroupTotalsLineColour
			{
			get { return mSubTotalLineColour; }
			set { mSubTotalLineColour = value; }
			}
		private Color mGrandTotalColour;
		public Color OverallTotalsColour
			{
			get { return mGrandTotalColour; }
			set { mGrandTotalColour = value; }
			}
		private int mGrandTotalFontSize;
		public int OverallTotalsFontSizeOverBase
			{
			get { return mGrandTotalFontSize; }
			set { mGrandTotalFontSize = value; }
			}
		private int mGrandTotalLineThickness;
		public int OverallTotalsLineThickness
			{
			get { return mGrandTotalLineThickness; }
			set { mGrandTotalLineThickness = value; }
			}
		private Color mGrandTotalLineColour;
		public Color OverallTotalsLineColour
			{
			get { return mGrandTotalLineColour; }
			set { mGrandTotalLineColour = value; }
			}
		private Color mFilterShadingColor;
		public Color FilterTableShadingColor
			{
			get { return mFilterShadingColor; }
			set { mFilterShadingColor = value; }
			}
		private int mFilterFontSize;
		public int FilterTableFontSizeOverBase
			{
			get { return mFilterFontSize; }
			set { mFilterFontSize = value; }
			}
		private Color mFilterBorderColor;
		public Color FilterTableBorderColor
			{
			get { return mFilterBorderColor; }
			set { mFilterBorderColor = value; }
			}
		private bool mShowFilter;
		public bool ShowFilterTable
			{
			get { return mShowFilter; }
			set { mShowFilter = value; }
			}
		public override bool Equals(object obj)
			{
			// The is-check makes a null argument or any other type unequal before the cast below,
			// so Other is non-null from here on.
			if (obj == null || !(obj is PrintOptions)) return false;

			PrintOptions Other = obj as PrintOptions;
			// The comparison stops at the first setting that differs. Colours use Color.Equals, so
			// a named colour and an unnamed colour with the same ARGB value count as different.
			if (PrintLandscape.Equals(Other.PrintLandscape)
				&& PDFLandscape.Equals(Other.PDFLandscape)
				&& FontFamily.Equals(Other.FontFamily)
				&& FontSize.Equals(Other.FontSize)
				&& ShowReportTitle.Equals(Other.ShowReportTitle)
				&& ReportTitleColour.Equals(Other.ReportTitleColour)
				&& AlternateLineColour.Equals(Other.AlternateLineColour)
				&& ReportTitleFontSizeOverBase.Equals(Other.ReportTitleFontSizeOverBase)
				&& ColumnTitleColour.Equals(Other.ColumnTitleColour)
				&& ColumnTitleFontSizeOverBase.Equals(Other.ColumnTitleFontSizeOverBase)
				&& ColumnTitleLineThickness.Equals(Other.ColumnTitleLineThickness)
				&& ColumnTitleLineColour.Equals(Other.ColumnTitleLineColour)
				&& GroupTitleFontSizeOverBase.Equals(Other.GroupTitleFontSizeOverBase)
				&& GroupTitleColour.Equals(Other.GroupTitleColour)
				&& ColumnDataFontSizeOverBase.Equals(Other.ColumnDataFontSizeOverBase)
				&& ColumnDataColour.Equals(Other.ColumnDataColour)
				&& GroupTotalsColour.Equals(Other.GroupTotalsColour)
				&& GroupTotalsFontSizeOverBase.Equals(Other.GroupTotalsFontSizeOverBase)
				&& GroupTotalsLineThickness.Equals(Other.GroupTotalsLineThickness)
				&& GroupTotalsLineColour.Equals(Other.GroupTotalsLineColour)
				&& OverallTotalsColour.Equals(Other.OverallTotalsColour)
				&& OverallTotalsFontSizeOverBase.Equals(Other.OverallTotalsFontSizeOverBase)
				&& OverallTotalsLineThickness.Equals(Other.OverallTotalsLineThickness)
				&& OverallTotalsLineColour.Equals(Other.OverallTotalsLineColour)
				&& FilterTableShadingColor.Equals(Other.FilterTableShadingColor)
				&& FilterTableFontSizeOverBase.Equals(Other.FilterTableFontSizeOverBase)
				&& FilterTableBorderColor.Equals(Other.FilterTableBorderColor)
				&& ShowFilterTable.Equals(Other.ShowFilterTable)) return true;
			return false;
			}
		/// <summary>
		/// A named colour is written as its name, for example "LightGray". Any other colour is
		/// written as its ARGB value as a signed decimal int: opaque pure red from
		/// Color.FromArgb(255, 0, 0) gives 0xFFFF0000, which is written as "-65536".
		/// </summary>
		public static string ColorToString(Color C)
			{
			if (C.IsNamedColor)
				return C.Name;
			else
				return C.ToArgb().ToString();
			}
		/// <summary>
		/// This is the inverse of ColorToString. It returns Default for null or empty text and for
		/// any exception raised while converting.
		/// </summary>
		public static Color ColorFromString(string S, Color Default)
			{
			try
				{
				if (S == "" || S == null)
					return Default;
				int A;
				// Numbers are tried first, so "-65536" becomes opaque red through FromArgb. Only
				// text that is not an int goes to Color.FromName, which handles the names
				// ColorToString writes for named colours.
				if (int.TryParse(S, out A))
					return Color.FromArgb(A);
				else
					return Color.FromName(S);
				}
			catch (Exception)
				{
				return Default;
				}
			}
		/// <summary>
		/// Resets every setting to the built-in values: landscape for both print and PDF, 8-point
		/// base font, and black text on white with light-gray rule lines.
		/// </summary>
		public void Default()
			{
			PrintLandscape = true;
			PDFLandscape = true;
			FontFamily = "Microsoft Sans Serif";
			FontSize = 8;
			ShowReportTitle = true;
			ReportTitleColour = Color.Black;
			AlternateLineColour = Color.White;
			ReportTitleFontSizeOverBase = 3;
			ColumnTitleColour = Color.Black;
			ColumnTitleFontSizeOverBase = 1;
			ColumnTitleLineThickness = 1;
			ColumnTitleLineColour = Color.LightGray;
			GroupTitleFontSizeOverBase = 1;
			GroupTitleColour = Color.Blue;
			ColumnDataFontSizeOverBase = 0;
			ColumnDataColour = Color.Black;
			GroupTotalsColour = Color.Black;
			GroupTotalsFontSizeOverBase = 0;
			GroupTotalsLineThickness = 1;
			GroupTotalsLineColour = Color.LightGray;
			OverallTotalsColour = Color.Black;
			OverallTotalsFontSizeOverBase = 0;
			OverallTotalsLineThickness = 1;
			OverallTotalsLineColour = Color.LightGray;
			FilterTableShadingColor = Color.Gainsboro;
			FilterTableFontSizeOverBase = 0;
			FilterTableBorderColor = Color.DarkGray;
			ShowFilterTable = true;
			}

		/// <summary>
		/// Each setting is read from its own child element with a fallback value. Missing or
		/// invalid colour text therefore falls back per setting instead of failing the whole load.
		/// </summary>
		public void LoadFromData(PelviMexUtilities.CSimpleXmlElement Element)
			{
			FontFamily = Element.GetElement("FontFamily");
			// When the element is missing, the fallback 7 is inside 4..20 and is kept. A stored 30
			// or 2 fails the range check and becomes 8.
			FontSize = Element.GetElementAsInt("FontSize", 7);
			if (FontSize < mMinFontSize || FontSize > mMaxFontSize)
				FontSize = 8;

			// Only the stored value 1 means true. Any other integer, such as 0 or 2, gives false,
			// and a missing element gives true through the fallback 1.
			PrintLandscape = Element.GetElementAsInt("PrintLandscape", 1) == 1;
			PDFLandscape = Element.GetElementAsInt("PDFLandscape", 1) == 1;
			ShowReportTitle = Element.GetElementAsInt("ShowReportTitle", 1) == 1;
			ShowFilterTable = Element.GetElementAsInt("ShowFilterTable", 1) == 1;

			// An empty-string fallback goes into ColorFromString, which turns empty text into the
			// colour given as the second argument.
			ReportTitleColour = ColorFromString(Element.GetElement("ReportTitleColour", ""), Color.Black);
			AlternateLineColour = ColorFromString(Element.GetElement("AlternateLineColour", ""), Color.White);
			ReportTitleFontSizeOverBase = Element.GetElementAsInt("ReportTitleFontSizeOverBase", 3);

			ColumnTitleColour = ColorFromString(Element.GetElement("ColumnTitleColour", ""), Color.Black);
			ColumnTitleFontSizeOverBase = Element.GetElementAsInt("ColumnTitleFontSizeOverBase", 1);
			ColumnTitleLineThickness = Element.GetElementAsInt("ColumnTitleLineThickness", 1);
			ColumnTitleLineColour = ColorFromString(Element.GetElement("ColumnTitleLineColour", ""), Color.LightGray);

			GroupTitleFontSizeOverBase = Element.GetElementAsInt("GroupTitleFontSizeOverBase", 1);
			GroupTitleColour = ColorFromString(Element.GetElement("GroupTitleColour", ""), Color.Black);

			ColumnDataFontSizeOverBase = Element.GetElementAsInt("ColumnDataFontSizeOverBase", 0);
			ColumnDataColour = ColorFromString(Element.GetElement("ColumnDataColour", ""), Color.Black);

			GroupTotalsColour = ColorFromString(Element.GetElement("GroupTotalsColour", ""), Color.Black);
			GroupTotalsFontSizeOverBase = Element.GetElementAsInt("GroupTotalsFontSizeOverBase", 0);
			GroupTotalsLineThickness = Element.GetElementAsInt("GroupTotalsLineThickness", 1);
			GroupTotalsLineColour = ColorFromString(Element.GetElement("GroupTotalsLineColour", ""), Color.LightGray);

			OverallTotalsColour = ColorFromString(Element.GetElement("OverallTotalsColour", ""), Color.Black);
			OverallTotalsFontSizeOverBase = Element.GetElementAsInt("OverallTotalsFontSizeOverBase", 0);
			OverallTotalsLineThickness = Element.GetElementAsInt("OverallTotalsLineThickness", 1);
			OverallTotalsLineColour = ColorFromString(Element.GetElement("OverallTotalsLineColour", ""), Color.LightGray);

			FilterTableShadingColor = ColorFromString(Element.GetElement("FilterTableShadingColor", ""), Color.Gainsboro);
			FilterTableFontSizeOverBase = Element.GetElementAsInt("FilterTableFontSizeOverBase", 0);
			FilterTableBorderColor = ColorFromString(Element.GetElement("FilterTableBorderColor", ""), Color.DarkGray);
			}
		/// <summary>
		/// Writes the same element names that LoadFromData reads, so options saved here load back
		/// unchanged apart from the FontSize range check. Children are appended to Element, so
		/// calling this twice on one element adds a second set.
		/// </summary>
		public void AddToData(PelviMexUtilities.CSimpleXmlElement Element)
			{
			PelviMexUtilities.CSimpleXmlElement E;
			E = Element.AddChildElement("FontFamily", FontFamily);
			E = Element.AddChildElement("FontSize", FontSize.ToString());
			// Booleans are written as "1"/"0", matching the == 1 test used on load.
			E = Element.AddChildElement("PrintLandscape", PrintLandscape ? "1" : "0");
			E = Element.AddChildElement("PDFLandscape", PDFLandscape ? "1" : "0");
			E = Element.AddChildElement("ShowReportTitle", ShowReportTitle ? "1" : "0");
			E = Element.AddChildElement("ShowFilterTable", ShowFilterTable ? "1" : "0");
			E = Element.AddChildElement("AlternateLineColour", ColorToString(AlternateLineColour));
			E = Element.AddChildElement("ReportTitleColour", ColorToString(ReportTitleColour));
			E = Element.AddChildElement("ReportTitleFontSizeOverBase", ReportTitleFontSizeOverBase.ToString());
			E = Element.AddChildElement("ColumnTitleColour", ColorToString(ColumnTitleColour));
			E = Element.AddChildElement("ColumnTitleFontSizeOverBase", ColumnTitleFontSizeOverBase.ToString());
			E = Element.AddChildElement("ColumnTitleLineThickness", ColumnTitleLineThickness.ToString());
			E = Element.AddChildElement("ColumnTitleLineColour", ColorToString(ColumnTitleLineColour));
			E = Element.AddChildElement("GroupTitleFontSizeOverBase", GroupTitleFontSizeOverBase.ToString());
			E = Element.AddChildElement("GroupTitleColour", ColorToString(GroupTitleColour));
			E = Element.AddChildElement("ColumnDataFontSizeOverBase", ColumnDataFontSizeOverBase.ToString());
			E = Element.AddChildElement("ColumnDataColour", ColorToString(ColumnDataColour));
			E = Element.AddChildElement("GroupTotalsColour", ColorToString(GroupTotalsColour));
			E = Element.AddChildElement("GroupTotalsFontSizeOverBase", GroupTotalsFontSizeOverBase.ToString());
			E = Element.AddChildElement("GroupTotalsLineThickness", GroupTotalsLineThickness.ToString());
			E = Element.AddChildElement("GroupTotalsLineColour", ColorToString(GroupTotalsLineColour));
			E = Element.AddChildElement("OverallTotalsColour", ColorToString(OverallTotalsColour));
			E = Element.AddChildElement("OverallTotalsFontSizeOverBase", OverallTotalsFontSizeOverBase.ToString());
			E = Element.AddChildElement("OverallTotalsLineThickness", OverallTotalsLineThickness.ToString());
			E = Element.AddChildElement("OverallTotalsLineColour", ColorToString(OverallTotalsLineColour));
			E = Element.AddChildElement("FilterTableShadingColor", ColorToString(FilterTableShadingColor));
			E = Element.AddChildElement("FilterTableFontSizeOverBase", FilterTableFontSizeOverBase.ToString());
			E = Element.AddChildElement("FilterTableBorderColor", ColorToString(FilterTableBorderColor));
			}
		}
	}
