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
		/// Indicates the button is in a context related to the <see cref="ApplicationMenuView.ApplicationButton"/>.
		/// </summary>
		ApplicationButton,

		/// <summary>
		/// Indicates the button is in a context related to the <see cref="Primitives.RibbonTab"/>.
		/// </summary>
		RibbonTab,

		/// <summary>
		/// Indicates the button is in a context related to the <see cref="RibbonTabGroup"/> itself.
		/// </summary>
		RibbonTabGroup,

		/// <summary>
		/// Indicates the button is in a context related to an item within a <see cref="RibbonTabGroup"/> that is neither a stack panel item nor a row panel item.
		/// </summary>
		RibbonTabGroupItem,

		/// <summary>
		/// Indicates the button is in a context related to a <see cref="StackPanelItem"/> within a <see cref="RibbonTabGroup"/>.
		/// </summary>
		RibbonTabGroupStackPanelItem,

		/// <summary>
		/// Indicates the button is in a context related to a <see cref="RowPanelItem"/> within a <see cref="RibbonTabGroup"/>.
		/// </summary>
		RibbonTabGroupRowPanelItem,

		/// <summary>
		/// Indicates the button is in a context related to an item within a <see cref="RibbonTabPanel"/>.
		/// </summary>
		RibbonTabPanelItem,

		/// <summary>
		/// Indicates the button is in a context related to an item within a <see cref="QuickAccessToolBar"/>.
		/// </summary>
		QuickAccessToolBarItem,

		/// <summary>
		/// Indicates the button is in a context related to the <see cref="QuickAccessToolBar.PopupButton"/>.
		/// </summary>
		QuickAccessToolBarCustomizeButton,

		/// <summary>
		/// Indicates the button is in a context related to the QuickAccessToolBar OverflowButton.
		/// </summary>
		QuickAccessToolBarOverflowButton,

		/// <summary>
		/// Indicates the button is in a context related to the <see cref="ApplicationMenuView.FooterButtons"/>.
		/// </summary>
		ApplicationMenuFooterButton,
		MiniToolBarItem,
		MenuItem,
		StatusBarItem,
	}
}
