namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {

	/// <summary>
	/// Represents layout behaviors on the items of a <see cref="ColorPickerGallery"/>.
	/// </summary>
	public enum ColorPickerGalleryItemLayoutBehavior {
		
		/// <summary>
		/// Default.
		/// </summary>
		Default,

		/// <summary>
		/// The item is a shaded item.
		/// </summary>
		Shaded,

		/// <summary>
		/// The item is the first item of a group.
		/// </summary>
		GroupStart,

		/// <summary>
		/// The item is an inner item of a group.
		/// </summary>
		GroupInner,

		/// <summary>
		/// The item is the last item of a group.
		/// </summary>
		GroupEnd,
	}
}
