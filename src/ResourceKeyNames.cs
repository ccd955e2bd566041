namespace QuaneniaSoftware.Windows.Controls.Ribbon {

	/// <summary>
	/// Provides the resource identifiers of the <see cref="System.Windows.ComponentResourceKey"/> instances that the ribbon looks up.
	/// </summary>
	public static class ResourceKeyNames {

		/// <summary>
		/// The resource identifier of the <see cref="System.Windows.Style"/> applied to the status bar of a <see cref="RibbonWindow"/>,
		/// that of <see cref="UI.RibbonStyles.StatusBarKey"/>.
		/// </summary>
		public const string StatusBarTemplate = "StatusBarStyleKey";

	}
}
