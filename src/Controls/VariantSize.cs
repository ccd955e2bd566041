namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {

	/// <summary>
	/// Represents the different size variants of a control.
	/// </summary>
	public enum VariantSize {
		Collapsed,
		Small,
		Medium,
		Large,
	}
}
