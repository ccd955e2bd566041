namespace QuaneniaSoftware.Windows.Controls.Ribbon {

	/// <summary>
	/// Provides the messages of the exceptions thrown by the ribbon.
	/// </summary>
	internal static class ExceptionStrings {
		internal const string InvalidApplicationMenuItems = "An ApplicationMenu cannot contain an ApplicationMenu, ButtonGroup, ContextualTabGroup, Group, Menu, Ribbon, RowPanel, StackPanel or Tab.";
	}
}
