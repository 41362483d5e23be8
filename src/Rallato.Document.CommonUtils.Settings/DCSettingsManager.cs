using System.Drawing;

namespace Rallato.Document.CommonUtils.Settings
{
	/// <summary>
	/// The document center's display settings. Setting a display colour raises
	/// DCSettingsChangedEvent with DisplayColors.
	/// </summary>
	public class DCSettingsManager
	{
		public delegate void DCSettingChanged( EDCSettingChangedItem changedItem );

		public static event DCSettingChanged DCSettingsChangedEvent;

		static Color m_displayColorTop = Color.White;
		static Color m_displayColorBottom = Color.LightSteelBlue;

		public static Color DisplayColor_Top
		{
			get
			{
				return m_displayColorTop;
			}
			set
			{
				m_displayColorTop = value;
				if ( DCSettingsChangedEvent != null ) DCSettingsChangedEvent( EDCSettingChangedItem.DisplayColors );
			}
		}

		public static Color DisplayColor_Bottom
		{
			get
			{
				return m_displayColorBottom;
			}
			set
			{
				m_displayColorBottom = value;
				if ( DCSettingsChangedEvent != null ) DCSettingsChangedEvent( EDCSettingChangedItem.DisplayColors );
			}
		}

		/// <summary>
		/// The image viewer's zoom settings: the step of Zoom In and Zoom Out in percent, and
		/// whether a double click shows the image full screen.
		/// </summary>
		public static class Zoom
		{
			static int m_zoomFactor = 10;
			static bool m_viewFullScreenOnDClick = true;

			public static int ZoomFactor
			{
				get
				{
					return m_zoomFactor;
				}
				set
				{
					m_zoomFactor = value;
				}
			}

			public static bool ViewFullScreenOnDClick
			{
				get
				{
					return m_viewFullScreenOnDClick;
				}
				set
				{
					m_viewFullScreenOnDClick = value;
				}
			}
		}
	}
}
