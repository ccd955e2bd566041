namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {

	/// <summary>
	/// Represents behaviors on a <see cref="RibbonGallery"/>.
	/// </summary>
	public enum RibbonGalleryVariantBehavior {
		
		/// <summary>
		/// Default.
		/// </summary>
		Default,

		/// <summary>
		/// The item does not allow collapsing.
		/// </summary>
		NoCollapse,

		/// <summary>
		/// The item does not allow automatic display of multiple variant sizes.
		/// </summary>
		NoAutoSize,

		/// <summary>
		/// The item does not allow collapsing nor automatic display of multiple variant sizes.
		/// </summary>
		NoCollapseNoAutoSize,
	}
}
