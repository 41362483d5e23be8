/*
 * Placeholder viewer that shows a fixed picture over a vertical gradient taken from the display
 * settings, stores the document without reading it, and reports no format, no editing and no
 * changes. A subscription to the static settings-changed event keeps the gradient in step with the
 * settings until Dispose removes it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Rallato.Common.ReportViewControl;
using Rallato.Common.Documents;
using Rallato.Document.CommonUtils.Settings;


namespace Rallato.Document.Viewer
{
	public class UnsupportedControl : System.Windows.Forms.UserControl, IDocumentViewControl
	{
		#region instance Fields
		IDocument m_document;
		#endregion

		#region Component Designer generated code
		private Infragistics.Win.UltraWinEditors.UltraPictureBox ultraPictureBox1;
		#endregion

		private System.ComponentModel.IContainer components;

		public UnsupportedControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The top and bottom display colours are the two gradient stops, filling the client
			// area from top to bottom.
			this.ultraPictureBox1.Appearance.BackColor = Rallato.Document.CommonUtils.Settings.DCSettingsManager.DisplayColor_Top;
			this.ultraPictureBox1.Appearance.BackColor2 = Rallato.Document.CommonUtils.Settings.DCSettingsManager.DisplayColor_Bottom;
			this.ultraPictureBox1.Appearance.BackGradientAlignment = Infragistics.Win.GradientAlignment.Client;
			this.ultraPictureBox1.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;

			// The static event keeps a reference to this control until the handler is removed in
			// Dispose.
			DCSettingsManager.DCSettingsChangedEvent +=new Rallato.Document.CommonUtils.Settings.DCSettingsManager.DCSettingChanged( DCSettingsManager_DCSettingsChangedEvent);
		}

		/// <summary>
		/// Every change, whatever changedItem is, reloads both colours and repaints.
		/// </summary>
		private void DCSettingsManager_DCSettingsChangedEvent(  EDCSettingChangedItem changedItem )
		{
			this.ultraPictureBox1.Appearance.BackColor = Rallato.Document.CommonUtils.Settings.DCSettingsManager.DisplayColor_Top;
			this.ultraPictureBox1.Appearance.BackColor2 = Rallato.Document.CommonUtils.Settings.DCSettingsManager.DisplayColor_Bottom;
			Refresh();
		}

		#region IDocumentViewControl implementation
		public bool EditModeEnabled
		{
			get
			{
				return false;
			}
			// The setter ignores its value, so edit mode can never be turned on.
			set
			{
			}
		}
		public bool ContentModified
		{
			get
			{
				return false;
			}
		}
		public EDocumentFormat Format
		{
			get
			{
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
				m_document = value;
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
			// Removing with a new delegate works because delegates compare equal by target and
			// method. It sits outside the disposing check, so it also runs when disposing is
			// false.
			DCSettingsManager.DCSettingsChangedEvent -= new Rallato.Document.CommonUtils.Settings.DCSettingsManager.DCSettingChanged( DCSettingsManager_DCSettingsChangedEvent );
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UnsupportedControl));
			this.ultraPictureBox1 = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
			this.SuspendLayout();
			// 
			// ultraPictureBox1
			// 
			this.ultraPictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.ultraPictureBox1.BorderShadowColor = System.Drawing.Color.Empty;
			this.ultraPictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraPictureBox1.Image = ((object)(resources.GetObject("ultraPictureBox1.Image")));
			this.ultraPictureBox1.Location = new System.Drawing.Point(0, 0);
			this.ultraPictureBox1.Name = "ultraPictureBox1";
			this.ultraPictureBox1.Size = new System.Drawing.Size(249, 263);
			this.ultraPictureBox1.TabIndex = 0;
			// 
			// UnsupportedControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ultraPictureBox1);
			this.Name = "UnsupportedControl";
			this.Size = new System.Drawing.Size(249, 263);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
