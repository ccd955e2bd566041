namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {
	using System.Collections.Specialized;

	/// <summary>
	/// Defines the functionality for an overflow items control.
	/// </summary>
	public interface IOverflowableItemsControl {
		/// <summary>
		/// Gets a list of the overflowed items collection.
		/// </summary>
		INotifyCollectionChanged OverflowedItems { get; }

		/// <summary>
		/// Gets a list of the visible items collection.
		/// </summary>
		INotifyCollectionChanged VisibleItems { get; }
	}
}
