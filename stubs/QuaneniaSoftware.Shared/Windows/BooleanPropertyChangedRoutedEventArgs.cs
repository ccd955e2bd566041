// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System.Windows;

namespace QuaneniaSoftware.Windows {
	/// <summary>
	/// Provides data for a routed event raised when a <see cref="bool"/> property has changed.
	/// </summary>
	public class BooleanPropertyChangedRoutedEventArgs : RoutedEventArgs {

		/// <summary>
		/// Initializes a new instance of the <see cref="BooleanPropertyChangedRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The routed event identifier for this instance.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		public BooleanPropertyChangedRoutedEventArgs(RoutedEvent routedEvent, bool oldValue, bool newValue) : base(routedEvent) {
			OldValue = oldValue;
			NewValue = newValue;
		}

		/// <summary>
		/// Gets the new value.
		/// </summary>
		/// <value>The new value.</value>
		public bool NewValue { get; private set; }

		/// <summary>
		/// Gets the old value.
		/// </summary>
		/// <value>The old value.</value>
		public bool OldValue { get; private set; }

	}
}
