// Stand-in for the type of the same name in the maker's shared library, which can't be had.

namespace QuaneniaSoftware.Windows.Controls {
	/// <summary>
	/// Specifies the directions in which the user may resize a control.
	/// </summary>
	public enum ControlResizeMode {

		/// <summary>
		/// The control can't be resized.
		/// </summary>
		None,

		/// <summary>
		/// The control can be resized horizontally.
		/// </summary>
		Horizontal,

		/// <summary>
		/// The control can be resized vertically.
		/// </summary>
		Vertical,

		/// <summary>
		/// The control can be resized both horizontally and vertically.
		/// </summary>
		Both,

	}
}
