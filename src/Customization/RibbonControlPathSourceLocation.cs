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
		/// Indicates a control is located in the FooterButtons collection of the ApplicationMenuView class.
		/// </summary>
		ApplicationMenuFooterButtons,

		/// <summary>
		/// Indicates a control is located in the Items collection of the RibbonTabPanel class.
		/// </summary>
		RibbonTabPanelItems,

		/// <summary>
		/// Indicates a control is located in the CommonItems collection of the QuickAccessToolBar class.
		/// </summary>
		RibbonQuickAccessToolBarCommonItems,
	}
}
