namespace QuaneniaSoftware.Windows.Controls.Ribbon {

	/// <summary>
	/// Provides constant values of the ribbon's user interface.
	/// </summary>
	internal static class UIConstants {
		internal const string KeyTipAccessMenu = "F";
	}
}
