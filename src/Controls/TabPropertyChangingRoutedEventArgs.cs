using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>
	/// Provides data about a dependency property change event on a <see cref="Tab"/>.
	/// </summary>
	public class TabPropertyChangingRoutedEventArgs : PropertyChangingRoutedEventArgs<Tab> {

		/// <summary>
		/// Initializes a new instance of the <see cref="TabPropertyChangingRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		public TabPropertyChangingRoutedEventArgs(Tab oldValue, Tab newValue) : base(oldValue, newValue) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="TabPropertyChangingRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The event associated with this instances.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		public TabPropertyChangingRoutedEventArgs(RoutedEvent routedEvent, Tab oldValue, Tab newValue) : base(routedEvent, oldValue, newValue) { }

	}

}
