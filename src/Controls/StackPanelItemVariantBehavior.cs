namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {

	/// <summary>
	/// Represents behaviors for the variant sizes of <see cref="StackPanel"/> items.
	/// </summary>
	public enum StackPanelItemVariantBehavior {
		
		/// <summary>
		/// The item will dynamically choose between large, medium and small based on layout.
		/// </summary>
		Default,
		LargeThenMediumWhenMedium,
		LargeThenMediumWhenSmall,
		LargeThenSmallWhenMedium,
		LargeThenSmallWhenSmall,
		MediumThenSmallWhenMedium,
		MediumThenSmallWhenSmall,
		AlwaysLarge,
		AlwaysMedium,
		AlwaysSmall,
	}
}
