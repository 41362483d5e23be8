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
				DCSettingsChangedEvent?.Invoke( EDCSettingChangedItem.DisplayColors );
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
				DCSettingsChangedEvent?.Invoke( EDCSettingChangedItem.DisplayColors );
			}
		}

		/// <summary>
		/// The image viewer's zoom settings: the step of Zoom In and Zoom Out in percent, and
		/// whether a double click shows the image full screen.
		/// </summary>
		public static class Zoom
		{
			public static int ZoomFactor { get; set; } = 10;
			public static bool ViewFullScreenOnDClick { get; set; } = true;
		}
	}
}
