using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Rallato.Common.Documents;
using Xunit;

[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace Rallato.Document.Viewer.Tests
{
	/// <summary>
	/// Shows controls on a form under Xvfb, answers modal dialogs and makes scratch folders.
	/// </summary>
	static class Ui
	{
		public static Form Show( Control control )
		{
			Form form = new Form { Width = 640, Height = 480 };
			control.Dock = DockStyle.Fill;
			form.Controls.Add( control );
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static T Find<T>( Control parent ) where T : Control
		{
			foreach ( Control child in parent.Controls )
			{
				T found = child as T ?? Find<T>( child );
				if ( found != null )
					return found;
			}
			return null;
		}

		/// <summary>
		/// Clicks the button with the given text on the next modal form that opens, and records
		/// the texts it shows (Mono keeps a message box's message in its field msgbox_text) in the
		/// returned holder.
		/// </summary>
		public static string[] AnswerDialog( string buttonText )
		{
			string[] seen = new string[1];
			WhenDialog( dialog =>
			{
				Button button = FindAll<Button>( dialog ).FirstOrDefault( b => b.Text.Replace( "&", "" ) == buttonText );
				if ( button == null )
					return false;
				object message = dialog.GetType().GetField( "msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance )?.GetValue( dialog );
				seen[0] = message + "\n" + string.Join( "\n", FindAll<Control>( dialog ).Select( c => c.Text ) );
				button.PerformClick();
				return true;
			} );
			return seen;
		}

		/// <summary>
		/// Hands the modal form to answer every 50 ms until answer returns true.
		/// </summary>
		public static void WhenDialog( Func<Form, bool> answer )
		{
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += ( s, e ) =>
			{
				timer.Stop();
				Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault( f => f.Modal );
				if ( dialog == null || !answer( dialog ) )
					timer.Start();
			};
			timer.Start();
		}

		public static System.Collections.Generic.IEnumerable<T> FindAll<T>( Control parent ) where T : Control
		{
			foreach ( Control child in parent.Controls )
			{
				if ( child is T )
					yield return (T) child;
				foreach ( T inner in FindAll<T>( child ) )
					yield return inner;
			}
		}

		public static string NewFolder()
		{
			string folder = Path.Combine( Path.GetTempPath(), "viewer-tests", Path.GetRandomFileName() );
			Directory.CreateDirectory( folder );
			return folder;
		}

		public static string WriteFile( string folder, string name, string text )
		{
			string path = Path.Combine( folder, name );
			File.WriteAllText( path, text );
			return path;
		}
	}

	/// <summary>
	/// A document that its host hands in for viewing only: not an IEditableDocument.
	/// </summary>
	class ViewOnlyDocument : IDocument
	{
		readonly IDocument m_document;

		public ViewOnlyDocument( IDocument document )
		{
			m_document = document;
		}

		public EDocumentFormat DocumentFormat { get { return m_document.DocumentFormat; } }
		public IList<IDocumentPage> DocumentPages { get { return m_document.DocumentPages; } }
		public int NumberOfPages { get { return m_document.NumberOfPages; } }
	}
}
