namespace QuaneniaSoftware.Windows.Controls.Ribbon {

	/// <summary>
	/// Provides the names of the dependency properties, each equal to the name of the property it identifies.
	/// </summary>
	internal static class PropertyNames {
		internal const string AccessText = "AccessText";
		internal const string Label = "Label";
		internal const string Location = "Location";
		internal const string Manager = "Manager";
		internal const string Source = "Source";
		internal const string UsePreviewInItemRendering = "UsePreviewInItemRendering";
	}
}
