using System;
using System.Windows.Forms;

namespace Rallato.Document.CommonUtils.Controls
{
	/// <summary>
	/// A drop-down list of zooms: the two fits, then fixed percents. A percent set from outside
	/// the list is added as its own entry.
	/// </summary>
	public class PreviewZoomCombo : UserControl
	{
		static readonly int[] Percents = { 25, 50, 75, 100, 125, 150, 200, 300, 400 };

		readonly ComboBox m_combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
		bool m_includeNone;

		public event EventHandler ValueChanged;

		public PreviewZoomCombo()
		{
			Controls.Add( m_combo );
			Height = m_combo.Height;
			FillList();
			m_combo.SelectedIndexChanged += ( s, e ) => { if ( ValueChanged != null ) ValueChanged( this, EventArgs.Empty ); };
		}

		/// <summary>
		/// Adds an empty first entry, for which SelectedPreviewZoom is null.
		/// </summary>
		public bool IncludeNone
		{
			get
			{
				return m_includeNone;
			}
			set
			{
				if ( value != m_includeNone )
				{
					m_includeNone = value;
					FillList();
				}
			}
		}

		public ZoomPreviewFactor SelectedPreviewZoom
		{
			get
			{
				return m_combo.SelectedItem as ZoomPreviewFactor;
			}
			set
			{
				if ( !m_combo.Items.Contains( value ) )
				{
					m_combo.Items.Add( value );
				}
				m_combo.SelectedIndex = m_combo.Items.IndexOf( value );
			}
		}

		private void FillList()
		{
			m_combo.Items.Clear();
			if ( m_includeNone )
			{
				m_combo.Items.Add( string.Empty );
			}
			m_combo.Items.Add( ZoomPreviewFactor.WholeDocument );
			m_combo.Items.Add( ZoomPreviewFactor.DocumentWidth );
			foreach ( int percent in Percents )
			{
				m_combo.Items.Add( new ZoomPreviewFactor( percent ) );
			}
			SelectedPreviewZoom = ZoomPreviewFactor.WholeDocument;
		}
	}
}
