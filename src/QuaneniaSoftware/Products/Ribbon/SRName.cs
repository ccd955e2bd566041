/*
 * Declares an enumeration of 25 names with no explicit values, so the compiler numbers them 0
 * through 24 in the order they are written.
 */
namespace QuaneniaSoftware.Products.Ribbon {

	/// <summary>
	/// Lists the different shared resource (SR) names for the Ribbon product.
	/// </summary>
	public enum SRName {
		/// <summary>
		/// As the first member this is 0, which is also the value an unassigned SRName field or
		/// default(SRName) holds.
		/// </summary>
		UIApplicationButtonScreenTipHeaderText,
		UIColorPickerGalleryItemShadeDarkerToolTip,
		UIColorPickerGalleryItemShadeLighterToolTip,
		UICustomizeMenuItemMinimizeRibbonText,
		UICustomizeMenuItemCustomizeQatText,
		UICustomizeMenuItemAddToQatText,
		UICustomizeQatMenuHeaderText,
		UICustomizeMenuItemMoreCommandsText,
		UICustomizeMenuItemRemoveFromQatText,
		UICustomizeMenuItemShowAboveRibbonText,
		UICustomizeMenuItemShowBelowRibbonText,
		UICustomizeMenuItemShowQatAboveRibbonText,
		UICustomizeMenuItemShowQatBelowRibbonText,
		UICustomizeQatApplicationMenuText,
		UICustomizeQatSeparatorText,
		UICustomizeQatTabText,
		UIPopupGalleryFilterAllText,
		UIRecentDocumentListHeaderText,
		UIRecentDocumentPinButtonPinToolTip,
		UIRecentDocumentPinButtonUnpinToolTip,
		UIRibbonWindowTitleBarButtonCloseToolTip,
		UIRibbonWindowTitleBarButtonMaximizeToolTip,
		UIRibbonWindowTitleBarButtonMinimizeToolTip,
		UIRibbonWindowTitleBarButtonRestoreToolTip,
		/// <summary>
		/// This last member is 24; inserting or reordering members above it shifts the number of
		/// every later member, which matters wherever the numeric values are stored or compared.
		/// </summary>
		UIScreenTipPressF1ForMoreHelpText,
	}
}
