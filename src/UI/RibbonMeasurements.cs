using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.UI
{
    /// <summary>
    /// Provides standard sizing constants used throughout the ribbon.
    /// </summary>
    public static class RibbonMeasurements
    {
        #region Constants

        /// <summary>
        /// Represents a standard height for a group (87).
        /// </summary>
        public const double GroupHeight = 87;

        /// <summary>
        /// Represents the height for the application menu (44).
        /// </summary>
        public const double ApplicationButtonHeight = 44;

        /// <summary>
        /// Represents the width for the application menu (44).
        /// </summary>
        public const double ApplicationButtonWidth = 44;

        /// <summary>
        /// Represents the height for ButtonBase large icons (38).
        /// </summary>
        public const double ButtonBaseLargeIconHeight = 38;

        /// <summary>
        /// Represents the height of a contextual tab group (28).
        /// </summary>
        public const double ContextualTabGroupContainerHeight = 28;

        /// <summary>
        /// Represents the height of the dialog launcher button in a ribbon group (14).
        /// </summary>
        public const double GroupDialogLauncherButtonHeight = 14;

        /// <summary>
        /// Represents the width of the dialog launcher button in a ribbon group (15).
        /// </summary>
        public const double GroupDialogLauncherButtonWidth = 15;

        /// <summary>
        /// Represents the offset from the top of a group for the Level A controls (2).
        /// </summary>
        public const double GroupControlKeyTipRowAOffset = 2;

        /// <summary>
        /// Represents the offset from the top of a group for the Level B controls (36).
        /// </summary>
        public const double GroupControlKeyTipRowBOffset = 36;

        /// <summary>
        /// Represents the offset from the top of a group for the Level C controls (72).
        /// </summary>
        public const double GroupControlKeyTipRowCOffset = 72;

        /// <summary>
        /// Represents the offset from the top of a group for the Level D controls (94).
        /// </summary>
        public const double GroupControlKeyTipRowDOffset = GroupHeight + 7;

        /// <summary>
        /// Represents the height of a group's label (15).
        /// </summary>
        public const double GroupLabelHeight = 15;
        
        /// <summary>
        /// Represents the minimum width of a group (32).
        /// </summary>
        public const double GroupMinWidth = 32;

        /// <summary>
        /// Represents the height of the horizontal scroll bar (17).
        /// </summary>
        public const double HorizontalScrollBarHeight = 17;

        /// <summary>
        /// Represents the height of a menu item with a large icon (44).
        /// </summary>
        public const double MenuItemLargeHeight = 44;

        /// <summary>
        /// Represents the width of the icon column in a menu item with a large icon (40).
        /// </summary>
        public const double MenuItemLargeIconColumnWidth = 40;

        /// <summary>
        /// Represents the width of the popup column in a menu item with a large icon (25).
        /// </summary>
        public const double MenuItemLargePopupColumnWidth = 25;

        /// <summary>
        /// Represents the height of a menu item with a small icon (22).
        /// </summary>
        public const double MenuItemSmallHeight = 22;

        /// <summary>
        /// Represents the width of the icon column in a menu item with a small icon (26).
        /// </summary>
        public const double MenuItemSmallIconColumnWidth = 26;

        /// <summary>
        /// Represents the width of the popup column in a menu item with a small icon (23).
        /// </summary>
        public const double MenuItemSmallPopupColumnWidth = 23;

        /// <summary>
        /// Represents the height of the popup gallery resize grip control (11).
        /// </summary>
        public const double PopupGalleryResizeGripHeight = 11;

        /// <summary>
        /// Represents the width of the QAT system button (13).
        /// </summary>
        public const double QuickAccessToolBarSystemButtonWidth = 13;

        /// <summary>
        /// Represents the height for large ribbon controls (66).
        /// </summary>
        public const double RibbonControlLargeHeight = 66;

        /// <summary>
        /// Represents the height for small ribbon controls (22).
        /// </summary>
        public const double RibbonControlSmallHeight = RibbonMeasurements.RibbonControlLargeHeight / 3;

        /// <summary>
        /// Represents the height of the ribbon gallery (60).
        /// </summary>
        public const double RibbonGalleryHeight = 60;

        /// <summary>
        /// Represents the height of the title bar and height and width of the title bar button expanded in 2003 style mode (25).
        /// </summary>
        public const double RibbonTitleBarButtonHeight = 25;

        /// <summary>
        /// Represents the height of the title bar and height and width of the title bar button expanded in 2003 style mode (25).
        /// </summary>
        public const double RibbonTitleBarButtonWidth = 25;

        /// <summary>
        /// Represents the minimum width of the window caption (50).
        /// </summary>
        public const double RibbonWindowTitleBarTextMinWidth = 50;

        /// <summary>
        /// Represents the width of the popup part of a split button (12).
        /// </summary>
        public const double SplitButtonPopupPartWidth = 12;

        /// <summary>
        /// Represents the height of the status bar (23).
        /// </summary>
        public const double StatusBarHeight = 23;

        /// <summary>
        /// Represents the standard height of a status bar button (18).
        /// </summary>
        public const double StatusBarButtonBaseHeight = RibbonMeasurements.StatusBarHeight - 5;
        
        /// <summary>
        /// Represents the width of the vertical scroll bar (17).
        /// </summary>
        public const double VerticalScrollBarWidth = 17;

        /// <summary>
        /// Represents the height of the standard window title bar (24).
        /// </summary>
        public const double WindowCaptionHeight = 24;
        #endregion
        
        #region Fields

        private const double UIFontSizeDivisor = 0.75;

        /// <summary>
        /// Represents the <see cref="GridLength"/> for <see cref="ButtonBaseLargeIconHeight"/>.
        /// </summary>
        public static readonly GridLength ButtonBaseLargeIconHeightGridLength;

        /// <summary>
        /// Represents the <see cref="GridLength"/> for <see cref="GroupLabelHeight"/>.
        /// </summary>
        public static readonly GridLength GroupLabelHeightGridLength;

        /// <summary>
        /// Represents the <see cref="GridLength"/> for <see cref="MenuItemLargeIconColumnWidth"/>.
        /// </summary>
        public static readonly GridLength MenuItemLargeIconColumnWidthGridLength;

        /// <summary>
        /// Represents the <see cref="GridLength"/> for <see cref="MenuItemLargePopupColumnWidth"/>.
        /// </summary>
        public static readonly GridLength MenuItemLargePopupColumnWidthGridLength;

        /// <summary>
        /// Represents the <see cref="GridLength"/> for <see cref="MenuItemSmallIconColumnWidth"/>.
        /// </summary>
        public static readonly GridLength MenuItemSmallIconColumnWidthGridLength;

        /// <summary>
        /// Represents the <see cref="GridLength"/> for <see cref="MenuItemSmallPopupColumnWidth"/>.
        /// </summary>
        public static readonly GridLength MenuItemSmallPopupColumnWidthGridLength;

        /// <summary>
        /// Represents the <see cref="GridLength"/> for <see cref="SplitButtonPopupPartWidth"/>.
        /// </summary>
        public static readonly GridLength SplitButtonPopupPartWidthGridLength;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes static members of the <see cref="RibbonMeasurements"/> class.
        /// </summary>
        static RibbonMeasurements()
        {
            ButtonBaseLargeIconHeightGridLength = new GridLength(ButtonBaseLargeIconHeight);
            GroupLabelHeightGridLength = new GridLength(GroupLabelHeight);
            MenuItemLargeIconColumnWidthGridLength = new GridLength(MenuItemLargeIconColumnWidth);
            MenuItemLargePopupColumnWidthGridLength = new GridLength(MenuItemLargePopupColumnWidth);
            MenuItemSmallIconColumnWidthGridLength = new GridLength(MenuItemSmallIconColumnWidth);
            MenuItemSmallPopupColumnWidthGridLength = new GridLength(MenuItemSmallPopupColumnWidth);
            SplitButtonPopupPartWidthGridLength = new GridLength(SplitButtonPopupPartWidth);
        }

        #endregion

        #region Properties

        #region CaptionFontSize

        /// <summary>
        /// Returns the non-privately scoped  <see cref="SystemFonts"/>.<see cref="SystemFonts.CaptionFontSize"/> value
        /// so that FxCop passes.
        /// </summary>
        internal static double CaptionFontSize
        {
            get { return SystemFonts.CaptionFontSize; }
        }

        #endregion

        #region UIFontSize

        /// <summary>
        /// Gets the user interface font size that can be adjusted to ensure pixel-aligned rendering.
        /// </summary>
        /// <value>The user interface font.</value>
        public static double UIFontSize
        {
            get
            {
                if (CompatibilityManager.DisablePixelAlignmentEffects())
                    return (SystemFonts.MenuFontSize * UIFontSizeDivisor - 1) / UIFontSizeDivisor;
                else
                    return SystemFonts.MenuFontSize;
            }
        }

        #endregion
        
        #endregion

        #region Methods

        #region GetTitleBarButtonsWidth

        /// <summary>
        /// Gets the width of the window's title bar buttons.
        /// </summary>
        /// <param name="isGlassActive">Whether glass is active, so the system draws the buttons.</param>
        /// <param name="resizeMode">The resize mode of the window, which decides the buttons shown.</param>
        /// <returns>The width of the title bar buttons.</returns>
        internal static double GetTitleBarButtonsWidth(bool isGlassActive, ResizeMode resizeMode)
        {
            if (isGlassActive)
                return ((7.75 * RibbonMeasurements.CaptionFontSize) + 3) * (resizeMode == ResizeMode.NoResize ? 0.5 : 1);
            else
                return RibbonTitleBarButtonWidth * (resizeMode == ResizeMode.NoResize ? 1 : 3);
        }

        #endregion

        #endregion
    }
}
