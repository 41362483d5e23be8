// Stand-in for an ActiveX host of Microsoft Office: opens a file, keeps protection, zoom, slide show, page and slide, and paints them as text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using EDOfficeLib;

namespace AxEDOfficeLib
{
	/// <summary>
	/// Word pages and PowerPoint slides are numbered from 0, as MSOViewerControl counts them.
	/// </summary>
	public class AxEDOffice : Control, ISupportInitialize
	{
		int m_currentPage;

		public AxHost.State OcxState { get; set; }
		public bool Toolbars { get; set; }
		public string OpenedFile { get; private set; }
		public int Protection { get; private set; }
		public int Zoom { get; private set; }
		public bool SlideShowRunning { get; private set; }
		public int CurrentSlide { get; private set; }
		public int PrintCount { get; private set; }
		public int PreviewCount { get; private set; }
		public int SaveCount { get; private set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// There is no ribbon or menu bar here to hide.
		/// </summary>
		public void ShowRibbonTitlebar( bool show )
		{
		}

		public void ShowMenubar( bool show )
		{
		}

		public bool IsOfficeInstalled( string application )
		{
			return true;
		}

		public void Open( string fileName )
		{
			if ( !File.Exists( fileName ) )
				throw new FileNotFoundException( "Cannot open the document", fileName );
			OpenedFile = fileName;
			m_currentPage = 0;
			CurrentSlide = 0;
			SlideShowRunning = false;
			Invalidate();
		}

		public bool IsOpened()
		{
			return OpenedFile != null;
		}

		public void CloseDoc()
		{
			OpenedFile = null;
			SlideShowRunning = false;
			Invalidate();
		}

		public void Save()
		{
			SaveCount++;
		}

		public void ProtectDoc( int protection )
		{
			Protection = protection;
			Invalidate();
		}

		public void ViewZoomTo( int zoom )
		{
			Zoom = zoom;
			Invalidate();
		}

		public void SlideShowPlay( bool option )
		{
			SlideShowRunning = true;
			Invalidate();
		}

		/// <summary>
		/// A .pptx holds one ppt/slides/slideN.xml entry a slide.
		/// </summary>
		public int SlideGetCount()
		{
			using ( ZipArchive zip = new ZipArchive( File.OpenRead( OpenedFile ) ) )
				return zip.Entries.Count( entry => Regex.IsMatch( entry.FullName, @"^ppt/slides/slide\d+\.xml$" ) );
		}

		public void SlideGotoPage( int slide )
		{
			CurrentSlide = Math.Max( 0, Math.Min( slide, SlideGetCount() - 1 ) );
			Invalidate();
		}

		public void SlideGotoFirst()
		{
			SlideGotoPage( 0 );
		}

		public void SlideGotoPrevious()
		{
			SlideGotoPage( CurrentSlide - 1 );
		}

		public void SlideGotoNext()
		{
			SlideGotoPage( CurrentSlide + 1 );
		}

		public void SlideGotoLast()
		{
			SlideGotoPage( SlideGetCount() - 1 );
		}

		/// <summary>
		/// A .docx has one page more than the page breaks in its word/document.xml.
		/// </summary>
		public int WordGetPageCount()
		{
			using ( ZipArchive zip = new ZipArchive( File.OpenRead( OpenedFile ) ) )
			using ( StreamReader reader = new StreamReader( zip.GetEntry( "word/document.xml" ).Open() ) )
				return Regex.Matches( reader.ReadToEnd(), Regex.Escape( "<w:br w:type=\"page\"/>" ) ).Count + 1;
		}

		public int WordGetCurrentPageIndex()
		{
			return m_currentPage;
		}

		public void WordGotoItem( WdGoToItem item, WdGoToDirection direction, int page )
		{
			m_currentPage = Math.Max( 0, Math.Min( page, WordGetPageCount() - 1 ) );
			Invalidate();
		}

		public void PrintPreview()
		{
			PreviewCount++;
			Invalidate();
		}

		public void PrintOut( WdPrintOutRange range )
		{
			PrintCount++;
			Invalidate();
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			string state = string.Format( "{0}\nPage {1}, slide {2}, slide show {3}\nProtection {4}, zoom {5}%\nPrinted {6}, previewed {7}, saved {8}",
				OpenedFile, m_currentPage, CurrentSlide, SlideShowRunning, Protection, Zoom, PrintCount, PreviewCount, SaveCount );
			e.Graphics.DrawString( state, Font, Brushes.Black, 4, 4 );
		}
	}
}
