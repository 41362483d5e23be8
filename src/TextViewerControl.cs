/*
 * Shows and edits plain-text or RTF content held as a string in the first page of an IDocument, in
 * a rich text box that starts read-only. Edit mode is the box's ReadOnly flag: entering it locks
 * the page file, and leaving it unlocks the file and saves if the text differs from the snapshot
 * taken at load or last save. ControlString converts between the box and the page data according
 * to format.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Rallato.Common.ReportViewControl;
using Rallato.Common.Documents;


namespace Rallato.Document.Viewer
{
	public class TextViewerControl : System.Windows.Forms.UserControl, IDocumentViewControl
	{
		/// <summary>
		/// Read back from the box after each assignment, so normalisation the box applies to
		/// incoming text never counts as a change.
		/// </summary>
		string m_orginalText;
		IDocument m_document;
		#region Component Designer generated code
		private System.Windows.Forms.RichTextBox richEditor1;
		#endregion

		private System.ComponentModel.IContainer components;

		public TextViewerControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.richEditor1.ReadOnly = true;
		}
	
		#region IDocumentViewControl implementation
		public bool EditModeEnabled
		{
			get
			{
				return !this.richEditor1.ReadOnly;
			}
			set
			{
				if ( value != this.EditModeEnabled )
				{
					// With no editable, unlocked document this does nothing and the box stays
					// read-only.
					if ( value && this.DocumentCanBeEdited )
					{
						this.richEditor1.ReadOnly = false;
						(m_document as IEditableDocument).LockPageFile();
					}
					else if ( !value )
					{
						this.richEditor1.ReadOnly = true;

						if ( m_document != null )
						{
							(m_document as IEditableDocument).UnlockPageFile();

							// The page file is unlocked before this save, which writes only if the
							// text differs from the snapshot.
							this.SaveChanges( false );
						}
					}
				}
			}
		}

		private string ControlString
		{
			get
			{
				// PlainText uses Text; every other format, including Unknown when there is no
				// document, uses Rtf.
				if ( this.Format == EDocumentFormat.PlainText )
				{
					return this.richEditor1.Text;
				}
				else
					return this.richEditor1.Rtf;
			}
			set
			{
				if ( value == null )
				{
					this.richEditor1.Text = String.Empty;
					this.m_orginalText = String.Empty;
				}
				else
				{
					// Formats other than PlainText and Rtf leave both the box and the snapshot
					// unchanged.
					if ( this.Format == EDocumentFormat.PlainText )
					{
						// Convert cr/lf to lf to be consistent with textbox
						this.richEditor1.Text = value.Replace( "\r\n", "\n" );
						// Input "a\r\nb" is stored as "a\nb" in the box and the snapshot alike, so
						// it is not seen as modified.
						this.m_orginalText = this.richEditor1.Text;
					}
					else if ( this.Format == EDocumentFormat.Rtf )
					{
						this.richEditor1.Rtf = value;
						this.m_orginalText = this.richEditor1.Rtf;
					}
				}
			}
		}

		/// <summary>
		/// Nothing is written when the document has no pages; otherwise the snapshot is retaken
		/// after SavePageFile.
		/// </summary>
		private void SaveChanges( bool saveEvenIfContentModifiedIsFalse )
		{
			if ( this.ContentModified || saveEvenIfContentModifiedIsFalse )
			{
				if ( (this.m_document.DocumentPages != null) && (this.m_document.DocumentPages.Count > 0) )
				{
					this.m_document.DocumentPages[0].PageData = this.ControlString;
					(this.m_document as IEditableDocument).DocumentPageModified = true;
					(this.m_document as IEditableDocument).SavePageFile();	// this will save the file since DocumentPageModified is true
					this.m_orginalText = this.ControlString;
				}
			}
		}

		private bool DocumentCanBeEdited
		{
			get
			{
				if ( (m_document == null) || !(m_document is IEditableDocument) || (m_document as IEditableDocument).IsLocked )
					return false;
				else
					return true;
			}
		}
		public bool ContentModified
		{
			get
			{
				if ( m_orginalText != this.ControlString )
					return true;
				else
					return false;
			}
		}
	
		public EDocumentFormat Format
		{
			get
			{
				if ( m_document != null )
					return m_document.DocumentFormat;
				else
					return EDocumentFormat.Unknown;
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
				if ( m_document != value )
				{
					// Document has changed, so we may need to do some work. Edit mode is left
					// while m_document is still the old document, which saves and unlocks it.
					this.EditModeEnabled = false;
					if ( ( m_document != null) && this.ContentModified )
					{
						this.SaveChanges( false );
					}

					m_document = value;
					
					if ( m_document != null )
					{
						// A document with no pages leaves the previous document's text and
						// snapshot in the box.
						if ( m_document.DocumentPages.Count > 0 )
						{
							// Non-string page data becomes null through the as cast, which clears
							// the box.
							this.ControlString = m_document.DocumentPages[0].PageData as string;
						}
					}

					if ( m_document == null )
						this.ControlString = null;
				}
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
			this.richEditor1 = new System.Windows.Forms.RichTextBox();
			this.SuspendLayout();
			// 
			// richEditor1
			// 
			this.richEditor1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richEditor1.Location = new System.Drawing.Point(0, 0);
			this.richEditor1.MaxLength = 10240;
			this.richEditor1.Name = "richEditor1";
			this.richEditor1.Size = new System.Drawing.Size(150, 150);
			this.richEditor1.TabIndex = 0;
			this.richEditor1.Text = "";
			// 
			// TextViewerControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.richEditor1);
			this.Name = "TextViewerControl";
			this.ResumeLayout(false);

		}
		#endregion
	}

}
