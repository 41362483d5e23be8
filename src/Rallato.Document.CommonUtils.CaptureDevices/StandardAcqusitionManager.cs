using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;

namespace Rallato.Document.CommonUtils.CaptureDevices
{
	public delegate void DocumentsAcquiredHandler( string deviceName, List<CapturedDocument> acquired );

	public class StandardAcqusitionManager
	{
		public StandardAcqusitionManager( DocumentsAcquiredHandler documentsAcquired ) { throw new NotImplementedException(); }
		public void PopulateInfragisticsAcquireMenuExcludePatPicture( UltraToolbarsManager manager, PopupMenuTool menu, object third ) { throw new NotImplementedException(); }
		public void RestrictAcqusitionToImageType() { throw new NotImplementedException(); }
		public static Image SafeGetThumbnailFromFile( string fileName, int width, int height ) { throw new NotImplementedException(); }
		public static bool SaveImageWithDocumentCenterCompressionSettings( string fileName, Image image ) { throw new NotImplementedException(); }
	}
}
