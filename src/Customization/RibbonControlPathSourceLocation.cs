namespace QuaneniaSoftware.Windows.Controls.Ribbon.Customization {

	/// <summary>
	/// Represents locations for logical and non-logical child properties.
	/// </summary>
	public enum RibbonControlPathSourceLocation {

		/// <summary>
		/// Use the default control location. 
		/// </summary>
		Default,

		/// <summary>
		/// Indicates a control is located in the FooterButtons collection of the ApplicationMenu class.
		/// </summary>
		ApplicationMenuFooterButtons,

		/// <summary>
		/// Indicates a control is located in the TabPanelItems collection of the Ribbon class.
		/// </summary>
		RibbonTabPanelItems,

		/// <summary>
		/// Indicates a control is located in the QuickAccessToolBarCommonItems collection of the Ribbon class.
		/// </summary>
		RibbonQuickAccessToolBarCommonItems,
	}
}
