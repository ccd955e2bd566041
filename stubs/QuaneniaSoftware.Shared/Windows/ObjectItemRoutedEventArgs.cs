// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System.Windows;

namespace QuaneniaSoftware.Windows {
	/// <summary>
	/// Provides data for a routed event that concerns an item.
	/// </summary>
	public class ObjectItemRoutedEventArgs : RoutedEventArgs {

		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectItemRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="item">The item that the event concerns.</param>
		public ObjectItemRoutedEventArgs(object item) {
			Item = item;
		}

		/// <summary>
		/// Gets the item that the event concerns.
		/// </summary>
		/// <value>The item that the event concerns.</value>
		public object Item { get; private set; }

	}
}
