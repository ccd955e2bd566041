// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Represents a named group of theme resources and the colour that tints them.
	/// </summary>
	/// <seealso cref="TintedResourceDictionary"/>
	public class TintGroup {

		/// <summary>
		/// Initializes a new instance of the <see cref="TintGroup"/> class.
		/// </summary>
		/// <param name="name">The name of the group.</param>
		/// <param name="color">The colour that tints the resources of the group.</param>
		public TintGroup(string name, Color color) {
			Name = name;
			Color = color;
		}

		/// <summary>
		/// Gets the colour that tints the resources of the group.
		/// </summary>
		/// <value>The colour that tints the resources of the group.</value>
		public Color Color { get; private set; }

		/// <summary>
		/// Gets the name of the group.
		/// </summary>
		/// <value>The name of the group.</value>
		public string Name { get; private set; }

	}
}
