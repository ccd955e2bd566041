namespace QuaneniaSoftware.Windows.Controls.Ribbon {

	/// <summary>
	/// Represents the locations of the quick access toolbar.
	/// </summary>
	public enum QuickAccessToolBarLocation {

		/// <summary>
		/// Not displayed.
		/// </summary>
		None,

		/// <summary>
		/// Displayed above the ribbon.
		/// </summary>
		Above,

		/// <summary>
		/// Displayed below the ribbon.
		/// </summary>
		Below,
	}
}
