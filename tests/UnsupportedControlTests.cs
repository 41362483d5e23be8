/*
 * Checks that the placeholder picture box inside UnsupportedControl takes its background from the
 * shared top display colour, even when that colour changes while the control is shown.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Rallato.Document.CommonUtils.Settings;
using Xunit;

namespace Rallato.Document.Viewer.Tests
{
	public class UnsupportedControlTests
	{
		[Fact]
		public void ThePlaceholderFollowsADisplayColourChange()
		{
			Color top = DCSettingsManager.DisplayColor_Top;
			UnsupportedControl viewer = new UnsupportedControl();
			using ( Form form = Ui.Show( viewer ) )
			{
				try
				{
					DCSettingsManager.DisplayColor_Top = Color.DarkRed;
					Assert.Equal( Color.DarkRed, Ui.Find<UltraPictureBox>( viewer ).Appearance.BackColor );
				}
				finally
				{
					// The colour is a shared static setting, so it is restored even when the
					// assertion fails, leaving later tests unaffected.
					DCSettingsManager.DisplayColor_Top = top;
				}
			}
		}
	}
}
