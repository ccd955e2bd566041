// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace QuaneniaSoftware.Windows {
	/// <summary>
	/// Represents an <see cref="ObservableCollection{T}"/> whose change notifications can be held back while a batch of changes is made.
	/// </summary>
	/// <typeparam name="T">The type of item in the collection.</typeparam>
	/// <remarks>
	/// <see cref="BeginUpdate"/> and <see cref="EndUpdate"/> calls nest. While an update is in progress, overrides of
	/// <see cref="OnCollectionChanged"/> in derived classes are still called for each change, but the <c>CollectionChanged</c>
	/// and <c>PropertyChanged</c> events are held back; if anything changed, the outermost <see cref="EndUpdate"/> raises them
	/// once, the collection change as a <see cref="NotifyCollectionChangedAction.Reset"/>.
	/// </remarks>
	public class DeferrableObservableCollection<T> : ObservableCollection<T> {

		private int updateCount;
		private bool isChangedDuringUpdate;

		/// <summary>
		/// Initializes a new instance of the <see cref="DeferrableObservableCollection{T}"/> class.
		/// </summary>
		public DeferrableObservableCollection() {}

		/// <summary>
		/// Begins an update, holding change notifications back until the matching <see cref="EndUpdate"/>.
		/// </summary>
		public void BeginUpdate() {
			updateCount++;
		}

		/// <summary>
		/// Ends an update; the outermost call raises the change notifications held back, if any.
		/// </summary>
		public void EndUpdate() {
			if (--updateCount > 0) return;
			if (!isChangedDuringUpdate) return;
			isChangedDuringUpdate = false;
			OnPropertyChanged(new PropertyChangedEventArgs("Count"));
			OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		/// <summary>
		/// Raises the <c>CollectionChanged</c> event, or holds it back while an update is in progress.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
			if (updateCount > 0) isChangedDuringUpdate = true;
			else base.OnCollectionChanged(e);
		}

		/// <summary>
		/// Raises the <c>PropertyChanged</c> event, or holds it back while an update is in progress.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnPropertyChanged(PropertyChangedEventArgs e) {
			if (updateCount <= 0) base.OnPropertyChanged(e);
		}

	}
}
