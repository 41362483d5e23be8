/*
 * Shows a PDF file, whose path is the first page's data, in an embedded PDF control and serves
 * paging, printing and zoom through the viewer interfaces. PDFs are view-only, and asking for edit
 * mode only shows a message. Each Document assignment clears the printed flag that both print
 * methods set, and the thumbnail pane follows ShowPagesBar.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Rallato.Common.ReportViewControl;
using Rallato.Common.Documents;
using System.IO;


namespace Rallato.Document.Viewer
{
	public class PDFViewControl : System.Windows.Forms.UserControl, IDocumentViewControl, IRptViewControl
	{
		#region instance fields
		IDocument m_document;
		bool m_documentPrinted;
		/// <summary>
		/// Starts true but the constructor sets it false, so the thumbnail pane stays off until
		/// ShowPagesBar is set.
		/// </summary>
		bool m_showPageList = true;
		#endregion

		private System.ComponentModel.IContainer components;
		private AxAcroPDFLib.AxAcroPDF axAcroPDF1;
		public PDFViewControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.m_showPageList =false;
			this.axAcroPDF1.setPageMode("none");
		}
	
		#region IDocumentViewControl implementation
		public bool EditModeEnabled
		{
			get
			{
				return false;
			}
			set
			{
				if ( value )
				{
					MessageBox.Show( "PDF documents may not be edited", "Pelnero Dental Systems" );
				}
			}
		}
		public bool ContentModified
		{
			get
			{
				// Unfortunately, we can't tell if the content has been modified or not, so just 
				// return false
				return false;
			}
		}
		public EDocumentFormat Format
		{
			get
			{
				return EDocumentFormat.PDF;
			}
		}

		public IDocument Document
		{
			get
			{
				return m_document;
			}
			set
			{
				// There is no same-instance check, so every assignment reloads the file and resets
				// the printed flag.
				m_documentPrinted = false;
				m_document = value;

				if ( m_document != null )
				{
					// This direct cast throws InvalidCastException for non-string page data before
					// the path is checked.
					string fileName = (string) m_document.DocumentPages[0].PageData;


					// Null, empty or nonexistent paths throw, leaving the new document stored but
					// not loaded.
					if ((fileName == null) || (fileName.Length == 0) || (!File.Exists( fileName )))
						throw new System.InvalidOperationException( "PDF file corrupted or missing" );

					axAcroPDF1.LoadFile( m_document.DocumentPages[0].PageData as string );
					this.axAcroPDF1.Show();

					// The thumbnail pane is reapplied after each load only when ShowPagesBar is
					// on.
					if ( this.m_showPageList)
					{
						this.ShowPagesBar = true;	
					}
				
				}
				else
				{
					// With no document the PDF control is hidden; the next successful load shows
					// it again.
					this.axAcroPDF1.Hide();
				}

				// We need to do this always preventing the toolbar from showing up
				// because it interferes with the scroll behavior of keywhiz
				axAcroPDF1.setShowToolbar( false );
			}
		}

		/// <summary>
		/// True sets the "thumbs" page mode and false sets "none"; the value is kept even when no
		/// file is loaded.
		/// </summary>
		public bool ShowPagesBar
		{
			get
			{
				return this.m_showPageList;
			}
			set
			{
				this.m_showPageList = value;
				
				if ( !value )
				{
					this.axAcroPDF1.setPageMode("none");
				}
				else
				{
					this.axAcroPDF1.setPageMode("thumbs");
				}
			}
		}
		#endregion

		#region IRptViewControl implementation

		public System.Windows.Forms.Control ViewControl
		{
			get
			{
				return this;
			}
			set
			{
				throw new System.Exception( "The method or operation is not implemented." );
			}
		}

		public event Rallato.Common.ReportViewControl.DocumentStateChanged OnDocumentStateChanged;

		public EDocLoadState GetDocumentState()
		{
			throw new System.Exception( "The method or operation is not implemented." );
		}

		public void FirstPage()
		{
			this.axAcroPDF1.gotoFirstPage();
		}

		public void PreviousPage()
		{
			this.axAcroPDF1.gotoPreviousPage();
		}

		public void NextPage()
		{
			this.axAcroPDF1.gotoNextPage();
		}

		public void LastPage()
		{
			this.axAcroPDF1.gotoLastPage();
		}

		public void GotoPageN( int newPageNumber )
		{
			this.axAcroPDF1.setCurrentPage( newPageNumber );
		}

		/// <summary>
		/// The printed flag is set after printWithDialog returns, with no check of what the user
		/// chose in the dialog.
		/// </summary>
		public void Print()
		{
			this.axAcroPDF1.printWithDialog();
			m_documentPrinted = true;
		}

		public void PrintWithoutView()
		{
			this.axAcroPDF1.printAll();
			m_documentPrinted = true;
		}

		public bool DocumentPrinted
		{
			get
			{
				return this.m_documentPrinted;
			}
		}

		/// <summary>
		/// Reports 1 whatever the file's actual page count.
		/// </summary>
		public int NumberOfPages
		{
			get
			{
				return 1;
			}
		}

		public int CurrentPage
		{
			get
			{
				throw new System.Exception( "The method or operation is not implemented." );
			}
		}

		public int ZoomPercent
		{
			get
			{
				throw new System.Exception( "The method or operation is not implemented." );
			}
			// The value is passed straight to the PDF control with no range check and is not
			// stored.
			set
			{
				this.axAcroPDF1.setZoom( value );
			}
		}

		public EZoomOptions ZoomState
		{
			get
			{
				throw new System.Exception( "The method or operation is not implemented." );
			}
			set
			{
				throw new System.Exception( "The method or operation is not implemented." );
			}
		}
		#endregion
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{

					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDFViewControl));
			this.axAcroPDF1 = new AxAcroPDFLib.AxAcroPDF();
			((System.ComponentModel.ISupportInitialize)(this.axAcroPDF1)).BeginInit();
			this.SuspendLayout();
			// 
			// axAcroPDF1
			// 
			this.axAcroPDF1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.axAcroPDF1.Enabled = true;
			this.axAcroPDF1.Location = new System.Drawing.Point(0, 0);
			this.axAcroPDF1.Name = "axAcroPDF1";
			this.axAcroPDF1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axAcroPDF1.OcxState")));
			this.axAcroPDF1.Size = new System.Drawing.Size(150, 150);
			this.axAcroPDF1.TabIndex = 0;
			// 
			// PDFViewControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.axAcroPDF1);
			this.Name = "PDFViewControl";
			((System.ComponentModel.ISupportInitialize)(this.axAcroPDF1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
