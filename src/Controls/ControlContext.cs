namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {

	/// <summary>
	/// Represents a context for a control.
	/// </summary>
	public enum ControlContext {

		/// <summary>
		/// Indicates no context.
		/// </summary>
		None,

		/// <summary>
		/// Indicates the button is in a context related to the <see cref="Primitives.ApplicationButton"/>.
		/// </summary>
		ApplicationButton,

		/// <summary>
		/// Indicates the button is in a context related to the <see cref="Tab"/>.
		/// </summary>
		RibbonTab,

		/// <summary>
		/// Indicates the button is in a context related to the <see cref="Group"/> itself.
		/// </summary>
		RibbonTabGroup,

		/// <summary>
		/// Indicates the button is in a context related to an item within a <see cref="Group"/> that is neither a stack panel item nor a row panel item.
		/// </summary>
		RibbonTabGroupItem,

		/// <summary>
		/// Indicates the button is in a context related to an item of a <see cref="StackPanel"/> within a <see cref="Group"/>.
		/// </summary>
		RibbonTabGroupStackPanelItem,

		/// <summary>
		/// Indicates the button is in a context related to an item of a <see cref="RowPanel"/> within a <see cref="Group"/>.
		/// </summary>
		RibbonTabGroupRowPanelItem,

		/// <summary>
		/// Indicates the button is in a context related to an item within the <see cref="Ribbon.TabPanelItems"/>.
		/// </summary>
		RibbonTabPanelItem,

		/// <summary>
		/// Indicates the button is in a context related to an item within a <see cref="Primitives.QuickAccessToolBar"/>.
		/// </summary>
		QuickAccessToolBarItem,

		/// <summary>
		/// Indicates the button is in a context related to the <see cref="Primitives.QuickAccessToolBarCustomizeButton"/>.
		/// </summary>
		QuickAccessToolBarCustomizeButton,

		/// <summary>
		/// Indicates the button is in a context related to the QuickAccessToolBar OverflowButton.
		/// </summary>
		QuickAccessToolBarOverflowButton,

		/// <summary>
		/// Indicates the button is in a context related to the <see cref="ApplicationMenu.FooterButtons"/>.
		/// </summary>
		ApplicationMenuFooterButton,
		MiniToolBarItem,
		MenuItem,
		StatusBarItem,
	}
}
