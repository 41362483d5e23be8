using System;

namespace Rallato.Document.CommonUtils.Settings
{
	/// <summary>
	/// The settings a DCSettingsChangedEvent reports as changed; several may be set at once.
	/// </summary>
	[Flags]
	public enum EDCSettingChangedItem
	{
		None = 0,
		DisplayColors = 1
	}
}
