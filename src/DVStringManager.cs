/*
 * Resolves display strings by ID from a resource set embedded in the executing assembly, reporting
 * any lookup exception to the user and the console.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Reflection;

namespace Rallato.Document.Viewer
{
	public class DVStringManager
	{
		
		public DVStringManager()
		{
			
		}
		private static ResourceManager ResMgr = 
			new ResourceManager( "Rallato.Document.Viewer.StringResource", 
			Assembly.GetExecutingAssembly() );

		public static string GetString( string StringID )
		{
			string StringText;
			try
			{
			 StringText = ResMgr.GetString( StringID );
			}
			catch( Exception e )
			{
				// No space is inserted, so the ID "Save" yields "Savenot Found".
				StringText = StringID + "not Found";
				MessageBox.Show( StringText );

				Console.WriteLine( "Error looking up string " + e.Message );
			}
			return StringText;
		}
	}
}
