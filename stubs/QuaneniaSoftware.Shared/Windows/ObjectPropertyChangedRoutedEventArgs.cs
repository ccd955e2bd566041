// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System.Windows;

namespace QuaneniaSoftware.Windows {
	/// <summary>
	/// Provides data for a routed event raised when an <see cref="object"/> property has changed.
	/// </summary>
	public class ObjectPropertyChangedRoutedEventArgs : RoutedEventArgs {

		/// <summary>
		/// Initializes a new instance of the <see cref="ObjectPropertyChangedRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The routed event identifier for this instance.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		public ObjectPropertyChangedRoutedEventArgs(RoutedEvent routedEvent, object oldValue, object newValue) : base(routedEvent) {
			OldValue = oldValue;
			NewValue = newValue;
		}

		/// <summary>
		/// Gets the new value.
		/// </summary>
		/// <value>The new value.</value>
		public object NewValue { get; private set; }

		/// <summary>
		/// Gets the old value.
		/// </summary>
		/// <value>The old value.</value>
		public object OldValue { get; private set; }

	}
}
