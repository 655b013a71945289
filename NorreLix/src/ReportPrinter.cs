/*
 * Connects a PrintDocument to a DataPrinter so that a ReportGroups report is printed page by page.
 * The constructor subscribes to the document's BeginPrint, PrintPage and EndPrint events, and
 * Dispose removes those handlers. For each page, PrintPage measures the printable area, shrinks
 * the drawing if the columns are wider than the margins, and initialises the DataPrinter on the
 * first page only. The shared mIsFirstPage flag is reset at the start and end of every print job,
 * so the same document can be printed or previewed again.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Text;


namespace NorreLix
	{
	public sealed class ReportPrinter : IDisposable
		{
		private ReportRenderer mReportRenderer;
		private DataPrinter mDataPrinter;
		private PrintDocument mDoc;
		private DataPrinter.DeviceContext mDeviceContext = new DataPrinter.DeviceContext();
		private bool mIsFirstPage = true;

		public ReportPrinter(ReportGroups Report, PrintDocument printDocument)
			{
			mDataPrinter = new DataPrinter();
			mDataPrinter.ShowFooter = true;
			mDoc = printDocument;

			mReportRenderer = new ReportRenderer(mDataPrinter,Report);

			printDocument.BeginPrint += OnBeginPrint;
			printDocument.PrintPage += OnPrintPage;
			printDocument.EndPrint += OnEndPrint;
			}

		private void OnBeginPrint(object sender, PrintEventArgs e)
			{
			BeginPrint(e);
			}

		private void OnPrintPage(object sender, PrintPageEventArgs e)
			{
			PrintPage(e, mDoc.PrintController.IsPreview);
			}

		private void OnEndPrint(object sender, PrintEventArgs e)
			{
			EndPrint(e);
			}

		public void BeginPrint(PrintEventArgs e)
			{
			mIsFirstPage = true;
			}

		/// <summary>
		/// Gives the page size in hundredths of an inch. For a real printer the visible clip is
		/// converted to device pixels and divided by DPI: 5100 pixels at 600 DPI gives 5100 * 100 /
		/// 600 = 850.
		/// </summary>
		static Rectangle GetPageBounds(PrintPageEventArgs e, bool IsPreview)
			{
			if (IsPreview)
				return e.PageBounds;
			else
				{
				// This works in both devices, but not for print preview
				RectangleF ClipB = e.Graphics.VisibleClipBounds;
				// Convert that to hundreths of inches
				PointF[] Pts = new PointF[] { new PointF(ClipB.Size.Width, ClipB.Size.Height) };
				e.Graphics.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.Page, Pts);
				float DpiX = e.Graphics.DpiX;
				float DpiY = e.Graphics.DpiY;
				
				return new Rectangle(0, 0, (int)(Pts[0].X * 100 / DpiX), (int)(Pts[0].Y * 100 / DpiY));
				}
			}

		public void PrintPage(PrintPageEventArgs e, bool IsPreview)
			{
			e.Graphics.Clear(Color.White);

			Rectangle PB = GetPageBounds(e, IsPreview);
			mDeviceContext.PageBounds = PB;
			// Leaves margins of 50 on the left and right and 80 at the top and bottom. On an 850 x
			// 1100 page this gives a 750 x 940 rectangle at (50, 80).
			mDeviceContext.MarginBounds = new Rectangle(50, 80, PB.Width - 100, PB.Height - 160);

			float MaxCW = mReportRenderer.ColRenderers.SetColWidths(mDeviceContext);

			//Scale so that everything fits on the page
			float Scl = (float)mDeviceContext.MarginBounds.Width / MaxCW;
			// Example: with a margin width of 750 and columns needing 1000, Scl is 0.75. The
			// Graphics is scaled by 0.75 and the bounds are divided by it, so the layout works in
			// an enlarged 1000-wide space that prints at the real size. If MaxCW is 0, Scl is
			// infinite and no scaling is applied.
			if (Scl < 1)
				{
				e.Graphics.ScaleTransform(Scl, Scl);
				mDeviceContext.MarginBounds.Width = (int)(mDeviceContext.MarginBounds.Width / Scl);
				mDeviceContext.MarginBounds.Height = (int)(mDeviceContext.MarginBounds.Height / Scl);
				mDeviceContext.PageBounds.Height = (int)(mDeviceContext.PageBounds.Height / Scl);
				mDeviceContext.PageBounds.Width = (int)(mDeviceContext.PageBounds.Width / Scl);
				}

			// Initialisation needs a live Graphics and the column width, which are only available
			// inside a PrintPage event. For that reason it runs here on the first page rather than
			// in BeginPrint.
			if (mIsFirstPage)
				{
				mIsFirstPage = false;
				mDeviceContext.g = e.Graphics;
				mDataPrinter.Initialise(mDeviceContext, mReportRenderer.Options, mReportRenderer, MaxCW);
				mDataPrinter.ResetPrintPage(mDeviceContext);  //Prepare for printing
				}

			mDeviceContext.g = e.Graphics;
			e.HasMorePages = mDataPrinter.PrintPage(mDeviceContext);
			// The Graphics belongs only to this event. Clearing the reference keeps the context
			// from holding it between pages.
			mDeviceContext.g = null;
			e.Graphics.ResetTransform();
			}


		public void EndPrint(PrintEventArgs e)
			{
			mIsFirstPage = true;
			}

		public void Dispose()
			{
			if (mDoc != null)
				{
				mDoc.BeginPrint -= OnBeginPrint;
				mDoc.PrintPage -= OnPrintPage;
				mDoc.EndPrint -= OnEndPrint;
				}
			}
		}
	}
