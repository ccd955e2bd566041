// Stand-in for the shared library's document references: a plain IDocumentReference to a document at a location.

using System.IO;

namespace QuaneniaSoftware.Windows.DocumentManagement {
	/// <summary>
	/// Represents a reference to a document at a location, such as a file path.
	/// </summary>
	public class DocumentReference : IDocumentReference {

		/// <summary>
		/// Initializes a new instance of the <see cref="DocumentReference"/> class.
		/// </summary>
		/// <param name="location">The location of the document, such as a file path.</param>
		public DocumentReference(string location) {
			Location = location;
		}

		/// <summary>
		/// Gets the name shown for the document: the file name of its <see cref="Location"/>.
		/// </summary>
		/// <value>The name shown for the document.</value>
		public string DisplayName {
			get { return Path.GetFileName(Location); }
		}

		/// <summary>
		/// Gets or sets whether the document is pinned to the recent document list.
		/// </summary>
		/// <value><see langword="true"/> if the document is pinned; otherwise, <see langword="false"/>.</value>
		public bool IsPinnedRecentDocument { get; set; }

		/// <summary>
		/// Gets the location of the document.
		/// </summary>
		/// <value>The location of the document, such as a file path.</value>
		public string Location { get; private set; }

	}
}
