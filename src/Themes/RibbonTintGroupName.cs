namespace QuaneniaSoftware.Windows.Controls.Ribbon.Themes
{
	/// <summary>
	/// Specifies the group name, to which a color tint is applied.
	/// </summary>
	public enum RibbonTintGroupName
	{
		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.ApplicationButton"/>.
		/// </summary>
		ApplicationButton,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.ApplicationButton"/> when the state changes.
		/// </summary>
		ApplicationButtonState,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.ApplicationMenu"/>.
		/// </summary>
		ApplicationMenu,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonApplicationMenu.FooterButton"/>.
		/// </summary>
		ApplicationMenuFooterButton,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonApplicationMenu.FooterButton"/> when the state changes.
		/// </summary>
		ApplicationMenuFooterButtonState,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.ButtonGroup"/>.
		/// </summary>
		ButtonGroup,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.CheckBox"/>.
		/// </summary>
		CheckBox,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.ContextMenu"/>.
		/// </summary>
		ContextMenu,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonContextMenu.OverflowButton"/>.
		/// </summary>
		ContextMenuOverflowButton,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.ContextualTabGroup"/>.
		/// </summary>
		ContextualTabGroup,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonEditControl"/>.
		/// </summary>
		EditControl,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Group"/>.
		/// </summary>
		Group,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.KeyTip"/>.
		/// </summary>
		KeyTip,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonMenuItem"/>.
		/// </summary>
		MenuItem,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonMonthCalendar"/>.
		/// </summary>
		MonthCalendar,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.PopupGallery"/>.
		/// </summary>
		PopupGallery,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.QuickAccessToolBar"/>.
		/// </summary>
		QuickAccessToolBar,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonControl"/>.
		/// </summary>
		RibbonControl,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonControl"/> when the state changes.
		/// </summary>
		RibbonControlState,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.RibbonGallery"/>.
		/// </summary>
		RibbonGallery,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.ScreenTip"/>.
		/// </summary>
		ScreenTip,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonScrollBar"/>.
		/// </summary>
		ScrollBar,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonScrollBar.IsAlternate"/>.
		/// </summary>
		ScrollBarAlternate,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonScrollBar"/> when the state changes.
		/// </summary>
		ScrollBarState,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Separator"/>.
		/// </summary>
		Separator,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonStatusBar"/>.
		/// </summary>
		StatusBar,

		/// <summary>
		/// Specifies a <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonStatusBarButtonGroup"/> within a <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonStatusBar"/>.
		/// </summary>
		StatusBarButtonGroup,

		/// <summary>
		/// Specifies a <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonStatusBarSlider"/> within a <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonStatusBar"/>.
		/// </summary>
		StatusBarSlider,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Tab"/>.
		/// </summary>
		Tab,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonWindow"/>.
		/// </summary>
		Window,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonWindow"/> title bar buttons.
		/// </summary>
		WindowTitleBarButton,

		/// <summary>
		/// Specifies <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonWindow"/> title bar buttons when the state of the <see cref="QuaneniaSoftware.Windows.Controls.Ribbon.RibbonWindow"/> changes.
		/// </summary>
		WindowTitleBarButtonAlternate,
	}
}
