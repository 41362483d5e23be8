// Stand-in for Acrobat's PDF ActiveX control: keeps the file, page, mode, zoom and prints, and paints them as text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AxAcroPDFLib
{
	public class AxAcroPDF : Control, ISupportInitialize
	{
		public AxHost.State OcxState { get; set; }
		public string LoadedFile { get; private set; }
		public string PageMode { get; private set; }
		public bool ShowToolbar { get; private set; }
		public int CurrentPage { get; private set; }
		public int PageCount { get; private set; }
		public float Zoom { get; private set; }
		public int PrintCount { get; private set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// Pages are the file's "/Type /Page" objects; the "/Type /Pages" tree nodes are not counted.
		/// A file opens on its first page without the thumbnail pane.
		/// </summary>
		public void LoadFile( string fileName )
		{
			string text = File.ReadAllText( fileName, Encoding.GetEncoding( 28591 ) );
			LoadedFile = fileName;
			PageCount = Regex.Matches( text, @"/Type\s*/Page(?!s)" ).Count;
			PageMode = "none";
			setCurrentPage( 1 );
		}

		public void setPageMode( string mode )
		{
			PageMode = mode;
			Invalidate();
		}

		public void setShowToolbar( bool on )
		{
			ShowToolbar = on;
			Invalidate();
		}

		public void gotoFirstPage()
		{
			setCurrentPage( 1 );
		}

		public void gotoPreviousPage()
		{
			setCurrentPage( CurrentPage - 1 );
		}

		public void gotoNextPage()
		{
			setCurrentPage( CurrentPage + 1 );
		}

		public void gotoLastPage()
		{
			setCurrentPage( PageCount );
		}

		/// <summary>
		/// Pages run from 1 to PageCount; a number outside is moved to the nearest end.
		/// </summary>
		public void setCurrentPage( int page )
		{
			CurrentPage = Math.Min( Math.Max( page, 1 ), PageCount );
			Invalidate();
		}

		public void printWithDialog()
		{
			printAll();
		}

		public void printAll()
		{
			PrintCount++;
			Invalidate();
		}

		public void setZoom( float percent )
		{
			Zoom = percent;
			Invalidate();
		}

		protected override void OnPaint( PaintEventArgs e )
		{
			string state = string.Format( "{0}\nPage {1} of {2}\nPage mode {3}, toolbar {4}\nZoom {5}%, printed {6} times",
				LoadedFile, CurrentPage, PageCount, PageMode, ShowToolbar, Zoom, PrintCount );
			e.Graphics.DrawString( state, Font, Brushes.Black, 4, 4 );
		}
	}
}
