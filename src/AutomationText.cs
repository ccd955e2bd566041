namespace QuaneniaSoftware.Windows.Controls.Ribbon {

	/// <summary>
	/// Provides the default names that the ribbon's controls expose to UI Automation.
	/// </summary>
	internal static class AutomationText {
		internal const string QuickAccessToolBarName = "Quick Access Toolbar";
	}
}
