// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace QuaneniaSoftware.Windows.DocumentManagement {
	/// <summary>
	/// Keeps the documents that an application has used recently, most recent first, for a recent document menu.
	/// </summary>
	public class RecentDocumentManager {

		private readonly List<IDocumentReference> documents = new List<IDocumentReference>();
		private readonly ObservableCollection<IDocumentReference> filteredDocuments = new ObservableCollection<IDocumentReference>();

		/// <summary>
		/// Initializes a new instance of the <see cref="RecentDocumentManager"/> class.
		/// </summary>
		public RecentDocumentManager() {}

		/// <summary>
		/// Adds a document as the most recent one, moving it to the top if it is already listed.
		/// </summary>
		/// <param name="document">The document.</param>
		public void Add(IDocumentReference document) {
			documents.Remove(document);
			documents.Insert(0, document);
			RebindFilteredDocuments();
		}

		/// <summary>
		/// Gets the list of documents to show, pinned documents first, each group most recent first.
		/// </summary>
		/// <value>The list of documents to show.</value>
		public IList<IDocumentReference> FilteredDocuments {
			get { return filteredDocuments; }
		}

		/// <summary>
		/// Rebuilds <see cref="FilteredDocuments"/>, as after a document has been pinned or unpinned.
		/// </summary>
		public void RebindFilteredDocuments() {
			filteredDocuments.Clear();
			foreach (IDocumentReference document in documents)
				if (document.IsPinnedRecentDocument) filteredDocuments.Add(document);
			foreach (IDocumentReference document in documents)
				if (!document.IsPinnedRecentDocument) filteredDocuments.Add(document);
		}

	}
}
