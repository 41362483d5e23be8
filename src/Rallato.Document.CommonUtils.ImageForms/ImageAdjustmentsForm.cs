/*
 * Builds a fixed-size dialog with two sliders. Each slider runs from -100 to 100, with ticks every
 * 25, and the dialog exposes their positions as Brightness and Contrast. OK and Cancel set the
 * dialog result, and Enter and Escape press them through AcceptButton and CancelButton.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Document.CommonUtils.ImageForms
{
	/// <summary>
	/// Asks for the brightness and contrast of ImageEditor.ImageAdjustments, each -100..100.
	/// </summary>
	class ImageAdjustmentsForm : Form
	{
		/// <summary>
		/// These are field initialisers, so both sliders exist before the constructor adds them.
		/// The argument is only the top offset: 10 and 70 place each slider beside its label at 15
		/// and 75.
		/// </summary>
		readonly TrackBar m_brightness = NewTrackBar( 10 );
		readonly TrackBar m_contrast = NewTrackBar( 70 );

		public ImageAdjustmentsForm()
		{
			Text = "Image Adjustments";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size( 330, 170 );
			Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point( 160, 135 ) };
			Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point( 245, 135 ) };
			Controls.AddRange( new Control[] { new Label { Text = "Brightness", Location = new Point( 10, 15 ) }, m_brightness,
				new Label { Text = "Contrast", Location = new Point( 10, 75 ) }, m_contrast, ok, cancel } );
			AcceptButton = ok;
			CancelButton = cancel;
		}

		private static TrackBar NewTrackBar( int top )
		{
			return new TrackBar { Minimum = -100, Maximum = 100, TickFrequency = 25, Location = new Point( 110, top ), Width = 210 };
		}

		public int Brightness
		{
			get
			{
				// This reads the slider directly, so it starts at TrackBar's default of 0. It
				// still gives the slider's position after Cancel.
				return m_brightness.Value;
			}
		}

		public int Contrast
		{
			get
			{
				return m_contrast.Value;
			}
		}
	}
}
