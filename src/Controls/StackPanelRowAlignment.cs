namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {

	/// <summary>
	/// Represents alignment of rows within a <see cref="StackPanel"/>.
	/// </summary>
	public enum StackPanelRowAlignment {
		
		/// <summary>
		/// Align top.
		/// </summary>
		Top,

		/// <summary>
		/// Align center.
		/// </summary>
		Center,
	}
}
