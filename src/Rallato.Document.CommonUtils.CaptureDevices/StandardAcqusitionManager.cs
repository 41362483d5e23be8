using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Rallato.Common.Documents;
using Rallato.Document.CommonUtils.Import;
using Twain;

namespace Rallato.Document.CommonUtils.CaptureDevices
{
	public delegate void DocumentsAcquiredHandler( string deviceName, List<CapturedDocument> acquired );

	/// <summary>
	/// Offers the acquisition sources (the scanner and files) as menu buttons and hands what a
	/// source acquired to the callback with the source's name.
	/// </summary>
	public class StandardAcqusitionManager
	{
		private const string ACQUIRE = "Acquire";
		private const string IMPORT_FILE = "Import File";
		private const long JPEG_QUALITY = 75;

		private readonly DocumentsAcquiredHandler m_documentsAcquired;
		private bool m_imagesOnly;

		public StandardAcqusitionManager( DocumentsAcquiredHandler documentsAcquired )
		{
			m_documentsAcquired = documentsAcquired;
		}

		/// <summary>
		/// Adds one button a source to the manager's tools and an instance of it to the menu; the
		/// manager's ToolClick runs the clicked source. The third parameter is not used.
		/// </summary>
		public void PopulateInfragisticsAcquireMenuExcludePatPicture( UltraToolbarsManager manager, PopupMenuTool menu, object third )
		{
			manager.Tools.AddRange( new ToolBase[] { NewButton( ACQUIRE, Viewer.Properties.Resources.acquire ), NewButton( IMPORT_FILE, Viewer.Properties.Resources.importFile ) } );
			menu.Tools.AddRange( new ToolBase[] { new ButtonTool( ACQUIRE ), new ButtonTool( IMPORT_FILE ) } );
			manager.ToolClick += new ToolClickEventHandler( Manager_ToolClick );
		}

		private static ButtonTool NewButton( string key, Image image )
		{
			ButtonTool button = new ButtonTool( key );
			button.SharedProps.Caption = key;
			Infragistics.Win.Appearance appearance = new Infragistics.Win.Appearance();
			appearance.Image = image;
			button.SharedProps.AppearancesSmall.Appearance = appearance;
			return button;
		}

		public void RestrictAcqusitionToImageType()
		{
			m_imagesOnly = true;
		}

		/// <summary>
		/// Image captures only are handed on once acquisition is restricted to images; the callback
		/// is called even when none are left.
		/// </summary>
		private void Manager_ToolClick( object sender, ToolClickEventArgs e )
		{
			List<CapturedDocument> acquired;
			if ( e.Tool.Key == ACQUIRE )
			{
				acquired = new Scanner().Acquire().Select( i => new CapturedDocument( i, EDocumentFormat.Image, ECapturedObjectDataFormat.Image ) ).ToList();
			}
			else if ( e.Tool.Key == IMPORT_FILE )
			{
				acquired = ImportFiles();
			}
			else
			{
				return;
			}
			if ( acquired != null )
			{
				m_documentsAcquired( e.Tool.Key, acquired.Where( d => !m_imagesOnly || d.EDocumentFormat == EDocumentFormat.Image ).ToList() );
			}
		}

		/// <summary>
		/// The files chosen in a file dialog, null when it is cancelled.
		/// </summary>
		private List<CapturedDocument> ImportFiles()
		{
			using ( OpenFileDialog dialog = new OpenFileDialog() )
			{
				dialog.Multiselect = true;
				dialog.Filter = m_imagesOnly ? "Images|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff" : "All files|*.*";
				if ( dialog.ShowDialog() != DialogResult.OK )
				{
					return null;
				}
				return dialog.FileNames.Select( f => new CapturedDocument( f, FromFileCapture.GetDocumentFormat( f ), ECapturedObjectDataFormat.Path ) ).ToList();
			}
		}

		/// <summary>
		/// The file's image scaled to fit inside width x height, aspect kept; null when the file
		/// can't be read.
		/// </summary>
		public static Image SafeGetThumbnailFromFile( string fileName, int width, int height )
		{
			try
			{
				using ( Image image = ImageImporter.SafeLoadDisplayImage( fileName ) )
				{
					double scale = Math.Min( width / (double) image.Width, height / (double) image.Height );
					return new Bitmap( image, Math.Max( 1, (int) ( image.Width * scale ) ), Math.Max( 1, (int) ( image.Height * scale ) ) );
				}
			}
			catch ( Exception )
			{
				return null;
			}
		}

		/// <summary>
		/// Writes the image as a JPEG of quality JPEG_QUALITY; false when it can't be written.
		/// </summary>
		public static bool SaveImageWithDocumentCenterCompressionSettings( string fileName, Image image )
		{
			try
			{
				ImageCodecInfo jpeg = ImageCodecInfo.GetImageEncoders().First( c => c.FormatID == ImageFormat.Jpeg.Guid );
				using ( EncoderParameters parameters = new EncoderParameters( 1 ) )
				{
					parameters.Param[0] = new EncoderParameter( Encoder.Quality, JPEG_QUALITY );
					image.Save( fileName, jpeg, parameters );
				}
				return true;
			}
			catch ( Exception )
			{
				return false;
			}
		}
	}
}
