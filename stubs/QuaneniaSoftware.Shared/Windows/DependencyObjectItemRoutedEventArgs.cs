// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System.Windows;

namespace QuaneniaSoftware.Windows {
	/// <summary>
	/// Provides data for a routed event that concerns a <see cref="DependencyObject"/> item.
	/// </summary>
	public class DependencyObjectItemRoutedEventArgs : RoutedEventArgs {

		/// <summary>
		/// Initializes a new instance of the <see cref="DependencyObjectItemRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="item">The item that the event concerns.</param>
		public DependencyObjectItemRoutedEventArgs(DependencyObject item) {
			Item = item;
		}

		/// <summary>
		/// Gets or sets the item that the event concerns.
		/// </summary>
		/// <value>The item that the event concerns.</value>
		public DependencyObject Item { get; set; }

	}
}
