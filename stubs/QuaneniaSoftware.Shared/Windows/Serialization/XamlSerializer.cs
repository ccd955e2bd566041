// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System.Windows.Markup;

namespace QuaneniaSoftware.Windows.Serialization {
	/// <summary>
	/// Saves an object graph as XAML text and loads it back, through <see cref="XamlWriter"/> and <see cref="XamlReader"/>.
	/// </summary>
	public class XamlSerializer {

		/// <summary>
		/// Initializes a new instance of the <see cref="XamlSerializer"/> class.
		/// </summary>
		public XamlSerializer() {}

		/// <summary>
		/// Loads an object graph from XAML text.
		/// </summary>
		/// <param name="text">The XAML text.</param>
		/// <returns>The root of the object graph.</returns>
		public object LoadFromString(string text) {
			return XamlReader.Parse(text);
		}

		/// <summary>
		/// Saves an object graph as XAML text.
		/// </summary>
		/// <param name="obj">The root of the object graph.</param>
		/// <returns>The XAML text.</returns>
		public string SaveToString(object obj) {
			return XamlWriter.Save(obj);
		}

	}
}
