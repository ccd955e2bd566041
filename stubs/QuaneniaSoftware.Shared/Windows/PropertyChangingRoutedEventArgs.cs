// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System.Windows;

namespace QuaneniaSoftware.Windows {
	/// <summary>
	/// Provides data for a cancelable routed event raised before a property changes.
	/// </summary>
	/// <typeparam name="T">The type of the property.</typeparam>
	public class PropertyChangingRoutedEventArgs<T> : RoutedEventArgs {

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyChangingRoutedEventArgs{T}"/> class.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		public PropertyChangingRoutedEventArgs(T oldValue, T newValue) {
			OldValue = oldValue;
			NewValue = newValue;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyChangingRoutedEventArgs{T}"/> class.
		/// </summary>
		/// <param name="routedEvent">The routed event identifier for this instance.</param>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		public PropertyChangingRoutedEventArgs(RoutedEvent routedEvent, T oldValue, T newValue) : base(routedEvent) {
			OldValue = oldValue;
			NewValue = newValue;
		}

		/// <summary>
		/// Gets or sets whether the change should be canceled.
		/// </summary>
		/// <value><see langword="true"/> if the change should be canceled; otherwise, <see langword="false"/>.</value>
		public bool Cancel { get; set; }

		/// <summary>
		/// Gets the new value.
		/// </summary>
		/// <value>The new value.</value>
		public T NewValue { get; private set; }

		/// <summary>
		/// Gets the old value.
		/// </summary>
		/// <value>The old value.</value>
		public T OldValue { get; private set; }

	}
}
