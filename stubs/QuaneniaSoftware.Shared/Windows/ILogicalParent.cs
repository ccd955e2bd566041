// Stand-in for the type of the same name in the maker's shared library, which can't be had.

namespace QuaneniaSoftware.Windows {
	/// <summary>
	/// Provides access to the logical children of an element, for collections and services that manage them on its behalf.
	/// </summary>
	public interface ILogicalParent {

		/// <summary>
		/// Adds the provided object to the logical tree of this element.
		/// </summary>
		/// <param name="child">The child element to be added.</param>
		void AddLogicalChild(object child);

		/// <summary>
		/// Removes the provided object from the logical tree of this element.
		/// </summary>
		/// <param name="child">The child element to be removed.</param>
		void RemoveLogicalChild(object child);

	}
}
