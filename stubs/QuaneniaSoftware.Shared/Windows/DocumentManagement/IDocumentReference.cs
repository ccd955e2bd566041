// Stand-in for the type of the same name in the maker's shared library, which can't be had.

namespace QuaneniaSoftware.Windows.DocumentManagement {
	/// <summary>
	/// Represents a reference to a document, as listed by a <see cref="RecentDocumentManager"/>.
	/// </summary>
	public interface IDocumentReference {

		/// <summary>
		/// Gets the name shown for the document.
		/// </summary>
		/// <value>The name shown for the document.</value>
		string DisplayName { get; }

		/// <summary>
		/// Gets or sets whether the document is pinned to the recent document list.
		/// </summary>
		/// <value><see langword="true"/> if the document is pinned; otherwise, <see langword="false"/>.</value>
		bool IsPinnedRecentDocument { get; set; }

	}
}
