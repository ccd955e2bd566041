namespace QuaneniaSoftware.Windows.Controls.Ribbon {

	/// <summary>
	/// Represents the edges of a window from which a resize can be started.
	/// </summary>
	/// <remarks>
	/// The values are the edge codes that Windows adds to <c>SC_SIZE</c> (the <c>WMSZ_*</c> values).
	/// </remarks>
	internal enum ResizeOperation {

		/// <summary>
		/// No resize.
		/// </summary>
		None = 0,

		/// <summary>
		/// Resize from the left edge.
		/// </summary>
		Left = 1,

		/// <summary>
		/// Resize from the right edge.
		/// </summary>
		Right = 2,

		/// <summary>
		/// Resize from the top edge.
		/// </summary>
		Top = 3,

		/// <summary>
		/// Resize from the top left corner.
		/// </summary>
		TopLeft = 4,

		/// <summary>
		/// Resize from the top right corner.
		/// </summary>
		TopRight = 5,

		/// <summary>
		/// Resize from the bottom edge.
		/// </summary>
		Bottom = 6,

		/// <summary>
		/// Resize from the bottom left corner.
		/// </summary>
		BottomLeft = 7,

		/// <summary>
		/// Resize from the bottom right corner.
		/// </summary>
		BottomRight = 8,
	}
}
