namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {

	/// <summary>
	/// Represents a number of rows displayed within a <see cref="RowPanel"/>.
	/// </summary>
	public enum RowPanelRowCount {
		
		/// <summary>
		/// 2 rows.
		/// </summary>
		Two,

		/// <summary>
		/// 3 rows.
		/// </summary>
		Three,
	}
}
