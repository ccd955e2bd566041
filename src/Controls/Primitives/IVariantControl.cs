namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {
	/// <summary>
	/// Defines methods that allow different size variants for controls.
	/// </summary>
	public interface IVariantControl {
		/// <summary>
		/// Gets or sets the current variant context.
		/// </summary>
		ControlContext Context { get; set; }

		/// <summary>
		/// Gets or sets the current variant size.
		/// </summary>
		VariantSize VariantSize { get; set; }
	}
}
