using System;
using System.Drawing;
using System.Windows.Forms;

namespace Rallato.Document.CommonUtils.ImageForms
{
	public class FullScreenForm : Form
	{
		public static void Launch( Image image ) { throw new NotImplementedException(); }
	}
}
