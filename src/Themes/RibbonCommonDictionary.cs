/*
 * Provides the shared base for ribbon theme dictionaries, in two parts. On construction it reads
 * Theme and builds a "/name;…;component/Themes" string from the executing assembly's name and that
 * value. It turns the string into a Uri through ThemedResourceDictionary.GetLocationUri, loads a
 * ResourceDictionary from it, and merges that dictionary only when it holds entries or merged
 * dictionaries. The static side exposes ComponentResourceKey properties, each built on first read
 * from typeof(Ribbon) and a dotted id string, then cached in a matching static field. Six color
 * getters and two tint-group collections complete the static surface and build new values on every
 * read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Themes
{
	/// <summary>
	/// Being abstract, only derived classes are created, and each one runs this constructor first,
	/// so Theme is read before any derived constructor body executes. The key properties are
	/// static, so code can read a key such as TabSeparatorBrushKey without any dictionary instance.
	/// It gets the same cached object whichever derived theme is in use. A lookup with one of these
	/// keys finds only entries stored under an equal ComponentResourceKey. Any dictionary meant to
	/// answer it must register its value under the same type and the same id string.
	/// </summary>
	public abstract class RibbonCommonDictionary : RibbonBaseDictionary
	{
		/// <summary>
		/// These are the backing fields for the lazily built keys. Each stays null until its
		/// property is first read, then keeps that key for the life of the process. They are
		/// declared in the same order as the properties that fill them, so a field's position here
		/// matches its property's position below. This first one ends up holding the key with id
		/// "Window.Background"; the next holds "Ribbon.Background".
		/// </summary>
		private static ComponentResourceKey _windowBackgroundBrushKey;
		private static ComponentResourceKey _ribbonBackgroundBrushKey;
		/// <summary>
		/// The two ribbon group scroll button fields receive three-segment ids,
		/// "RibbonGroup.ScrollButton.BorderLight" and "RibbonGroup.ScrollButton.BorderDark". The
		/// middle segment names the part inside the group, and the last holds the light or dark
		/// variant.
		/// </summary>
		private static ComponentResourceKey _ribbonGroupScrollButtonBorderLightBrushKey;
		private static ComponentResourceKey _ribbonGroupScrollButtonBorderDarkBrushKey;
		/// <summary>
		/// These are the normal-state application button fields. Their hover and pressed
		/// counterparts are declared much further down, beside the context menu fields, so all
		/// twelve application button keys are split across two places in this list.
		/// </summary>
		private static ComponentResourceKey _applicationButtonOuterBorderNormalBrushKey;
		private static ComponentResourceKey _applicationButtonInnerBorderNormalBrushKey;
		private static ComponentResourceKey _applicationButtonOuterBackgroundNormalBrushKey;
		private static ComponentResourceKey _applicationButtonInnerBackgroundNormalBrushKey;
		/// <summary>
		/// The application menu fields cover outer border, inner border, header, side, footer and
		/// the additional content background, each under "ApplicationMenu.". Because every part has
		/// its own key, a theme can give the header and footer different brushes without touching
		/// the borders.
		/// </summary>
		private static ComponentResourceKey _applicationMenuOuterBorderBrushKey;
		private static ComponentResourceKey _applicationMenuInnerBorderBrushKey;
		private static ComponentResourceKey _applicationMenuHeaderBrushKey;
		private static ComponentResourceKey _applicationMenuSideBrushKey;
		private static ComponentResourceKey _applicationMenuFooterBrushKey;
		private static ComponentResourceKey _applicationMenuAdditionalContentBackgroundBrushKey;
		/// <summary>
		/// The footer button fields hold the Normal border and background and the Disabled border.
		/// The pressed border and background follow later, with the other late-declared state
		/// fields.
		/// </summary>
		private static ComponentResourceKey _applicationMenuFooterButtonBorderNormalBrushKey;
		private static ComponentResourceKey _applicationMenuFooterButtonBackgroundNormalBrushKey;
		private static ComponentResourceKey _applicationMenuFooterButtonBorderDisabledBrushKey;
		/// <summary>
		/// The button group keys come in two families that differ only in prefix, "ButtonGroup."
		/// and "StatusBarButtonGroup.", each with a Border and a Background.
		/// </summary>
		private static ComponentResourceKey _buttonGroupBorderBrushKey;
		private static ComponentResourceKey _buttonGroupBackgroundBrushKey;
		private static ComponentResourceKey _statusBarButtonGroupBorderBrushKey;
		private static ComponentResourceKey _statusBarButtonGroupBackgroundBrushKey;
		/// <summary>
		/// The check box fields are grouped by state. Normal has three: outer border, inner border
		/// and inner background. Hover, Pressed and Disabled each have four, adding an outer
		/// background. One foreground field has no state word at all.
		/// </summary>
		private static ComponentResourceKey _checkBoxOuterBorderNormalBrushKey;
		private static ComponentResourceKey _checkBoxInnerBorderNormalBrushKey;
		private static ComponentResourceKey _checkBoxInnerBackgroundNormalBrushKey;
		private static ComponentResourceKey _checkBoxForegroundBrushKey;
		private static ComponentResourceKey _checkBoxOuterBorderHoverBrushKey;
		private static ComponentResourceKey _checkBoxOuterBackgroundHoverBrushKey;
		private static ComponentResourceKey _checkBoxInnerBorderHoverBrushKey;
		private static ComponentResourceKey _checkBoxInnerBackgroundHoverBrushKey;
		private static ComponentResourceKey _checkBoxOuterBorderPressedBrushKey;
		private static ComponentResourceKey _checkBoxOuterBackgroundPressedBrushKey;
		private static ComponentResourceKey _checkBoxInnerBorderPressedBrushKey;
		private static ComponentResourceKey _checkBoxInnerBackgroundPressedBrushKey;
		private static ComponentResourceKey _checkBoxOuterBorderDisabledBrushKey;
		private static ComponentResourceKey _checkBoxOuterBackgroundDisabledBrushKey;
		private static ComponentResourceKey _checkBoxInnerBorderDisabledBrushKey;
		private static ComponentResourceKey _checkBoxInnerBackgroundDisabledBrushKey;
		/// <summary>
		/// The context menu overflow button has backgrounds for Normal and Hover only. The context
		/// menu's own frame fields come later in the list.
		/// </summary>
		private static ComponentResourceKey _contextMenuOverflowButtonBackgroundNormalBrushKey;
		private static ComponentResourceKey _contextMenuOverflowButtonBackgroundHoverBrushKey;
		/// <summary>
		/// Only the contextual tab group's foreground is declared here. Its background and the two
		/// separators, above and below, appear later, next to the context menu frame fields.
		/// </summary>
		private static ComponentResourceKey _contextualTabGroupForegroundBrushKey;
		/// <summary>
		/// The edit control fields hold a border and a background for Normal and Disabled, and a
		/// background only for Hover. The last one is the hover background of a button part, which
		/// gets an extra segment in its id.
		/// </summary>
		private static ComponentResourceKey _editControlBorderNormalBrushKey;
		private static ComponentResourceKey _editControlBackgroundNormalBrushKey;
		private static ComponentResourceKey _editControlBackgroundHoverBrushKey;
		private static ComponentResourceKey _editControlButtonPartBackgroundHoverBrushKey;
		private static ComponentResourceKey _editControlBorderDisabledBrushKey;
		private static ComponentResourceKey _editControlBackgroundDisabledBrushKey;
		/// <summary>
		/// The gallery fields form two tiers. The gallery body has a border and a background for
		/// Normal and Hover. Its button has an outer border, an inner border and a background for
		/// Normal and Disabled.
		/// </summary>
		private static ComponentResourceKey _ribbonGalleryBorderNormalBrushKey;
		private static ComponentResourceKey _ribbonGalleryBackgroundNormalBrushKey;
		private static ComponentResourceKey _ribbonGalleryBorderHoverBrushKey;
		private static ComponentResourceKey _ribbonGalleryBackgroundHoverBrushKey;
		private static ComponentResourceKey _ribbonGalleryButtonOuterBorderNormalBrushKey;
		private static ComponentResourceKey _ribbonGalleryButtonInnerBorderNormalBrushKey;
		private static ComponentResourceKey _ribbonGalleryButtonBackgroundNormalBrushKey;
		private static ComponentResourceKey _ribbonGalleryButtonOuterBorderDisabledBrushKey;
		private static ComponentResourceKey _ribbonGalleryButtonInnerBorderDisabledBrushKey;
		private static ComponentResourceKey _ribbonGalleryButtonBackgroundDisabledBrushKey;
		/// <summary>
		/// The popup gallery fields split into a filter strip (background, plus a normal and a
		/// hover foreground) and a resize grip (separator, background, dark and light). All of them
		/// share the single "PopupGallery." prefix.
		/// </summary>
		private static ComponentResourceKey _popupGalleryFilterBackgroundBrushKey;
		private static ComponentResourceKey _popupGalleryFilterForegroundNormalBrushKey;
		private static ComponentResourceKey _popupGalleryFilterForegroundHoverBrushKey;
		private static ComponentResourceKey _popupGalleryResizeGripSeparatorBrushKey;
		private static ComponentResourceKey _popupGalleryResizeGripBackgroundBrushKey;
		private static ComponentResourceKey _popupGalleryResizeGripDarkBrushKey;
		private static ComponentResourceKey _popupGalleryResizeGripLightBrushKey;
		/// <summary>
		/// The expanded group fields hold a normal and a hover outer border, one inner border used
		/// in every state, and a hover background. The ids put "Expanded" as the middle segment.
		/// </summary>
		private static ComponentResourceKey _groupExpandedOuterBorderNormalBrushKey;
		private static ComponentResourceKey _groupExpandedOuterBorderHoverBrushKey;
		private static ComponentResourceKey _groupExpandedInnerBorderBrushKey;
		private static ComponentResourceKey _groupExpandedBackgroundHoverBrushKey;
		/// <summary>
		/// The collapsed group fields cover Normal, Hover and Pressed with outer border, inner
		/// border and background. Pressed has no inner border field. Two more fields serve the
		/// collapsed group's image border and image label background.
		/// </summary>
		private static ComponentResourceKey _groupCollapsedOuterBorderNormalBrushKey;
		private static ComponentResourceKey _groupCollapsedInnerBorderNormalBrushKey;
		private static ComponentResourceKey _groupCollapsedBackgroundNormalBrushKey;
		private static ComponentResourceKey _groupCollapsedOuterBorderHoverBrushKey;
		private static ComponentResourceKey _groupCollapsedInnerBorderHoverBrushKey;
		private static ComponentResourceKey _groupCollapsedBackgroundHoverBrushKey;
		private static ComponentResourceKey _groupCollapsedOuterBorderPressedBrushKey;
		private static ComponentResourceKey _groupCollapsedBackgroundPressedBrushKey;
		private static ComponentResourceKey _groupCollapsedImageBorderBrushKey;
		private static ComponentResourceKey _groupCollapsedImageLabelBackgroundBrushKey;
		/// <summary>
		/// The group label fields sit directly under "Group." with no Expanded or Collapsed
		/// segment. They hold the label background for Normal and Hover, the label foreground, and
		/// two dialog launcher glyph brushes numbered 1 and 2.
		/// </summary>
		private static ComponentResourceKey _groupLabelBackgroundNormalBrushKey;
		private static ComponentResourceKey _groupLabelBackgroundHoverBrushKey;
		private static ComponentResourceKey _groupLabelForegroundBrushKey;
		private static ComponentResourceKey _groupLabelDialogLauncherGlyph1BrushKey;
		private static ComponentResourceKey _groupLabelDialogLauncherGlyph2BrushKey;
		/// <summary>
		/// The key tip fields hold the border, background and foreground, each a two-segment id
		/// under "KeyTip.".
		/// </summary>
		private static ComponentResourceKey _keyTipBorderBrushKey;
		private static ComponentResourceKey _keyTipBackgroundBrushKey;
		private static ComponentResourceKey _keyTipForegroundBrushKey;
		/// <summary>
		/// The menu fields use two prefixes. The item fields use "MenuItem." (foreground, disabled
		/// foreground, icon column background, check border and check background). The separator
		/// fields use "Menu." (dark, light and labeled separator background). Only the id string in
		/// each property shows which prefix applies.
		/// </summary>
		private static ComponentResourceKey _menuItemForegroundBrushKey;
		private static ComponentResourceKey _menuItemForegroundDisabledBrushKey;
		private static ComponentResourceKey _menuItemIconColumnBackgroundBrushKey;
		private static ComponentResourceKey _menuSeparatorDarkBrushKey;
		private static ComponentResourceKey _menuSeparatorLightBrushKey;
		private static ComponentResourceKey _menuLabeledSeparatorBackgroundBrushKey;
		private static ComponentResourceKey _menuItemCheckBorderBrushKey;
		private static ComponentResourceKey _menuItemCheckBackgroundBrushKey;
		/// <summary>
		/// The month calendar fields hold the title background, glyph, border and selection
		/// background ids, all under "MonthCalendar.".
		/// </summary>
		private static ComponentResourceKey _monthCalendarTitleBackgroundBrushKey;
		private static ComponentResourceKey _monthCalendarGlyphBrushKey;
		private static ComponentResourceKey _monthCalendarBorderBrushKey;
		private static ComponentResourceKey _monthCalendarSelectionBackgroundBrushKey;
		/// <summary>
		/// The Qat fields for the Above position are split by activation. Border, border highlight
		/// and background each appear once for Active and once for Inactive, which makes six
		/// fields.
		/// </summary>
		private static ComponentResourceKey _qatAboveBorderActiveBrushKey;
		private static ComponentResourceKey _qatAboveBorderHighlightActiveBrushKey;
		private static ComponentResourceKey _qatAboveBackgroundActiveBrushKey;
		private static ComponentResourceKey _qatAboveBorderInactiveBrushKey;
		private static ComponentResourceKey _qatAboveBorderHighlightInactiveBrushKey;
		private static ComponentResourceKey _qatAboveBackgroundInactiveBrushKey;
		/// <summary>
		/// The Below position has no activation split. It has a single outer border, inner border
		/// and background.
		/// </summary>
		private static ComponentResourceKey _qatBelowOuterBorderBrushKey;
		private static ComponentResourceKey _qatBelowInnerBorderBrushKey;
		private static ComponentResourceKey _qatBelowBackgroundBrushKey;
		/// <summary>
		/// The Qat overflow popup fields use their own "QatOverflowPopup." prefix rather than a
		/// third segment under "Qat.".
		/// </summary>
		private static ComponentResourceKey _qatOverflowPopupBorderBrushKey;
		private static ComponentResourceKey _qatOverflowPopupBackgroundBrushKey;
		/// <summary>
		/// These fields hold the ribbon control label foreground, normal and disabled, and separate
		/// brushes for the drop-down arrow and the right arrow. The state-dependent border and
		/// background fields for ribbon controls come near the end of the list.
		/// </summary>
		private static ComponentResourceKey _ribbonControlLabelForegroundBrushKey;
		private static ComponentResourceKey _ribbonControlLabelForegroundDisabledBrushKey;
		private static ComponentResourceKey _ribbonControlDropDownArrowBrushKey;
		private static ComponentResourceKey _ribbonControlRightArrowBrushKey;
		/// <summary>
		/// The screen tip fields hold the border, background and foreground under "ScreenTip.".
		/// </summary>
		private static ComponentResourceKey _screenTipBorderBrushKey;
		private static ComponentResourceKey _screenTipBackgroundBrushKey;
		private static ComponentResourceKey _screenTipForegroundBrushKey;
		/// <summary>
		/// The scroll bar fields here hold the Alternate track border and backgrounds, the thumb
		/// decoration dark and light, and the button foregrounds for each orientation with and
		/// without Alternate. All of them use the "ScrollBar." prefix, even the button foregrounds.
		/// </summary>
		private static ComponentResourceKey _scrollBarTrackBorderAlternateBrushKey;
		private static ComponentResourceKey _scrollBarTrackHorizontalBackgroundAlternateBrushKey;
		private static ComponentResourceKey _scrollBarTrackVerticalBackgroundAlternateBrushKey;
		private static ComponentResourceKey _scrollBarThumbDecorationDarkBrushKey;
		private static ComponentResourceKey _scrollBarThumbDecorationLightBrushKey;
		private static ComponentResourceKey _scrollBarButtonHorizontalForegroundBrushKey;
		private static ComponentResourceKey _scrollBarButtonVerticalForegroundBrushKey;
		private static ComponentResourceKey _scrollBarButtonHorizontalForegroundAlternateBrushKey;
		private static ComponentResourceKey _scrollBarButtonVerticalForegroundAlternateBrushKey;
		/// <summary>
		/// The scroll bar button border and background fields switch to the "ScrollBarButton."
		/// prefix. Normal, Hover and Pressed each need four keys: an outer border, an inner border,
		/// a horizontal background and a vertical background.
		/// </summary>
		private static ComponentResourceKey _scrollBarButtonOuterBorderNormalBrushKey;
		private static ComponentResourceKey _scrollBarButtonInnerBorderNormalBrushKey;
		private static ComponentResourceKey _scrollBarButtonHorizontalBackgroundNormalBrushKey;
		private static ComponentResourceKey _scrollBarButtonVerticalBackgroundNormalBrushKey;
		private static ComponentResourceKey _scrollBarButtonOuterBorderHoverBrushKey;
		private static ComponentResourceKey _scrollBarButtonInnerBorderHoverBrushKey;
		private static ComponentResourceKey _scrollBarButtonHorizontalBackgroundHoverBrushKey;
		private static ComponentResourceKey _scrollBarButtonVerticalBackgroundHoverBrushKey;
		private static ComponentResourceKey _scrollBarButtonOuterBorderPressedBrushKey;
		private static ComponentResourceKey _scrollBarButtonInnerBorderPressedBrushKey;
		private static ComponentResourceKey _scrollBarButtonHorizontalBackgroundPressedBrushKey;
		private static ComponentResourceKey _scrollBarButtonVerticalBackgroundPressedBrushKey;
		/// <summary>
		/// The plain separator pair is kept apart from the "Menu.Separator…" pair declared above.
		/// </summary>
		private static ComponentResourceKey _separatorDarkBrushKey;
		private static ComponentResourceKey _separatorLightBrushKey;
		/// <summary>
		/// The status bar slider fields span two prefixes. "StatusBarSlider." covers the border and
		/// the dark and light track. "StatusBarSliderButton." covers the button's background,
		/// glyph, outer background and inner background.
		/// </summary>
		private static ComponentResourceKey _statusBarSliderBorderBrushKey;
		private static ComponentResourceKey _statusBarSliderTrackDarkBrushKey;
		private static ComponentResourceKey _statusBarSliderTrackLightBrushKey;
		private static ComponentResourceKey _statusBarSliderButtonBackgroundNormalBrushKey;
		private static ComponentResourceKey _statusBarSliderButtonGlyphBrushKey;
		private static ComponentResourceKey _statusBarSliderButtonOuterBackgroundNormalBrushKey;
		private static ComponentResourceKey _statusBarSliderButtonInnerBackgroundNormalBrushKey;
		/// <summary>
		/// These fields hold the status bar border, the item background and its alternate, and the
		/// resize grip dark and light. The grip uses the "StatusBarResizeGrip." prefix, separate
		/// from the popup gallery's grip keys.
		/// </summary>
		private static ComponentResourceKey _statusBarBorderBrushKey;
		private static ComponentResourceKey _statusBarItemBackgroundBrushKey;
		private static ComponentResourceKey _statusBarItemBackgroundAlternateBrushKey;
		private static ComponentResourceKey _statusBarResizeGripDarkBrushKey;
		private static ComponentResourceKey _statusBarResizeGripLightBrushKey;
		/// <summary>
		/// The tab fields are grouped by state. Selected has outer and inner borders, a background,
		/// a bottom background and a foreground. Hover adds a border highlight, two background
		/// highlights and a foreground. HoverSelected and Focused follow after these.
		/// </summary>
		private static ComponentResourceKey _tabOuterBorderSelectedBrushKey;
		private static ComponentResourceKey _tabInnerBorderSelectedBrushKey;
		private static ComponentResourceKey _tabBackgroundSelectedBrushKey;
		private static ComponentResourceKey _tabBackgroundSelectedBottomBrushKey;
		private static ComponentResourceKey _tabForegroundSelectedBrushKey;
		private static ComponentResourceKey _tabOuterBorderHoverBrushKey;
		private static ComponentResourceKey _tabBorderHighlightHoverBrushKey;
		private static ComponentResourceKey _tabBackgroundHoverBrushKey;
		private static ComponentResourceKey _tabBackgroundHighlightHoverBrushKey;
		private static ComponentResourceKey _tabBackgroundHighlightAlternateHoverBrushKey;
		private static ComponentResourceKey _tabForegroundHoverBrushKey;
		private static ComponentResourceKey _tabOuterBorderHoverSelectedBrushKey;
		private static ComponentResourceKey _tabInnerBorderHoverSelectedBrushKey;
		private static ComponentResourceKey _tabBorderHighlightHoverSelectedBrushKey;
		/// <summary>
		/// The Focused tab fields mirror the Selected shape minus the foreground: outer border,
		/// inner border, background and bottom background.
		/// </summary>
		private static ComponentResourceKey _tabOuterBorderFocusedBrushKey;
		private static ComponentResourceKey _tabInnerBorderFocusedBrushKey;
		private static ComponentResourceKey _tabBackgroundFocusedBrushKey;
		private static ComponentResourceKey _tabBackgroundFocusedBottomBrushKey;
		/// <summary>
		/// The tab separator comes first, followed by the tab content frame fields under their own
		/// "TabContent." prefix.
		/// </summary>
		private static ComponentResourceKey _tabSeparatorBrushKey;
		private static ComponentResourceKey _tabContentOuterBorderBrushKey;
		private static ComponentResourceKey _tabContentInnerBorderBrushKey;
		private static ComponentResourceKey _tabContentBackgroundBrushKey;
		/// <summary>
		/// The window frame fields come in an Active set of five and an Inactive set of five. Each
		/// set has an outer border and separate inner borders for top, left, right and bottom, so
		/// every edge can take its own brush per activation state.
		/// </summary>
		private static ComponentResourceKey _windowBorderActiveBrushKey;
		private static ComponentResourceKey _windowInnerTopBorderActiveBrushKey;
		private static ComponentResourceKey _windowInnerLeftBorderActiveBrushKey;
		private static ComponentResourceKey _windowInnerRightBorderActiveBrushKey;
		private static ComponentResourceKey _windowInnerBottomBorderActiveBrushKey;
		private static ComponentResourceKey _windowBorderInactiveBrushKey;
		private static ComponentResourceKey _windowInnerTopBorderInactiveBrushKey;
		private static ComponentResourceKey _windowInnerLeftBorderInactiveBrushKey;
		private static ComponentResourceKey _windowInnerRightBorderInactiveBrushKey;
		private static ComponentResourceKey _windowInnerBottomBorderInactiveBrushKey;
		/// <summary>
		/// The title bar fields hold a background, an inner border and document-name and
		/// application-name foregrounds for both activation states. Only Active has a foreground
		/// shadow field.
		/// </summary>
		private static ComponentResourceKey _windowTitleBarBackgroundActiveBrushKey;
		private static ComponentResourceKey _windowTitleBarInnerBorderActiveBrushKey;
		private static ComponentResourceKey _windowTitleBarDocumentNameForegroundActiveBrushKey;
		private static ComponentResourceKey _windowTitleBarApplicationNameForegroundActiveBrushKey;
		private static ComponentResourceKey _windowTitleBarForegroundShadowActiveBrushKey;
		private static ComponentResourceKey _windowTitleBarBackgroundInactiveBrushKey;
		private static ComponentResourceKey _windowTitleBarInnerBorderInactiveBrushKey;
		private static ComponentResourceKey _windowTitleBarDocumentNameForegroundInactiveBrushKey;
		private static ComponentResourceKey _windowTitleBarApplicationNameForegroundInactiveBrushKey;
		/// <summary>
		/// The title bar button fields form a grid. Active covers Disabled, Hover, Normal and
		/// Pressed, while Inactive covers Disabled, Hover and Normal. Each state has an outer
		/// border, an inner border, a background and a foreground, and Hover and Pressed add a
		/// background highlight.
		/// </summary>
		private static ComponentResourceKey _windowTitleBarButtonOuterBorderActiveDisabledBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonInnerBorderActiveDisabledBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundActiveDisabledBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonForegroundActiveDisabledBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonOuterBorderActiveHoverBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonInnerBorderActiveHoverBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundActiveHoverBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundActiveHoverHighlightBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonForegroundActiveHoverBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonOuterBorderActiveNormalBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonInnerBorderActiveNormalBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundActiveNormalBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonForegroundActiveNormalBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonOuterBorderActivePressedBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonInnerBorderActivePressedBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundActivePressedBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundActivePressedHighlightBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonForegroundActivePressedBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonOuterBorderInactiveDisabledBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonInnerBorderInactiveDisabledBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundInactiveDisabledBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonForegroundInactiveDisabledBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonOuterBorderInactiveHoverBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonInnerBorderInactiveHoverBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundInactiveHoverBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundInactiveHoverHighlightBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonForegroundInactiveHoverBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonOuterBorderInactiveNormalBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonInnerBorderInactiveNormalBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundInactiveNormalBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonForegroundInactiveNormalBrushKey;
		/// <summary>
		/// The Alternate title bar button fields repeat the same grid. In their ids, "Alternate"
		/// moves from the end of the field name into the prefix.
		/// </summary>
		private static ComponentResourceKey _windowTitleBarButtonOuterBorderActiveDisabledAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonInnerBorderActiveDisabledAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundActiveDisabledAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonForegroundActiveDisabledAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonOuterBorderActiveHoverAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonInnerBorderActiveHoverAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundActiveHoverAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundActiveHoverHighlightAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonForegroundActiveHoverAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonOuterBorderActiveNormalAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonInnerBorderActiveNormalAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundActiveNormalAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonForegroundActiveNormalAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonOuterBorderActivePressedAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonInnerBorderActivePressedAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundActivePressedAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundActivePressedHighlightAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonForegroundActivePressedAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonOuterBorderInactiveDisabledAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonInnerBorderInactiveDisabledAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundInactiveDisabledAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonForegroundInactiveDisabledAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonOuterBorderInactiveHoverAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonInnerBorderInactiveHoverAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundInactiveHoverAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundInactiveHoverHighlightAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonForegroundInactiveHoverAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonOuterBorderInactiveNormalAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonInnerBorderInactiveNormalAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonBackgroundInactiveNormalAlternateBrushKey;
		private static ComponentResourceKey _windowTitleBarButtonForegroundInactiveNormalAlternateBrushKey;
		/// <summary>
		/// The workspace background gets its own "WindowWorkspace." prefix, separate from the
		/// "Window." keys.
		/// </summary>
		private static ComponentResourceKey _windowWorkspaceBackgroundBrushKey;
		/// <summary>
		/// These are the application button hover and pressed fields. Unlike three of the
		/// normal-state ids declared earlier, all eight of these ids keep their state word.
		/// </summary>
		private static ComponentResourceKey _applicationButtonOuterBorderHoverBrushKey;
		private static ComponentResourceKey _applicationButtonInnerBorderHoverBrushKey;
		private static ComponentResourceKey _applicationButtonOuterBackgroundHoverBrushKey;
		private static ComponentResourceKey _applicationButtonInnerBackgroundHoverBrushKey;
		private static ComponentResourceKey _applicationButtonOuterBorderPressedBrushKey;
		private static ComponentResourceKey _applicationButtonInnerBorderPressedBrushKey;
		private static ComponentResourceKey _applicationButtonOuterBackgroundPressedBrushKey;
		private static ComponentResourceKey _applicationButtonInnerBackgroundPressedBrushKey;
		/// <summary>
		/// These pressed footer button fields complete the footer button set started earlier.
		/// Pressed has both a border and a background, while Disabled has only a border.
		/// </summary>
		private static ComponentResourceKey _applicationMenuFooterButtonBorderPressedBrushKey;
		private static ComponentResourceKey _applicationMenuFooterButtonBackgroundPressedBrushKey;
		/// <summary>
		/// These hold the context menu frame fields (outer border, inner border, background) and
		/// the remaining contextual tab group fields (background, separator above, separator
		/// below).
		/// </summary>
		private static ComponentResourceKey _contextMenuOuterBorderBrushKey;
		private static ComponentResourceKey _contextMenuInnerBorderBrushKey;
		private static ComponentResourceKey _contextMenuBackgroundBrushKey;
		private static ComponentResourceKey _contextualTabGroupBackgroundBrushKey;
		private static ComponentResourceKey _contextualTabGroupSeparatorAboveBrushKey;
		private static ComponentResourceKey _contextualTabGroupSeparatorBelowBrushKey;
		/// <summary>
		/// The ribbon control state fields cover Hover, Pressed, PopupOpen, Selected, HoverSelected
		/// and Disabled. Each state has an outer border, an inner border and separate Large and
		/// Small backgrounds. Pressed and PopupOpen add Large and Small radial backgrounds, and
		/// Hover adds a SemiHover background pair.
		/// </summary>
		private static ComponentResourceKey _ribbonControlOuterBorderHoverBrushKey;
		private static ComponentResourceKey _ribbonControlInnerBorderHoverBrushKey;
		private static ComponentResourceKey _ribbonControlLargeBackgroundHoverBrushKey;
		private static ComponentResourceKey _ribbonControlSmallBackgroundHoverBrushKey;
		private static ComponentResourceKey _ribbonControlLargeBackgroundSemiHoverBrushKey;
		private static ComponentResourceKey _ribbonControlSmallBackgroundSemiHoverBrushKey;
		private static ComponentResourceKey _ribbonControlOuterBorderPressedBrushKey;
		private static ComponentResourceKey _ribbonControlInnerBorderPressedBrushKey;
		private static ComponentResourceKey _ribbonControlLargeBackgroundPressedBrushKey;
		private static ComponentResourceKey _ribbonControlLargeRadialBackgroundPressedBrushKey;
		private static ComponentResourceKey _ribbonControlSmallBackgroundPressedBrushKey;
		private static ComponentResourceKey _ribbonControlSmallRadialBackgroundPressedBrushKey;
		private static ComponentResourceKey _ribbonControlOuterBorderPopupOpenBrushKey;
		private static ComponentResourceKey _ribbonControlInnerBorderPopupOpenBrushKey;
		private static ComponentResourceKey _ribbonControlLargeBackgroundPopupOpenBrushKey;
		private static ComponentResourceKey _ribbonControlLargeRadialBackgroundPopupOpenBrushKey;
		private static ComponentResourceKey _ribbonControlSmallBackgroundPopupOpenBrushKey;
		private static ComponentResourceKey _ribbonControlSmallRadialBackgroundPopupOpenBrushKey;
		private static ComponentResourceKey _ribbonControlOuterBorderSelectedBrushKey;
		private static ComponentResourceKey _ribbonControlInnerBorderSelectedBrushKey;
		private static ComponentResourceKey _ribbonControlLargeBackgroundSelectedBrushKey;
		private static ComponentResourceKey _ribbonControlSmallBackgroundSelectedBrushKey;
		private static ComponentResourceKey _ribbonControlOuterBorderHoverSelectedBrushKey;
		private static ComponentResourceKey _ribbonControlInnerBorderHoverSelectedBrushKey;
		private static ComponentResourceKey _ribbonControlLargeBackgroundHoverSelectedBrushKey;
		private static ComponentResourceKey _ribbonControlSmallBackgroundHoverSelectedBrushKey;
		private static ComponentResourceKey _ribbonControlOuterBorderDisabledBrushKey;
		private static ComponentResourceKey _ribbonControlInnerBorderDisabledBrushKey;
		private static ComponentResourceKey _ribbonControlLargeBackgroundDisabledBrushKey;
		private static ComponentResourceKey _ribbonControlSmallBackgroundDisabledBrushKey;
		/// <summary>
		/// These non-alternate scroll bar track fields (border, horizontal and vertical
		/// backgrounds) are the counterparts of the Alternate set declared earlier.
		/// </summary>
		private static ComponentResourceKey _scrollBarTrackBorderBrushKey;
		private static ComponentResourceKey _scrollBarTrackHorizontalBackgroundBrushKey;
		private static ComponentResourceKey _scrollBarTrackVerticalBackgroundBrushKey;
		/// <summary>
		/// The last five fields hold keys that do not name brushes. They cover a classic-theme
		/// flag, the title bar font weight, a system-font flag and two title bar button styles.
		/// Their ids contain no dot.
		/// </summary>
		private static ComponentResourceKey _isClassicSystemThemeKey;
		private static ComponentResourceKey _windowTitleBarFontWeightKey;
		private static ComponentResourceKey _windowTitleBarUsesSystemFontKey;
		private static ComponentResourceKey _windowTitleBarButtonStyleKey;
		private static ComponentResourceKey _windowTitleBarButtonAlternateStyleKey;

		/// <summary>
		/// The suppressed analyzer rule concerns calling overridable members from a constructor,
		/// and the body reads this.Theme. If a derived class overrides Theme, that override runs
		/// before the derived constructor body. It must therefore produce its value without relying
		/// on instance fields that the derived constructor assigns.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		protected RibbonCommonDictionary()
		{
			// No theme file is merged when the application runs browser-hosted. The instance then
			// keeps only what the base class or its own XAML provides, and no entries from the
			// theme file become part of it.
			if (!BrowserInteropHelper.IsBrowserHosted)
			{
				// The assembly name is padded on the right with '-' to at least 19 characters and
				// then cut to exactly 19, so shorter names gain dashes and longer names lose their
				// tail. For an assembly named "Sample" and a Theme of "Blue", the result is
				// "/Sample-------------;BlueTheme;component/Themes": six letters plus thirteen
				// dashes. TrimStart('/') affects only the Theme part, so "/Blue" also gives
				// "BlueTheme;…". A null Theme concatenates as empty and gives
				// "Theme;component/Themes".
				string resourceLocation = @"/" + Assembly.GetExecutingAssembly().GetName().Name.PadRight(19, '-').Substring(0, 19) + ";" + (this.Theme + "Theme" + ";component/Themes").TrimStart('/');
				// The helper receives the executing assembly and the built string and returns the
				// Uri that becomes the child dictionary's Source. GetExecutingAssembly returns the
				// assembly that contains this constructor, not the assembly of a derived theme
				// class if that lives elsewhere.
				Uri locationUri = QuaneniaSoftware.Windows.Themes.ThemedResourceDictionary.GetLocationUri(Assembly.GetExecutingAssembly(), resourceLocation);
				// Setting Source makes WPF load the referenced XAML into the new dictionary at
				// once. Nothing here catches exceptions, so a failure while loading propagates and
				// aborts creation of the derived theme. The following check adds entry count and
				// merged-dictionary count. A file holding only two merged dictionaries (0 + 2) is
				// still merged, and one yielding 0 + 0 is left out.
				var childDictionary = new ResourceDictionary() { Source = locationUri };
				// Only merge if there is something
				if ((childDictionary.Count + childDictionary.MergedDictionaries.Count) > 0)
					this.MergedDictionaries.Add(childDictionary);
			}
		}
		/// <summary>
		/// Every key property follows one pattern. If the backing field is null, it creates a
		/// ComponentResourceKey from typeof(Ribbon) and the id string and stores it, and it always
		/// returns the stored object, so later reads get the same instance. The value is exposed as
		/// the base type ResourceKey, which callers can pass to FindResource, SetResourceReference
		/// or DynamicResource.
		/// </summary>
		public static ResourceKey WindowBackgroundBrushKey { get { if (_windowBackgroundBrushKey == null) _windowBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Window.Background"); return _windowBackgroundBrushKey; } }
		/// <summary>
		/// ComponentResourceKey equality compares the type and the id. A key built elsewhere from
		/// typeof(Ribbon) and "Ribbon.Background" therefore matches the same resource as this
		/// cached one. The cache saves repeated allocations; it is not what makes lookups succeed.
		/// </summary>
		public static ResourceKey RibbonBackgroundBrushKey { get { if (_ribbonBackgroundBrushKey == null) _ribbonBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Ribbon.Background"); return _ribbonBackgroundBrushKey; } }
		/// <summary>
		/// This id has three segments, "RibbonGroup.ScrollButton.BorderLight"; its dark sibling
		/// below differs only in the last segment.
		/// </summary>
		public static ResourceKey RibbonGroupScrollButtonBorderLightBrushKey { get { if (_ribbonGroupScrollButtonBorderLightBrushKey == null) _ribbonGroupScrollButtonBorderLightBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonGroup.ScrollButton.BorderLight"); return _ribbonGroupScrollButtonBorderLightBrushKey; } }
		public static ResourceKey RibbonGroupScrollButtonBorderDarkBrushKey { get { if (_ribbonGroupScrollButtonBorderDarkBrushKey == null) _ribbonGroupScrollButtonBorderDarkBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonGroup.ScrollButton.BorderDark"); return _ribbonGroupScrollButtonBorderDarkBrushKey; } }
		/// <summary>
		/// This id keeps the Normal suffix: "ApplicationButton.OuterBorderNormal". It is the only
		/// application button normal-state key that does.
		/// </summary>
		public static ResourceKey ApplicationButtonOuterBorderNormalBrushKey { get { if (_applicationButtonOuterBorderNormalBrushKey == null) _applicationButtonOuterBorderNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationButton.OuterBorderNormal"); return _applicationButtonOuterBorderNormalBrushKey; } }
		/// <summary>
		/// The id is "ApplicationButton.InnerBorder", without the Normal suffix in the property
		/// name. A theme file must store this brush under that shorter id, and renaming only one
		/// side breaks the match.
		/// </summary>
		public static ResourceKey ApplicationButtonInnerBorderNormalBrushKey { get { if (_applicationButtonInnerBorderNormalBrushKey == null) _applicationButtonInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationButton.InnerBorder"); return _applicationButtonInnerBorderNormalBrushKey; } }
		/// <summary>
		/// Like the inner border, both background ids drop Normal:
		/// "ApplicationButton.OuterBackground" and, on the next line,
		/// "ApplicationButton.InnerBackground".
		/// </summary>
		public static ResourceKey ApplicationButtonOuterBackgroundNormalBrushKey { get { if (_applicationButtonOuterBackgroundNormalBrushKey == null) _applicationButtonOuterBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationButton.OuterBackground"); return _applicationButtonOuterBackgroundNormalBrushKey; } }
		public static ResourceKey ApplicationButtonInnerBackgroundNormalBrushKey { get { if (_applicationButtonInnerBackgroundNormalBrushKey == null) _applicationButtonInnerBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationButton.InnerBackground"); return _applicationButtonInnerBackgroundNormalBrushKey; } }
		/// <summary>
		/// The application menu frame ids are "ApplicationMenu.OuterBorder" and
		/// "ApplicationMenu.InnerBorder". The four panel ids that follow (Header, Side, Footer,
		/// AdditionalContentBackground) use the same prefix with a single trailing segment.
		/// </summary>
		public static ResourceKey ApplicationMenuOuterBorderBrushKey { get { if (_applicationMenuOuterBorderBrushKey == null) _applicationMenuOuterBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationMenu.OuterBorder"); return _applicationMenuOuterBorderBrushKey; } }
		public static ResourceKey ApplicationMenuInnerBorderBrushKey { get { if (_applicationMenuInnerBorderBrushKey == null) _applicationMenuInnerBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationMenu.InnerBorder"); return _applicationMenuInnerBorderBrushKey; } }
		public static ResourceKey ApplicationMenuHeaderBrushKey { get { if (_applicationMenuHeaderBrushKey == null) _applicationMenuHeaderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationMenu.Header"); return _applicationMenuHeaderBrushKey; } }
		public static ResourceKey ApplicationMenuSideBrushKey { get { if (_applicationMenuSideBrushKey == null) _applicationMenuSideBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationMenu.Side"); return _applicationMenuSideBrushKey; } }
		public static ResourceKey ApplicationMenuFooterBrushKey { get { if (_applicationMenuFooterBrushKey == null) _applicationMenuFooterBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationMenu.Footer"); return _applicationMenuFooterBrushKey; } }
		public static ResourceKey ApplicationMenuAdditionalContentBackgroundBrushKey { get { if (_applicationMenuAdditionalContentBackgroundBrushKey == null) _applicationMenuAdditionalContentBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationMenu.AdditionalContentBackground"); return _applicationMenuAdditionalContentBackgroundBrushKey; } }
		/// <summary>
		/// The footer button ids take three segments, for example
		/// "ApplicationMenu.FooterButton.BorderNormal", with the state word attached to the part
		/// rather than given a segment of its own.
		/// </summary>
		public static ResourceKey ApplicationMenuFooterButtonBorderNormalBrushKey { get { if (_applicationMenuFooterButtonBorderNormalBrushKey == null) _applicationMenuFooterButtonBorderNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationMenu.FooterButton.BorderNormal"); return _applicationMenuFooterButtonBorderNormalBrushKey; } }
		public static ResourceKey ApplicationMenuFooterButtonBackgroundNormalBrushKey { get { if (_applicationMenuFooterButtonBackgroundNormalBrushKey == null) _applicationMenuFooterButtonBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationMenu.FooterButton.BackgroundNormal"); return _applicationMenuFooterButtonBackgroundNormalBrushKey; } }
		public static ResourceKey ApplicationMenuFooterButtonBorderDisabledBrushKey { get { if (_applicationMenuFooterButtonBorderDisabledBrushKey == null) _applicationMenuFooterButtonBorderDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationMenu.FooterButton.BorderDisabled"); return _applicationMenuFooterButtonBorderDisabledBrushKey; } }
		/// <summary>
		/// The id "ButtonGroup.Border" pairs with "ButtonGroup.Background". The status bar variants
		/// below use the one-word prefix "StatusBarButtonGroup".
		/// </summary>
		public static ResourceKey ButtonGroupBorderBrushKey { get { if (_buttonGroupBorderBrushKey == null) _buttonGroupBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ButtonGroup.Border"); return _buttonGroupBorderBrushKey; } }
		public static ResourceKey ButtonGroupBackgroundBrushKey { get { if (_buttonGroupBackgroundBrushKey == null) _buttonGroupBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ButtonGroup.Background"); return _buttonGroupBackgroundBrushKey; } }
		public static ResourceKey StatusBarButtonGroupBorderBrushKey { get { if (_statusBarButtonGroupBorderBrushKey == null) _statusBarButtonGroupBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"StatusBarButtonGroup.Border"); return _statusBarButtonGroupBorderBrushKey; } }
		public static ResourceKey StatusBarButtonGroupBackgroundBrushKey { get { if (_statusBarButtonGroupBackgroundBrushKey == null) _statusBarButtonGroupBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"StatusBarButtonGroup.Background"); return _statusBarButtonGroupBackgroundBrushKey; } }
		/// <summary>
		/// Check box ids are two segments with part and state fused, for example
		/// "CheckBox.OuterBorderNormal". The same part with a different state is a different key,
		/// such as "CheckBox.OuterBorderHover" below.
		/// </summary>
		public static ResourceKey CheckBoxOuterBorderNormalBrushKey { get { if (_checkBoxOuterBorderNormalBrushKey == null) _checkBoxOuterBorderNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.OuterBorderNormal"); return _checkBoxOuterBorderNormalBrushKey; } }
		public static ResourceKey CheckBoxInnerBorderNormalBrushKey { get { if (_checkBoxInnerBorderNormalBrushKey == null) _checkBoxInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.InnerBorderNormal"); return _checkBoxInnerBorderNormalBrushKey; } }
		public static ResourceKey CheckBoxInnerBackgroundNormalBrushKey { get { if (_checkBoxInnerBackgroundNormalBrushKey == null) _checkBoxInnerBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.InnerBackgroundNormal"); return _checkBoxInnerBackgroundNormalBrushKey; } }
		/// <summary>
		/// "CheckBox.Foreground" carries no state word, so whatever brush a theme stores under it
		/// serves every check box state.
		/// </summary>
		public static ResourceKey CheckBoxForegroundBrushKey { get { if (_checkBoxForegroundBrushKey == null) _checkBoxForegroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.Foreground"); return _checkBoxForegroundBrushKey; } }
		/// <summary>
		/// The hover set begins here with four keys: outer border, outer background, inner border
		/// and inner background. The normal set above has no outer background.
		/// </summary>
		public static ResourceKey CheckBoxOuterBorderHoverBrushKey { get { if (_checkBoxOuterBorderHoverBrushKey == null) _checkBoxOuterBorderHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.OuterBorderHover"); return _checkBoxOuterBorderHoverBrushKey; } }
		public static ResourceKey CheckBoxOuterBackgroundHoverBrushKey { get { if (_checkBoxOuterBackgroundHoverBrushKey == null) _checkBoxOuterBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.OuterBackgroundHover"); return _checkBoxOuterBackgroundHoverBrushKey; } }
		public static ResourceKey CheckBoxInnerBorderHoverBrushKey { get { if (_checkBoxInnerBorderHoverBrushKey == null) _checkBoxInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.InnerBorderHover"); return _checkBoxInnerBorderHoverBrushKey; } }
		public static ResourceKey CheckBoxInnerBackgroundHoverBrushKey { get { if (_checkBoxInnerBackgroundHoverBrushKey == null) _checkBoxInnerBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.InnerBackgroundHover"); return _checkBoxInnerBackgroundHoverBrushKey; } }
		/// <summary>
		/// The pressed set follows the same four-key shape as hover, for example
		/// "CheckBox.InnerBackgroundPressed".
		/// </summary>
		public static ResourceKey CheckBoxOuterBorderPressedBrushKey { get { if (_checkBoxOuterBorderPressedBrushKey == null) _checkBoxOuterBorderPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.OuterBorderPressed"); return _checkBoxOuterBorderPressedBrushKey; } }
		public static ResourceKey CheckBoxOuterBackgroundPressedBrushKey { get { if (_checkBoxOuterBackgroundPressedBrushKey == null) _checkBoxOuterBackgroundPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.OuterBackgroundPressed"); return _checkBoxOuterBackgroundPressedBrushKey; } }
		public static ResourceKey CheckBoxInnerBorderPressedBrushKey { get { if (_checkBoxInnerBorderPressedBrushKey == null) _checkBoxInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.InnerBorderPressed"); return _checkBoxInnerBorderPressedBrushKey; } }
		public static ResourceKey CheckBoxInnerBackgroundPressedBrushKey { get { if (_checkBoxInnerBackgroundPressedBrushKey == null) _checkBoxInnerBackgroundPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.InnerBackgroundPressed"); return _checkBoxInnerBackgroundPressedBrushKey; } }
		/// <summary>
		/// The disabled set completes the check box grid with the same four parts, for example
		/// "CheckBox.OuterBackgroundDisabled".
		/// </summary>
		public static ResourceKey CheckBoxOuterBorderDisabledBrushKey { get { if (_checkBoxOuterBorderDisabledBrushKey == null) _checkBoxOuterBorderDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.OuterBorderDisabled"); return _checkBoxOuterBorderDisabledBrushKey; } }
		public static ResourceKey CheckBoxOuterBackgroundDisabledBrushKey { get { if (_checkBoxOuterBackgroundDisabledBrushKey == null) _checkBoxOuterBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.OuterBackgroundDisabled"); return _checkBoxOuterBackgroundDisabledBrushKey; } }
		public static ResourceKey CheckBoxInnerBorderDisabledBrushKey { get { if (_checkBoxInnerBorderDisabledBrushKey == null) _checkBoxInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.InnerBorderDisabled"); return _checkBoxInnerBorderDisabledBrushKey; } }
		public static ResourceKey CheckBoxInnerBackgroundDisabledBrushKey { get { if (_checkBoxInnerBackgroundDisabledBrushKey == null) _checkBoxInnerBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"CheckBox.InnerBackgroundDisabled"); return _checkBoxInnerBackgroundDisabledBrushKey; } }
		/// <summary>
		/// Only two overflow button states exist: this Normal background and the Hover background
		/// on the next line, both under "ContextMenu.".
		/// </summary>
		public static ResourceKey ContextMenuOverflowButtonBackgroundNormalBrushKey { get { if (_contextMenuOverflowButtonBackgroundNormalBrushKey == null) _contextMenuOverflowButtonBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ContextMenu.OverflowButtonBackgroundNormal"); return _contextMenuOverflowButtonBackgroundNormalBrushKey; } }
		public static ResourceKey ContextMenuOverflowButtonBackgroundHoverBrushKey { get { if (_contextMenuOverflowButtonBackgroundHoverBrushKey == null) _contextMenuOverflowButtonBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ContextMenu.OverflowButtonBackgroundHover"); return _contextMenuOverflowButtonBackgroundHoverBrushKey; } }
		/// <summary>
		/// "ContextualTabGroup.Foreground" shares its prefix with the background and separator keys
		/// defined much lower in the class.
		/// </summary>
		public static ResourceKey ContextualTabGroupForegroundBrushKey { get { if (_contextualTabGroupForegroundBrushKey == null) _contextualTabGroupForegroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ContextualTabGroup.Foreground"); return _contextualTabGroupForegroundBrushKey; } }
		/// <summary>
		/// The edit control ids fuse part and state, for example "EditControl.BorderNormal". Hover
		/// has a background key but no border key.
		/// </summary>
		public static ResourceKey EditControlBorderNormalBrushKey { get { if (_editControlBorderNormalBrushKey == null) _editControlBorderNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"EditControl.BorderNormal"); return _editControlBorderNormalBrushKey; } }
		public static ResourceKey EditControlBackgroundNormalBrushKey { get { if (_editControlBackgroundNormalBrushKey == null) _editControlBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"EditControl.BackgroundNormal"); return _editControlBackgroundNormalBrushKey; } }
		public static ResourceKey EditControlBackgroundHoverBrushKey { get { if (_editControlBackgroundHoverBrushKey == null) _editControlBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"EditControl.BackgroundHover"); return _editControlBackgroundHoverBrushKey; } }
		/// <summary>
		/// This is the only edit control key with three segments:
		/// "EditControl.ButtonPart.BackgroundHover".
		/// </summary>
		public static ResourceKey EditControlButtonPartBackgroundHoverBrushKey { get { if (_editControlButtonPartBackgroundHoverBrushKey == null) _editControlButtonPartBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"EditControl.ButtonPart.BackgroundHover"); return _editControlButtonPartBackgroundHoverBrushKey; } }
		public static ResourceKey EditControlBorderDisabledBrushKey { get { if (_editControlBorderDisabledBrushKey == null) _editControlBorderDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"EditControl.BorderDisabled"); return _editControlBorderDisabledBrushKey; } }
		public static ResourceKey EditControlBackgroundDisabledBrushKey { get { if (_editControlBackgroundDisabledBrushKey == null) _editControlBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"EditControl.BackgroundDisabled"); return _editControlBackgroundDisabledBrushKey; } }
		/// <summary>
		/// The gallery body ids are "RibbonGallery.BorderNormal" and its Background, Hover border
		/// and Hover background siblings.
		/// </summary>
		public static ResourceKey RibbonGalleryBorderNormalBrushKey { get { if (_ribbonGalleryBorderNormalBrushKey == null) _ribbonGalleryBorderNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonGallery.BorderNormal"); return _ribbonGalleryBorderNormalBrushKey; } }
		public static ResourceKey RibbonGalleryBackgroundNormalBrushKey { get { if (_ribbonGalleryBackgroundNormalBrushKey == null) _ribbonGalleryBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonGallery.BackgroundNormal"); return _ribbonGalleryBackgroundNormalBrushKey; } }
		public static ResourceKey RibbonGalleryBorderHoverBrushKey { get { if (_ribbonGalleryBorderHoverBrushKey == null) _ribbonGalleryBorderHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonGallery.BorderHover"); return _ribbonGalleryBorderHoverBrushKey; } }
		public static ResourceKey RibbonGalleryBackgroundHoverBrushKey { get { if (_ribbonGalleryBackgroundHoverBrushKey == null) _ribbonGalleryBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonGallery.BackgroundHover"); return _ribbonGalleryBackgroundHoverBrushKey; } }
		/// <summary>
		/// The gallery button ids add a "Button" segment, for example
		/// "RibbonGallery.Button.OuterBorderNormal". Only Normal and Disabled are covered.
		/// </summary>
		public static ResourceKey RibbonGalleryButtonOuterBorderNormalBrushKey { get { if (_ribbonGalleryButtonOuterBorderNormalBrushKey == null) _ribbonGalleryButtonOuterBorderNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonGallery.Button.OuterBorderNormal"); return _ribbonGalleryButtonOuterBorderNormalBrushKey; } }
		public static ResourceKey RibbonGalleryButtonInnerBorderNormalBrushKey { get { if (_ribbonGalleryButtonInnerBorderNormalBrushKey == null) _ribbonGalleryButtonInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonGallery.Button.InnerBorderNormal"); return _ribbonGalleryButtonInnerBorderNormalBrushKey; } }
		public static ResourceKey RibbonGalleryButtonBackgroundNormalBrushKey { get { if (_ribbonGalleryButtonBackgroundNormalBrushKey == null) _ribbonGalleryButtonBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonGallery.Button.BackgroundNormal"); return _ribbonGalleryButtonBackgroundNormalBrushKey; } }
		public static ResourceKey RibbonGalleryButtonOuterBorderDisabledBrushKey { get { if (_ribbonGalleryButtonOuterBorderDisabledBrushKey == null) _ribbonGalleryButtonOuterBorderDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonGallery.Button.OuterBorderDisabled"); return _ribbonGalleryButtonOuterBorderDisabledBrushKey; } }
		public static ResourceKey RibbonGalleryButtonInnerBorderDisabledBrushKey { get { if (_ribbonGalleryButtonInnerBorderDisabledBrushKey == null) _ribbonGalleryButtonInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonGallery.Button.InnerBorderDisabled"); return _ribbonGalleryButtonInnerBorderDisabledBrushKey; } }
		public static ResourceKey RibbonGalleryButtonBackgroundDisabledBrushKey { get { if (_ribbonGalleryButtonBackgroundDisabledBrushKey == null) _ribbonGalleryButtonBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonGallery.Button.BackgroundDisabled"); return _ribbonGalleryButtonBackgroundDisabledBrushKey; } }
		/// <summary>
		/// "PopupGallery.FilterBackground" has no state. The two filter foregrounds that follow
		/// differ by Normal and Hover.
		/// </summary>
		public static ResourceKey PopupGalleryFilterBackgroundBrushKey { get { if (_popupGalleryFilterBackgroundBrushKey == null) _popupGalleryFilterBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"PopupGallery.FilterBackground"); return _popupGalleryFilterBackgroundBrushKey; } }
		public static ResourceKey PopupGalleryFilterForegroundNormalBrushKey { get { if (_popupGalleryFilterForegroundNormalBrushKey == null) _popupGalleryFilterForegroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"PopupGallery.FilterForegroundNormal"); return _popupGalleryFilterForegroundNormalBrushKey; } }
		public static ResourceKey PopupGalleryFilterForegroundHoverBrushKey { get { if (_popupGalleryFilterForegroundHoverBrushKey == null) _popupGalleryFilterForegroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"PopupGallery.FilterForegroundHover"); return _popupGalleryFilterForegroundHoverBrushKey; } }
		/// <summary>
		/// The resize grip keys fold "ResizeGrip" into the last segment, for example
		/// "PopupGallery.ResizeGripSeparator", rather than adding a segment.
		/// </summary>
		public static ResourceKey PopupGalleryResizeGripSeparatorBrushKey { get { if (_popupGalleryResizeGripSeparatorBrushKey == null) _popupGalleryResizeGripSeparatorBrushKey = new ComponentResourceKey(typeof(Ribbon), @"PopupGallery.ResizeGripSeparator"); return _popupGalleryResizeGripSeparatorBrushKey; } }
		public static ResourceKey PopupGalleryResizeGripBackgroundBrushKey { get { if (_popupGalleryResizeGripBackgroundBrushKey == null) _popupGalleryResizeGripBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"PopupGallery.ResizeGripBackground"); return _popupGalleryResizeGripBackgroundBrushKey; } }
		public static ResourceKey PopupGalleryResizeGripDarkBrushKey { get { if (_popupGalleryResizeGripDarkBrushKey == null) _popupGalleryResizeGripDarkBrushKey = new ComponentResourceKey(typeof(Ribbon), @"PopupGallery.ResizeGripDark"); return _popupGalleryResizeGripDarkBrushKey; } }
		public static ResourceKey PopupGalleryResizeGripLightBrushKey { get { if (_popupGalleryResizeGripLightBrushKey == null) _popupGalleryResizeGripLightBrushKey = new ComponentResourceKey(typeof(Ribbon), @"PopupGallery.ResizeGripLight"); return _popupGalleryResizeGripLightBrushKey; } }
		/// <summary>
		/// The expanded group ids put the state word in the middle, for example
		/// "Group.Expanded.OuterBorderNormal". The inner border key has no state and serves both
		/// normal and hover.
		/// </summary>
		public static ResourceKey GroupExpandedOuterBorderNormalBrushKey { get { if (_groupExpandedOuterBorderNormalBrushKey == null) _groupExpandedOuterBorderNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.Expanded.OuterBorderNormal"); return _groupExpandedOuterBorderNormalBrushKey; } }
		public static ResourceKey GroupExpandedOuterBorderHoverBrushKey { get { if (_groupExpandedOuterBorderHoverBrushKey == null) _groupExpandedOuterBorderHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.Expanded.OuterBorderHover"); return _groupExpandedOuterBorderHoverBrushKey; } }
		public static ResourceKey GroupExpandedInnerBorderBrushKey { get { if (_groupExpandedInnerBorderBrushKey == null) _groupExpandedInnerBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.Expanded.InnerBorder"); return _groupExpandedInnerBorderBrushKey; } }
		public static ResourceKey GroupExpandedBackgroundHoverBrushKey { get { if (_groupExpandedBackgroundHoverBrushKey == null) _groupExpandedBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.Expanded.BackgroundHover"); return _groupExpandedBackgroundHoverBrushKey; } }
		/// <summary>
		/// The collapsed group ids start here with "Group.Collapsed.OuterBorderNormal". Pressed
		/// supplies only an outer border and a background.
		/// </summary>
		public static ResourceKey GroupCollapsedOuterBorderNormalBrushKey { get { if (_groupCollapsedOuterBorderNormalBrushKey == null) _groupCollapsedOuterBorderNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.Collapsed.OuterBorderNormal"); return _groupCollapsedOuterBorderNormalBrushKey; } }
		public static ResourceKey GroupCollapsedInnerBorderNormalBrushKey { get { if (_groupCollapsedInnerBorderNormalBrushKey == null) _groupCollapsedInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.Collapsed.InnerBorderNormal"); return _groupCollapsedInnerBorderNormalBrushKey; } }
		public static ResourceKey GroupCollapsedBackgroundNormalBrushKey { get { if (_groupCollapsedBackgroundNormalBrushKey == null) _groupCollapsedBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.Collapsed.BackgroundNormal"); return _groupCollapsedBackgroundNormalBrushKey; } }
		public static ResourceKey GroupCollapsedOuterBorderHoverBrushKey { get { if (_groupCollapsedOuterBorderHoverBrushKey == null) _groupCollapsedOuterBorderHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.Collapsed.OuterBorderHover"); return _groupCollapsedOuterBorderHoverBrushKey; } }
		public static ResourceKey GroupCollapsedInnerBorderHoverBrushKey { get { if (_groupCollapsedInnerBorderHoverBrushKey == null) _groupCollapsedInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.Collapsed.InnerBorderHover"); return _groupCollapsedInnerBorderHoverBrushKey; } }
		public static ResourceKey GroupCollapsedBackgroundHoverBrushKey { get { if (_groupCollapsedBackgroundHoverBrushKey == null) _groupCollapsedBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.Collapsed.BackgroundHover"); return _groupCollapsedBackgroundHoverBrushKey; } }
		public static ResourceKey GroupCollapsedOuterBorderPressedBrushKey { get { if (_groupCollapsedOuterBorderPressedBrushKey == null) _groupCollapsedOuterBorderPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.Collapsed.OuterBorderPressed"); return _groupCollapsedOuterBorderPressedBrushKey; } }
		public static ResourceKey GroupCollapsedBackgroundPressedBrushKey { get { if (_groupCollapsedBackgroundPressedBrushKey == null) _groupCollapsedBackgroundPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.Collapsed.BackgroundPressed"); return _groupCollapsedBackgroundPressedBrushKey; } }
		/// <summary>
		/// Two similar-looking keys differ in shape: this one is "Group.Collapsed.Image.Border",
		/// with four segments, while the next is "Group.Collapsed.ImageLabelBackground", with
		/// three.
		/// </summary>
		public static ResourceKey GroupCollapsedImageBorderBrushKey { get { if (_groupCollapsedImageBorderBrushKey == null) _groupCollapsedImageBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.Collapsed.Image.Border"); return _groupCollapsedImageBorderBrushKey; } }
		public static ResourceKey GroupCollapsedImageLabelBackgroundBrushKey { get { if (_groupCollapsedImageLabelBackgroundBrushKey == null) _groupCollapsedImageLabelBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.Collapsed.ImageLabelBackground"); return _groupCollapsedImageLabelBackgroundBrushKey; } }
		/// <summary>
		/// The label ids skip the Expanded/Collapsed segment, for example
		/// "Group.LabelBackgroundNormal" and "Group.LabelBackgroundHover".
		/// </summary>
		public static ResourceKey GroupLabelBackgroundNormalBrushKey { get { if (_groupLabelBackgroundNormalBrushKey == null) _groupLabelBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.LabelBackgroundNormal"); return _groupLabelBackgroundNormalBrushKey; } }
		public static ResourceKey GroupLabelBackgroundHoverBrushKey { get { if (_groupLabelBackgroundHoverBrushKey == null) _groupLabelBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.LabelBackgroundHover"); return _groupLabelBackgroundHoverBrushKey; } }
		public static ResourceKey GroupLabelForegroundBrushKey { get { if (_groupLabelForegroundBrushKey == null) _groupLabelForegroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.LabelForeground"); return _groupLabelForegroundBrushKey; } }
		/// <summary>
		/// The two glyph keys differ only by their trailing digit,
		/// "Group.LabelDialogLauncherGlyph1" and "…Glyph2".
		/// </summary>
		public static ResourceKey GroupLabelDialogLauncherGlyph1BrushKey { get { if (_groupLabelDialogLauncherGlyph1BrushKey == null) _groupLabelDialogLauncherGlyph1BrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.LabelDialogLauncherGlyph1"); return _groupLabelDialogLauncherGlyph1BrushKey; } }
		public static ResourceKey GroupLabelDialogLauncherGlyph2BrushKey { get { if (_groupLabelDialogLauncherGlyph2BrushKey == null) _groupLabelDialogLauncherGlyph2BrushKey = new ComponentResourceKey(typeof(Ribbon), @"Group.LabelDialogLauncherGlyph2"); return _groupLabelDialogLauncherGlyph2BrushKey; } }
		/// <summary>
		/// The key tip ids are "KeyTip.Border", "KeyTip.Background" and "KeyTip.Foreground".
		/// </summary>
		public static ResourceKey KeyTipBorderBrushKey { get { if (_keyTipBorderBrushKey == null) _keyTipBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"KeyTip.Border"); return _keyTipBorderBrushKey; } }
		public static ResourceKey KeyTipBackgroundBrushKey { get { if (_keyTipBackgroundBrushKey == null) _keyTipBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"KeyTip.Background"); return _keyTipBackgroundBrushKey; } }
		public static ResourceKey KeyTipForegroundBrushKey { get { if (_keyTipForegroundBrushKey == null) _keyTipForegroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"KeyTip.Foreground"); return _keyTipForegroundBrushKey; } }
		/// <summary>
		/// Item-level menu ids use "MenuItem.", for example "MenuItem.Foreground" and
		/// "MenuItem.ForegroundDisabled".
		/// </summary>
		public static ResourceKey MenuItemForegroundBrushKey { get { if (_menuItemForegroundBrushKey == null) _menuItemForegroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"MenuItem.Foreground"); return _menuItemForegroundBrushKey; } }
		public static ResourceKey MenuItemForegroundDisabledBrushKey { get { if (_menuItemForegroundDisabledBrushKey == null) _menuItemForegroundDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"MenuItem.ForegroundDisabled"); return _menuItemForegroundDisabledBrushKey; } }
		public static ResourceKey MenuItemIconColumnBackgroundBrushKey { get { if (_menuItemIconColumnBackgroundBrushKey == null) _menuItemIconColumnBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"MenuItem.IconColumnBackground"); return _menuItemIconColumnBackgroundBrushKey; } }
		/// <summary>
		/// The separator ids switch to the "Menu." prefix, "Menu.SeparatorDark" and
		/// "Menu.SeparatorLight", even though the surrounding item keys use "MenuItem.".
		/// </summary>
		public static ResourceKey MenuSeparatorDarkBrushKey { get { if (_menuSeparatorDarkBrushKey == null) _menuSeparatorDarkBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Menu.SeparatorDark"); return _menuSeparatorDarkBrushKey; } }
		public static ResourceKey MenuSeparatorLightBrushKey { get { if (_menuSeparatorLightBrushKey == null) _menuSeparatorLightBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Menu.SeparatorLight"); return _menuSeparatorLightBrushKey; } }
		public static ResourceKey MenuLabeledSeparatorBackgroundBrushKey { get { if (_menuLabeledSeparatorBackgroundBrushKey == null) _menuLabeledSeparatorBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Menu.LabeledSeparatorBackground"); return _menuLabeledSeparatorBackgroundBrushKey; } }
		public static ResourceKey MenuItemCheckBorderBrushKey { get { if (_menuItemCheckBorderBrushKey == null) _menuItemCheckBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"MenuItem.CheckBorder"); return _menuItemCheckBorderBrushKey; } }
		public static ResourceKey MenuItemCheckBackgroundBrushKey { get { if (_menuItemCheckBackgroundBrushKey == null) _menuItemCheckBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"MenuItem.CheckBackground"); return _menuItemCheckBackgroundBrushKey; } }
		/// <summary>
		/// The month calendar ids are "MonthCalendar.TitleBackground", "MonthCalendar.Glyph",
		/// "MonthCalendar.Border" and "MonthCalendar.SelectionBackground".
		/// </summary>
		public static ResourceKey MonthCalendarTitleBackgroundBrushKey { get { if (_monthCalendarTitleBackgroundBrushKey == null) _monthCalendarTitleBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"MonthCalendar.TitleBackground"); return _monthCalendarTitleBackgroundBrushKey; } }
		public static ResourceKey MonthCalendarGlyphBrushKey { get { if (_monthCalendarGlyphBrushKey == null) _monthCalendarGlyphBrushKey = new ComponentResourceKey(typeof(Ribbon), @"MonthCalendar.Glyph"); return _monthCalendarGlyphBrushKey; } }
		public static ResourceKey MonthCalendarBorderBrushKey { get { if (_monthCalendarBorderBrushKey == null) _monthCalendarBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"MonthCalendar.Border"); return _monthCalendarBorderBrushKey; } }
		public static ResourceKey MonthCalendarSelectionBackgroundBrushKey { get { if (_monthCalendarSelectionBackgroundBrushKey == null) _monthCalendarSelectionBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"MonthCalendar.SelectionBackground"); return _monthCalendarSelectionBackgroundBrushKey; } }
		/// <summary>
		/// The Qat Above ids put activation last, for example "Qat.Above.BorderActive" and
		/// "Qat.Above.BorderHighlightActive". The inactive trio mirrors them.
		/// </summary>
		public static ResourceKey QatAboveBorderActiveBrushKey { get { if (_qatAboveBorderActiveBrushKey == null) _qatAboveBorderActiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Qat.Above.BorderActive"); return _qatAboveBorderActiveBrushKey; } }
		public static ResourceKey QatAboveBorderHighlightActiveBrushKey { get { if (_qatAboveBorderHighlightActiveBrushKey == null) _qatAboveBorderHighlightActiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Qat.Above.BorderHighlightActive"); return _qatAboveBorderHighlightActiveBrushKey; } }
		public static ResourceKey QatAboveBackgroundActiveBrushKey { get { if (_qatAboveBackgroundActiveBrushKey == null) _qatAboveBackgroundActiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Qat.Above.BackgroundActive"); return _qatAboveBackgroundActiveBrushKey; } }
		public static ResourceKey QatAboveBorderInactiveBrushKey { get { if (_qatAboveBorderInactiveBrushKey == null) _qatAboveBorderInactiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Qat.Above.BorderInactive"); return _qatAboveBorderInactiveBrushKey; } }
		public static ResourceKey QatAboveBorderHighlightInactiveBrushKey { get { if (_qatAboveBorderHighlightInactiveBrushKey == null) _qatAboveBorderHighlightInactiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Qat.Above.BorderHighlightInactive"); return _qatAboveBorderHighlightInactiveBrushKey; } }
		public static ResourceKey QatAboveBackgroundInactiveBrushKey { get { if (_qatAboveBackgroundInactiveBrushKey == null) _qatAboveBackgroundInactiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Qat.Above.BackgroundInactive"); return _qatAboveBackgroundInactiveBrushKey; } }
		/// <summary>
		/// The Below ids have no activation suffix: "Qat.Below.OuterBorder",
		/// "Qat.Below.InnerBorder" and "Qat.Below.Background".
		/// </summary>
		public static ResourceKey QatBelowOuterBorderBrushKey { get { if (_qatBelowOuterBorderBrushKey == null) _qatBelowOuterBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Qat.Below.OuterBorder"); return _qatBelowOuterBorderBrushKey; } }
		public static ResourceKey QatBelowInnerBorderBrushKey { get { if (_qatBelowInnerBorderBrushKey == null) _qatBelowInnerBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Qat.Below.InnerBorder"); return _qatBelowInnerBorderBrushKey; } }
		public static ResourceKey QatBelowBackgroundBrushKey { get { if (_qatBelowBackgroundBrushKey == null) _qatBelowBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Qat.Below.Background"); return _qatBelowBackgroundBrushKey; } }
		/// <summary>
		/// "QatOverflowPopup.Border" and its Background sibling use a standalone prefix, not
		/// "Qat.".
		/// </summary>
		public static ResourceKey QatOverflowPopupBorderBrushKey { get { if (_qatOverflowPopupBorderBrushKey == null) _qatOverflowPopupBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"QatOverflowPopup.Border"); return _qatOverflowPopupBorderBrushKey; } }
		public static ResourceKey QatOverflowPopupBackgroundBrushKey { get { if (_qatOverflowPopupBackgroundBrushKey == null) _qatOverflowPopupBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"QatOverflowPopup.Background"); return _qatOverflowPopupBackgroundBrushKey; } }
		/// <summary>
		/// The label foreground ids are "RibbonControl.LabelForeground" and
		/// "RibbonControl.LabelForegroundDisabled", sharing the "RibbonControl." prefix with the
		/// state keys near the end.
		/// </summary>
		public static ResourceKey RibbonControlLabelForegroundBrushKey { get { if (_ribbonControlLabelForegroundBrushKey == null) _ribbonControlLabelForegroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.LabelForeground"); return _ribbonControlLabelForegroundBrushKey; } }
		public static ResourceKey RibbonControlLabelForegroundDisabledBrushKey { get { if (_ribbonControlLabelForegroundDisabledBrushKey == null) _ribbonControlLabelForegroundDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.LabelForegroundDisabled"); return _ribbonControlLabelForegroundDisabledBrushKey; } }
		/// <summary>
		/// The arrow ids are "RibbonControl.DropDownArrow" and "RibbonControl.RightArrow". Neither
		/// has a state variant.
		/// </summary>
		public static ResourceKey RibbonControlDropDownArrowBrushKey { get { if (_ribbonControlDropDownArrowBrushKey == null) _ribbonControlDropDownArrowBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.DropDownArrow"); return _ribbonControlDropDownArrowBrushKey; } }
		public static ResourceKey RibbonControlRightArrowBrushKey { get { if (_ribbonControlRightArrowBrushKey == null) _ribbonControlRightArrowBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.RightArrow"); return _ribbonControlRightArrowBrushKey; } }
		/// <summary>
		/// The screen tip ids are "ScreenTip.Border", "ScreenTip.Background" and
		/// "ScreenTip.Foreground".
		/// </summary>
		public static ResourceKey ScreenTipBorderBrushKey { get { if (_screenTipBorderBrushKey == null) _screenTipBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScreenTip.Border"); return _screenTipBorderBrushKey; } }
		public static ResourceKey ScreenTipBackgroundBrushKey { get { if (_screenTipBackgroundBrushKey == null) _screenTipBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScreenTip.Background"); return _screenTipBackgroundBrushKey; } }
		public static ResourceKey ScreenTipForegroundBrushKey { get { if (_screenTipForegroundBrushKey == null) _screenTipForegroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScreenTip.Foreground"); return _screenTipForegroundBrushKey; } }
		/// <summary>
		/// The Alternate track ids keep "Alternate" at the end, for example
		/// "ScrollBar.TrackBorderAlternate". This differs from the title bar button keys, where it
		/// moves into the prefix.
		/// </summary>
		public static ResourceKey ScrollBarTrackBorderAlternateBrushKey { get { if (_scrollBarTrackBorderAlternateBrushKey == null) _scrollBarTrackBorderAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBar.TrackBorderAlternate"); return _scrollBarTrackBorderAlternateBrushKey; } }
		public static ResourceKey ScrollBarTrackHorizontalBackgroundAlternateBrushKey { get { if (_scrollBarTrackHorizontalBackgroundAlternateBrushKey == null) _scrollBarTrackHorizontalBackgroundAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBar.TrackHorizontalBackgroundAlternate"); return _scrollBarTrackHorizontalBackgroundAlternateBrushKey; } }
		public static ResourceKey ScrollBarTrackVerticalBackgroundAlternateBrushKey { get { if (_scrollBarTrackVerticalBackgroundAlternateBrushKey == null) _scrollBarTrackVerticalBackgroundAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBar.TrackVerticalBackgroundAlternate"); return _scrollBarTrackVerticalBackgroundAlternateBrushKey; } }
		/// <summary>
		/// The thumb decoration ids are "ScrollBar.ThumbDecorationDark" and
		/// "ScrollBar.ThumbDecorationLight".
		/// </summary>
		public static ResourceKey ScrollBarThumbDecorationDarkBrushKey { get { if (_scrollBarThumbDecorationDarkBrushKey == null) _scrollBarThumbDecorationDarkBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBar.ThumbDecorationDark"); return _scrollBarThumbDecorationDarkBrushKey; } }
		public static ResourceKey ScrollBarThumbDecorationLightBrushKey { get { if (_scrollBarThumbDecorationLightBrushKey == null) _scrollBarThumbDecorationLightBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBar.ThumbDecorationLight"); return _scrollBarThumbDecorationLightBrushKey; } }
		/// <summary>
		/// The button foreground ids stay under "ScrollBar.", for example
		/// "ScrollBar.ButtonHorizontalForeground", even though button borders and backgrounds use
		/// "ScrollBarButton.".
		/// </summary>
		public static ResourceKey ScrollBarButtonHorizontalForegroundBrushKey { get { if (_scrollBarButtonHorizontalForegroundBrushKey == null) _scrollBarButtonHorizontalForegroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBar.ButtonHorizontalForeground"); return _scrollBarButtonHorizontalForegroundBrushKey; } }
		public static ResourceKey ScrollBarButtonVerticalForegroundBrushKey { get { if (_scrollBarButtonVerticalForegroundBrushKey == null) _scrollBarButtonVerticalForegroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBar.ButtonVerticalForeground"); return _scrollBarButtonVerticalForegroundBrushKey; } }
		public static ResourceKey ScrollBarButtonHorizontalForegroundAlternateBrushKey { get { if (_scrollBarButtonHorizontalForegroundAlternateBrushKey == null) _scrollBarButtonHorizontalForegroundAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBar.ButtonHorizontalForegroundAlternate"); return _scrollBarButtonHorizontalForegroundAlternateBrushKey; } }
		public static ResourceKey ScrollBarButtonVerticalForegroundAlternateBrushKey { get { if (_scrollBarButtonVerticalForegroundAlternateBrushKey == null) _scrollBarButtonVerticalForegroundAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBar.ButtonVerticalForegroundAlternate"); return _scrollBarButtonVerticalForegroundAlternateBrushKey; } }
		/// <summary>
		/// From here on, button ids use "ScrollBarButton.", for example
		/// "ScrollBarButton.OuterBorderNormal". Horizontal and vertical backgrounds are separate
		/// keys per state.
		/// </summary>
		public static ResourceKey ScrollBarButtonOuterBorderNormalBrushKey { get { if (_scrollBarButtonOuterBorderNormalBrushKey == null) _scrollBarButtonOuterBorderNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBarButton.OuterBorderNormal"); return _scrollBarButtonOuterBorderNormalBrushKey; } }
		public static ResourceKey ScrollBarButtonInnerBorderNormalBrushKey { get { if (_scrollBarButtonInnerBorderNormalBrushKey == null) _scrollBarButtonInnerBorderNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBarButton.InnerBorderNormal"); return _scrollBarButtonInnerBorderNormalBrushKey; } }
		public static ResourceKey ScrollBarButtonHorizontalBackgroundNormalBrushKey { get { if (_scrollBarButtonHorizontalBackgroundNormalBrushKey == null) _scrollBarButtonHorizontalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBarButton.HorizontalBackgroundNormal"); return _scrollBarButtonHorizontalBackgroundNormalBrushKey; } }
		public static ResourceKey ScrollBarButtonVerticalBackgroundNormalBrushKey { get { if (_scrollBarButtonVerticalBackgroundNormalBrushKey == null) _scrollBarButtonVerticalBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBarButton.VerticalBackgroundNormal"); return _scrollBarButtonVerticalBackgroundNormalBrushKey; } }
		/// <summary>
		/// The hover set has four keys, from "ScrollBarButton.OuterBorderHover" to
		/// "ScrollBarButton.VerticalBackgroundHover".
		/// </summary>
		public static ResourceKey ScrollBarButtonOuterBorderHoverBrushKey { get { if (_scrollBarButtonOuterBorderHoverBrushKey == null) _scrollBarButtonOuterBorderHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBarButton.OuterBorderHover"); return _scrollBarButtonOuterBorderHoverBrushKey; } }
		public static ResourceKey ScrollBarButtonInnerBorderHoverBrushKey { get { if (_scrollBarButtonInnerBorderHoverBrushKey == null) _scrollBarButtonInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBarButton.InnerBorderHover"); return _scrollBarButtonInnerBorderHoverBrushKey; } }
		public static ResourceKey ScrollBarButtonHorizontalBackgroundHoverBrushKey { get { if (_scrollBarButtonHorizontalBackgroundHoverBrushKey == null) _scrollBarButtonHorizontalBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBarButton.HorizontalBackgroundHover"); return _scrollBarButtonHorizontalBackgroundHoverBrushKey; } }
		public static ResourceKey ScrollBarButtonVerticalBackgroundHoverBrushKey { get { if (_scrollBarButtonVerticalBackgroundHoverBrushKey == null) _scrollBarButtonVerticalBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBarButton.VerticalBackgroundHover"); return _scrollBarButtonVerticalBackgroundHoverBrushKey; } }
		/// <summary>
		/// The pressed set mirrors hover, for example
		/// "ScrollBarButton.HorizontalBackgroundPressed".
		/// </summary>
		public static ResourceKey ScrollBarButtonOuterBorderPressedBrushKey { get { if (_scrollBarButtonOuterBorderPressedBrushKey == null) _scrollBarButtonOuterBorderPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBarButton.OuterBorderPressed"); return _scrollBarButtonOuterBorderPressedBrushKey; } }
		public static ResourceKey ScrollBarButtonInnerBorderPressedBrushKey { get { if (_scrollBarButtonInnerBorderPressedBrushKey == null) _scrollBarButtonInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBarButton.InnerBorderPressed"); return _scrollBarButtonInnerBorderPressedBrushKey; } }
		public static ResourceKey ScrollBarButtonHorizontalBackgroundPressedBrushKey { get { if (_scrollBarButtonHorizontalBackgroundPressedBrushKey == null) _scrollBarButtonHorizontalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBarButton.HorizontalBackgroundPressed"); return _scrollBarButtonHorizontalBackgroundPressedBrushKey; } }
		public static ResourceKey ScrollBarButtonVerticalBackgroundPressedBrushKey { get { if (_scrollBarButtonVerticalBackgroundPressedBrushKey == null) _scrollBarButtonVerticalBackgroundPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBarButton.VerticalBackgroundPressed"); return _scrollBarButtonVerticalBackgroundPressedBrushKey; } }
		/// <summary>
		/// The plain separator ids are "Separator.Dark" and "Separator.Light".
		/// </summary>
		public static ResourceKey SeparatorDarkBrushKey { get { if (_separatorDarkBrushKey == null) _separatorDarkBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Separator.Dark"); return _separatorDarkBrushKey; } }
		public static ResourceKey SeparatorLightBrushKey { get { if (_separatorLightBrushKey == null) _separatorLightBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Separator.Light"); return _separatorLightBrushKey; } }
		/// <summary>
		/// The slider body ids are "StatusBarSlider.Border", "StatusBarSlider.TrackDark" and
		/// "StatusBarSlider.TrackLight".
		/// </summary>
		public static ResourceKey StatusBarSliderBorderBrushKey { get { if (_statusBarSliderBorderBrushKey == null) _statusBarSliderBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"StatusBarSlider.Border"); return _statusBarSliderBorderBrushKey; } }
		public static ResourceKey StatusBarSliderTrackDarkBrushKey { get { if (_statusBarSliderTrackDarkBrushKey == null) _statusBarSliderTrackDarkBrushKey = new ComponentResourceKey(typeof(Ribbon), @"StatusBarSlider.TrackDark"); return _statusBarSliderTrackDarkBrushKey; } }
		public static ResourceKey StatusBarSliderTrackLightBrushKey { get { if (_statusBarSliderTrackLightBrushKey == null) _statusBarSliderTrackLightBrushKey = new ComponentResourceKey(typeof(Ribbon), @"StatusBarSlider.TrackLight"); return _statusBarSliderTrackLightBrushKey; } }
		/// <summary>
		/// The slider button ids switch prefix to "StatusBarSliderButton.", for example
		/// "StatusBarSliderButton.BackgroundNormal". The glyph key has no state word.
		/// </summary>
		public static ResourceKey StatusBarSliderButtonBackgroundNormalBrushKey { get { if (_statusBarSliderButtonBackgroundNormalBrushKey == null) _statusBarSliderButtonBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"StatusBarSliderButton.BackgroundNormal"); return _statusBarSliderButtonBackgroundNormalBrushKey; } }
		public static ResourceKey StatusBarSliderButtonGlyphBrushKey { get { if (_statusBarSliderButtonGlyphBrushKey == null) _statusBarSliderButtonGlyphBrushKey = new ComponentResourceKey(typeof(Ribbon), @"StatusBarSliderButton.Glyph"); return _statusBarSliderButtonGlyphBrushKey; } }
		public static ResourceKey StatusBarSliderButtonOuterBackgroundNormalBrushKey { get { if (_statusBarSliderButtonOuterBackgroundNormalBrushKey == null) _statusBarSliderButtonOuterBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"StatusBarSliderButton.OuterBackgroundNormal"); return _statusBarSliderButtonOuterBackgroundNormalBrushKey; } }
		public static ResourceKey StatusBarSliderButtonInnerBackgroundNormalBrushKey { get { if (_statusBarSliderButtonInnerBackgroundNormalBrushKey == null) _statusBarSliderButtonInnerBackgroundNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"StatusBarSliderButton.InnerBackgroundNormal"); return _statusBarSliderButtonInnerBackgroundNormalBrushKey; } }
		/// <summary>
		/// The status bar ids are "StatusBar.Border" plus "StatusBarItem.Background" and
		/// "StatusBarItem.BackgroundAlternate". Items use their own prefix.
		/// </summary>
		public static ResourceKey StatusBarBorderBrushKey { get { if (_statusBarBorderBrushKey == null) _statusBarBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"StatusBar.Border"); return _statusBarBorderBrushKey; } }
		public static ResourceKey StatusBarItemBackgroundBrushKey { get { if (_statusBarItemBackgroundBrushKey == null) _statusBarItemBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"StatusBarItem.Background"); return _statusBarItemBackgroundBrushKey; } }
		public static ResourceKey StatusBarItemBackgroundAlternateBrushKey { get { if (_statusBarItemBackgroundAlternateBrushKey == null) _statusBarItemBackgroundAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"StatusBarItem.BackgroundAlternate"); return _statusBarItemBackgroundAlternateBrushKey; } }
		/// <summary>
		/// The grip ids are "StatusBarResizeGrip.Dark" and "StatusBarResizeGrip.Light".
		/// </summary>
		public static ResourceKey StatusBarResizeGripDarkBrushKey { get { if (_statusBarResizeGripDarkBrushKey == null) _statusBarResizeGripDarkBrushKey = new ComponentResourceKey(typeof(Ribbon), @"StatusBarResizeGrip.Dark"); return _statusBarResizeGripDarkBrushKey; } }
		public static ResourceKey StatusBarResizeGripLightBrushKey { get { if (_statusBarResizeGripLightBrushKey == null) _statusBarResizeGripLightBrushKey = new ComponentResourceKey(typeof(Ribbon), @"StatusBarResizeGrip.Light"); return _statusBarResizeGripLightBrushKey; } }
		/// <summary>
		/// The Selected tab ids include both "Tab.BackgroundSelected" and
		/// "Tab.BackgroundSelectedBottom", so the top and bottom backgrounds are distinct keys.
		/// </summary>
		public static ResourceKey TabOuterBorderSelectedBrushKey { get { if (_tabOuterBorderSelectedBrushKey == null) _tabOuterBorderSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.OuterBorderSelected"); return _tabOuterBorderSelectedBrushKey; } }
		public static ResourceKey TabInnerBorderSelectedBrushKey { get { if (_tabInnerBorderSelectedBrushKey == null) _tabInnerBorderSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.InnerBorderSelected"); return _tabInnerBorderSelectedBrushKey; } }
		public static ResourceKey TabBackgroundSelectedBrushKey { get { if (_tabBackgroundSelectedBrushKey == null) _tabBackgroundSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.BackgroundSelected"); return _tabBackgroundSelectedBrushKey; } }
		public static ResourceKey TabBackgroundSelectedBottomBrushKey { get { if (_tabBackgroundSelectedBottomBrushKey == null) _tabBackgroundSelectedBottomBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.BackgroundSelectedBottom"); return _tabBackgroundSelectedBottomBrushKey; } }
		public static ResourceKey TabForegroundSelectedBrushKey { get { if (_tabForegroundSelectedBrushKey == null) _tabForegroundSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.ForegroundSelected"); return _tabForegroundSelectedBrushKey; } }
		/// <summary>
		/// The hover tab ids start with "Tab.OuterBorderHover" and "Tab.BorderHighlightHover".
		/// Hover has no inner border key, unlike Selected.
		/// </summary>
		public static ResourceKey TabOuterBorderHoverBrushKey { get { if (_tabOuterBorderHoverBrushKey == null) _tabOuterBorderHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.OuterBorderHover"); return _tabOuterBorderHoverBrushKey; } }
		public static ResourceKey TabBorderHighlightHoverBrushKey { get { if (_tabBorderHighlightHoverBrushKey == null) _tabBorderHighlightHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.BorderHighlightHover"); return _tabBorderHighlightHoverBrushKey; } }
		public static ResourceKey TabBackgroundHoverBrushKey { get { if (_tabBackgroundHoverBrushKey == null) _tabBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.BackgroundHover"); return _tabBackgroundHoverBrushKey; } }
		public static ResourceKey TabBackgroundHighlightHoverBrushKey { get { if (_tabBackgroundHighlightHoverBrushKey == null) _tabBackgroundHighlightHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.BackgroundHighlightHover"); return _tabBackgroundHighlightHoverBrushKey; } }
		/// <summary>
		/// Here "Alternate" sits before the state word: "Tab.BackgroundHighlightAlternateHover".
		/// </summary>
		public static ResourceKey TabBackgroundHighlightAlternateHoverBrushKey { get { if (_tabBackgroundHighlightAlternateHoverBrushKey == null) _tabBackgroundHighlightAlternateHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.BackgroundHighlightAlternateHover"); return _tabBackgroundHighlightAlternateHoverBrushKey; } }
		public static ResourceKey TabForegroundHoverBrushKey { get { if (_tabForegroundHoverBrushKey == null) _tabForegroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.ForegroundHover"); return _tabForegroundHoverBrushKey; } }
		/// <summary>
		/// The HoverSelected ids cover borders only: outer, inner and highlight, for example
		/// "Tab.OuterBorderHoverSelected". There is no background key for that combined state.
		/// </summary>
		public static ResourceKey TabOuterBorderHoverSelectedBrushKey { get { if (_tabOuterBorderHoverSelectedBrushKey == null) _tabOuterBorderHoverSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.OuterBorderHoverSelected"); return _tabOuterBorderHoverSelectedBrushKey; } }
		public static ResourceKey TabInnerBorderHoverSelectedBrushKey { get { if (_tabInnerBorderHoverSelectedBrushKey == null) _tabInnerBorderHoverSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.InnerBorderHoverSelected"); return _tabInnerBorderHoverSelectedBrushKey; } }
		public static ResourceKey TabBorderHighlightHoverSelectedBrushKey { get { if (_tabBorderHighlightHoverSelectedBrushKey == null) _tabBorderHighlightHoverSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.BorderHighlightHoverSelected"); return _tabBorderHighlightHoverSelectedBrushKey; } }
		/// <summary>
		/// The Focused ids mirror the Selected borders and backgrounds, for example
		/// "Tab.BackgroundFocusedBottom", but have no foreground key.
		/// </summary>
		public static ResourceKey TabOuterBorderFocusedBrushKey { get { if (_tabOuterBorderFocusedBrushKey == null) _tabOuterBorderFocusedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.OuterBorderFocused"); return _tabOuterBorderFocusedBrushKey; } }
		public static ResourceKey TabInnerBorderFocusedBrushKey { get { if (_tabInnerBorderFocusedBrushKey == null) _tabInnerBorderFocusedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.InnerBorderFocused"); return _tabInnerBorderFocusedBrushKey; } }
		public static ResourceKey TabBackgroundFocusedBrushKey { get { if (_tabBackgroundFocusedBrushKey == null) _tabBackgroundFocusedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.BackgroundFocused"); return _tabBackgroundFocusedBrushKey; } }
		public static ResourceKey TabBackgroundFocusedBottomBrushKey { get { if (_tabBackgroundFocusedBottomBrushKey == null) _tabBackgroundFocusedBottomBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.BackgroundFocusedBottom"); return _tabBackgroundFocusedBottomBrushKey; } }
		/// <summary>
		/// "Tab.Separator" is followed by the "TabContent." frame keys: OuterBorder, InnerBorder
		/// and Background.
		/// </summary>
		public static ResourceKey TabSeparatorBrushKey { get { if (_tabSeparatorBrushKey == null) _tabSeparatorBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Tab.Separator"); return _tabSeparatorBrushKey; } }
		public static ResourceKey TabContentOuterBorderBrushKey { get { if (_tabContentOuterBorderBrushKey == null) _tabContentOuterBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"TabContent.OuterBorder"); return _tabContentOuterBorderBrushKey; } }
		public static ResourceKey TabContentInnerBorderBrushKey { get { if (_tabContentInnerBorderBrushKey == null) _tabContentInnerBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"TabContent.InnerBorder"); return _tabContentInnerBorderBrushKey; } }
		public static ResourceKey TabContentBackgroundBrushKey { get { if (_tabContentBackgroundBrushKey == null) _tabContentBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"TabContent.Background"); return _tabContentBackgroundBrushKey; } }
		/// <summary>
		/// The window frame ids put activation last, for example "Window.BorderActive" and
		/// "Window.InnerTopBorderActive". Each of the four inner edges has its own key.
		/// </summary>
		public static ResourceKey WindowBorderActiveBrushKey { get { if (_windowBorderActiveBrushKey == null) _windowBorderActiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Window.BorderActive"); return _windowBorderActiveBrushKey; } }
		public static ResourceKey WindowInnerTopBorderActiveBrushKey { get { if (_windowInnerTopBorderActiveBrushKey == null) _windowInnerTopBorderActiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Window.InnerTopBorderActive"); return _windowInnerTopBorderActiveBrushKey; } }
		public static ResourceKey WindowInnerLeftBorderActiveBrushKey { get { if (_windowInnerLeftBorderActiveBrushKey == null) _windowInnerLeftBorderActiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Window.InnerLeftBorderActive"); return _windowInnerLeftBorderActiveBrushKey; } }
		public static ResourceKey WindowInnerRightBorderActiveBrushKey { get { if (_windowInnerRightBorderActiveBrushKey == null) _windowInnerRightBorderActiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Window.InnerRightBorderActive"); return _windowInnerRightBorderActiveBrushKey; } }
		public static ResourceKey WindowInnerBottomBorderActiveBrushKey { get { if (_windowInnerBottomBorderActiveBrushKey == null) _windowInnerBottomBorderActiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Window.InnerBottomBorderActive"); return _windowInnerBottomBorderActiveBrushKey; } }
		/// <summary>
		/// The inactive ids mirror the active five, for example "Window.InnerBottomBorderInactive".
		/// </summary>
		public static ResourceKey WindowBorderInactiveBrushKey { get { if (_windowBorderInactiveBrushKey == null) _windowBorderInactiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Window.BorderInactive"); return _windowBorderInactiveBrushKey; } }
		public static ResourceKey WindowInnerTopBorderInactiveBrushKey { get { if (_windowInnerTopBorderInactiveBrushKey == null) _windowInnerTopBorderInactiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Window.InnerTopBorderInactive"); return _windowInnerTopBorderInactiveBrushKey; } }
		public static ResourceKey WindowInnerLeftBorderInactiveBrushKey { get { if (_windowInnerLeftBorderInactiveBrushKey == null) _windowInnerLeftBorderInactiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Window.InnerLeftBorderInactive"); return _windowInnerLeftBorderInactiveBrushKey; } }
		public static ResourceKey WindowInnerRightBorderInactiveBrushKey { get { if (_windowInnerRightBorderInactiveBrushKey == null) _windowInnerRightBorderInactiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Window.InnerRightBorderInactive"); return _windowInnerRightBorderInactiveBrushKey; } }
		public static ResourceKey WindowInnerBottomBorderInactiveBrushKey { get { if (_windowInnerBottomBorderInactiveBrushKey == null) _windowInnerBottomBorderInactiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"Window.InnerBottomBorderInactive"); return _windowInnerBottomBorderInactiveBrushKey; } }
		/// <summary>
		/// The title bar ids start with "WindowTitleBar.BackgroundActive". The document name and
		/// application name foregrounds are separate keys.
		/// </summary>
		public static ResourceKey WindowTitleBarBackgroundActiveBrushKey { get { if (_windowTitleBarBackgroundActiveBrushKey == null) _windowTitleBarBackgroundActiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBar.BackgroundActive"); return _windowTitleBarBackgroundActiveBrushKey; } }
		public static ResourceKey WindowTitleBarInnerBorderActiveBrushKey { get { if (_windowTitleBarInnerBorderActiveBrushKey == null) _windowTitleBarInnerBorderActiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBar.InnerBorderActive"); return _windowTitleBarInnerBorderActiveBrushKey; } }
		public static ResourceKey WindowTitleBarDocumentNameForegroundActiveBrushKey { get { if (_windowTitleBarDocumentNameForegroundActiveBrushKey == null) _windowTitleBarDocumentNameForegroundActiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBar.DocumentNameForegroundActive"); return _windowTitleBarDocumentNameForegroundActiveBrushKey; } }
		public static ResourceKey WindowTitleBarApplicationNameForegroundActiveBrushKey { get { if (_windowTitleBarApplicationNameForegroundActiveBrushKey == null) _windowTitleBarApplicationNameForegroundActiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBar.ApplicationNameForegroundActive"); return _windowTitleBarApplicationNameForegroundActiveBrushKey; } }
		/// <summary>
		/// "WindowTitleBar.ForegroundShadowActive" has no Inactive counterpart among these keys.
		/// </summary>
		public static ResourceKey WindowTitleBarForegroundShadowActiveBrushKey { get { if (_windowTitleBarForegroundShadowActiveBrushKey == null) _windowTitleBarForegroundShadowActiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBar.ForegroundShadowActive"); return _windowTitleBarForegroundShadowActiveBrushKey; } }
		public static ResourceKey WindowTitleBarBackgroundInactiveBrushKey { get { if (_windowTitleBarBackgroundInactiveBrushKey == null) _windowTitleBarBackgroundInactiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBar.BackgroundInactive"); return _windowTitleBarBackgroundInactiveBrushKey; } }
		public static ResourceKey WindowTitleBarInnerBorderInactiveBrushKey { get { if (_windowTitleBarInnerBorderInactiveBrushKey == null) _windowTitleBarInnerBorderInactiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBar.InnerBorderInactive"); return _windowTitleBarInnerBorderInactiveBrushKey; } }
		public static ResourceKey WindowTitleBarDocumentNameForegroundInactiveBrushKey { get { if (_windowTitleBarDocumentNameForegroundInactiveBrushKey == null) _windowTitleBarDocumentNameForegroundInactiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBar.DocumentNameForegroundInactive"); return _windowTitleBarDocumentNameForegroundInactiveBrushKey; } }
		public static ResourceKey WindowTitleBarApplicationNameForegroundInactiveBrushKey { get { if (_windowTitleBarApplicationNameForegroundInactiveBrushKey == null) _windowTitleBarApplicationNameForegroundInactiveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBar.ApplicationNameForegroundInactive"); return _windowTitleBarApplicationNameForegroundInactiveBrushKey; } }
		/// <summary>
		/// The title bar button ids put activation before state, for example
		/// "WindowTitleBarButton.OuterBorderActiveDisabled".
		/// </summary>
		public static ResourceKey WindowTitleBarButtonOuterBorderActiveDisabledBrushKey { get { if (_windowTitleBarButtonOuterBorderActiveDisabledBrushKey == null) _windowTitleBarButtonOuterBorderActiveDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.OuterBorderActiveDisabled"); return _windowTitleBarButtonOuterBorderActiveDisabledBrushKey; } }
		public static ResourceKey WindowTitleBarButtonInnerBorderActiveDisabledBrushKey { get { if (_windowTitleBarButtonInnerBorderActiveDisabledBrushKey == null) _windowTitleBarButtonInnerBorderActiveDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.InnerBorderActiveDisabled"); return _windowTitleBarButtonInnerBorderActiveDisabledBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundActiveDisabledBrushKey { get { if (_windowTitleBarButtonBackgroundActiveDisabledBrushKey == null) _windowTitleBarButtonBackgroundActiveDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.BackgroundActiveDisabled"); return _windowTitleBarButtonBackgroundActiveDisabledBrushKey; } }
		public static ResourceKey WindowTitleBarButtonForegroundActiveDisabledBrushKey { get { if (_windowTitleBarButtonForegroundActiveDisabledBrushKey == null) _windowTitleBarButtonForegroundActiveDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.ForegroundActiveDisabled"); return _windowTitleBarButtonForegroundActiveDisabledBrushKey; } }
		public static ResourceKey WindowTitleBarButtonOuterBorderActiveHoverBrushKey { get { if (_windowTitleBarButtonOuterBorderActiveHoverBrushKey == null) _windowTitleBarButtonOuterBorderActiveHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.OuterBorderActiveHover"); return _windowTitleBarButtonOuterBorderActiveHoverBrushKey; } }
		public static ResourceKey WindowTitleBarButtonInnerBorderActiveHoverBrushKey { get { if (_windowTitleBarButtonInnerBorderActiveHoverBrushKey == null) _windowTitleBarButtonInnerBorderActiveHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.InnerBorderActiveHover"); return _windowTitleBarButtonInnerBorderActiveHoverBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundActiveHoverBrushKey { get { if (_windowTitleBarButtonBackgroundActiveHoverBrushKey == null) _windowTitleBarButtonBackgroundActiveHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.BackgroundActiveHover"); return _windowTitleBarButtonBackgroundActiveHoverBrushKey; } }
		/// <summary>
		/// The highlight keys exist only for Hover and Pressed, for example
		/// "WindowTitleBarButton.BackgroundActiveHoverHighlight".
		/// </summary>
		public static ResourceKey WindowTitleBarButtonBackgroundActiveHoverHighlightBrushKey { get { if (_windowTitleBarButtonBackgroundActiveHoverHighlightBrushKey == null) _windowTitleBarButtonBackgroundActiveHoverHighlightBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.BackgroundActiveHoverHighlight"); return _windowTitleBarButtonBackgroundActiveHoverHighlightBrushKey; } }
		public static ResourceKey WindowTitleBarButtonForegroundActiveHoverBrushKey { get { if (_windowTitleBarButtonForegroundActiveHoverBrushKey == null) _windowTitleBarButtonForegroundActiveHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.ForegroundActiveHover"); return _windowTitleBarButtonForegroundActiveHoverBrushKey; } }
		public static ResourceKey WindowTitleBarButtonOuterBorderActiveNormalBrushKey { get { if (_windowTitleBarButtonOuterBorderActiveNormalBrushKey == null) _windowTitleBarButtonOuterBorderActiveNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.OuterBorderActiveNormal"); return _windowTitleBarButtonOuterBorderActiveNormalBrushKey; } }
		public static ResourceKey WindowTitleBarButtonInnerBorderActiveNormalBrushKey { get { if (_windowTitleBarButtonInnerBorderActiveNormalBrushKey == null) _windowTitleBarButtonInnerBorderActiveNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.InnerBorderActiveNormal"); return _windowTitleBarButtonInnerBorderActiveNormalBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundActiveNormalBrushKey { get { if (_windowTitleBarButtonBackgroundActiveNormalBrushKey == null) _windowTitleBarButtonBackgroundActiveNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.BackgroundActiveNormal"); return _windowTitleBarButtonBackgroundActiveNormalBrushKey; } }
		public static ResourceKey WindowTitleBarButtonForegroundActiveNormalBrushKey { get { if (_windowTitleBarButtonForegroundActiveNormalBrushKey == null) _windowTitleBarButtonForegroundActiveNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.ForegroundActiveNormal"); return _windowTitleBarButtonForegroundActiveNormalBrushKey; } }
		/// <summary>
		/// The Active Pressed set is the only Pressed set. The Inactive keys that follow stop at
		/// Disabled, Hover and Normal.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonOuterBorderActivePressedBrushKey { get { if (_windowTitleBarButtonOuterBorderActivePressedBrushKey == null) _windowTitleBarButtonOuterBorderActivePressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.OuterBorderActivePressed"); return _windowTitleBarButtonOuterBorderActivePressedBrushKey; } }
		public static ResourceKey WindowTitleBarButtonInnerBorderActivePressedBrushKey { get { if (_windowTitleBarButtonInnerBorderActivePressedBrushKey == null) _windowTitleBarButtonInnerBorderActivePressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.InnerBorderActivePressed"); return _windowTitleBarButtonInnerBorderActivePressedBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundActivePressedBrushKey { get { if (_windowTitleBarButtonBackgroundActivePressedBrushKey == null) _windowTitleBarButtonBackgroundActivePressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.BackgroundActivePressed"); return _windowTitleBarButtonBackgroundActivePressedBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundActivePressedHighlightBrushKey { get { if (_windowTitleBarButtonBackgroundActivePressedHighlightBrushKey == null) _windowTitleBarButtonBackgroundActivePressedHighlightBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.BackgroundActivePressedHighlight"); return _windowTitleBarButtonBackgroundActivePressedHighlightBrushKey; } }
		public static ResourceKey WindowTitleBarButtonForegroundActivePressedBrushKey { get { if (_windowTitleBarButtonForegroundActivePressedBrushKey == null) _windowTitleBarButtonForegroundActivePressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.ForegroundActivePressed"); return _windowTitleBarButtonForegroundActivePressedBrushKey; } }
		/// <summary>
		/// The inactive ids begin with "WindowTitleBarButton.OuterBorderInactiveDisabled".
		/// </summary>
		public static ResourceKey WindowTitleBarButtonOuterBorderInactiveDisabledBrushKey { get { if (_windowTitleBarButtonOuterBorderInactiveDisabledBrushKey == null) _windowTitleBarButtonOuterBorderInactiveDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.OuterBorderInactiveDisabled"); return _windowTitleBarButtonOuterBorderInactiveDisabledBrushKey; } }
		public static ResourceKey WindowTitleBarButtonInnerBorderInactiveDisabledBrushKey { get { if (_windowTitleBarButtonInnerBorderInactiveDisabledBrushKey == null) _windowTitleBarButtonInnerBorderInactiveDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.InnerBorderInactiveDisabled"); return _windowTitleBarButtonInnerBorderInactiveDisabledBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundInactiveDisabledBrushKey { get { if (_windowTitleBarButtonBackgroundInactiveDisabledBrushKey == null) _windowTitleBarButtonBackgroundInactiveDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.BackgroundInactiveDisabled"); return _windowTitleBarButtonBackgroundInactiveDisabledBrushKey; } }
		public static ResourceKey WindowTitleBarButtonForegroundInactiveDisabledBrushKey { get { if (_windowTitleBarButtonForegroundInactiveDisabledBrushKey == null) _windowTitleBarButtonForegroundInactiveDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.ForegroundInactiveDisabled"); return _windowTitleBarButtonForegroundInactiveDisabledBrushKey; } }
		public static ResourceKey WindowTitleBarButtonOuterBorderInactiveHoverBrushKey { get { if (_windowTitleBarButtonOuterBorderInactiveHoverBrushKey == null) _windowTitleBarButtonOuterBorderInactiveHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.OuterBorderInactiveHover"); return _windowTitleBarButtonOuterBorderInactiveHoverBrushKey; } }
		public static ResourceKey WindowTitleBarButtonInnerBorderInactiveHoverBrushKey { get { if (_windowTitleBarButtonInnerBorderInactiveHoverBrushKey == null) _windowTitleBarButtonInnerBorderInactiveHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.InnerBorderInactiveHover"); return _windowTitleBarButtonInnerBorderInactiveHoverBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundInactiveHoverBrushKey { get { if (_windowTitleBarButtonBackgroundInactiveHoverBrushKey == null) _windowTitleBarButtonBackgroundInactiveHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.BackgroundInactiveHover"); return _windowTitleBarButtonBackgroundInactiveHoverBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundInactiveHoverHighlightBrushKey { get { if (_windowTitleBarButtonBackgroundInactiveHoverHighlightBrushKey == null) _windowTitleBarButtonBackgroundInactiveHoverHighlightBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.BackgroundInactiveHoverHighlight"); return _windowTitleBarButtonBackgroundInactiveHoverHighlightBrushKey; } }
		public static ResourceKey WindowTitleBarButtonForegroundInactiveHoverBrushKey { get { if (_windowTitleBarButtonForegroundInactiveHoverBrushKey == null) _windowTitleBarButtonForegroundInactiveHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.ForegroundInactiveHover"); return _windowTitleBarButtonForegroundInactiveHoverBrushKey; } }
		public static ResourceKey WindowTitleBarButtonOuterBorderInactiveNormalBrushKey { get { if (_windowTitleBarButtonOuterBorderInactiveNormalBrushKey == null) _windowTitleBarButtonOuterBorderInactiveNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.OuterBorderInactiveNormal"); return _windowTitleBarButtonOuterBorderInactiveNormalBrushKey; } }
		public static ResourceKey WindowTitleBarButtonInnerBorderInactiveNormalBrushKey { get { if (_windowTitleBarButtonInnerBorderInactiveNormalBrushKey == null) _windowTitleBarButtonInnerBorderInactiveNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.InnerBorderInactiveNormal"); return _windowTitleBarButtonInnerBorderInactiveNormalBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundInactiveNormalBrushKey { get { if (_windowTitleBarButtonBackgroundInactiveNormalBrushKey == null) _windowTitleBarButtonBackgroundInactiveNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.BackgroundInactiveNormal"); return _windowTitleBarButtonBackgroundInactiveNormalBrushKey; } }
		public static ResourceKey WindowTitleBarButtonForegroundInactiveNormalBrushKey { get { if (_windowTitleBarButtonForegroundInactiveNormalBrushKey == null) _windowTitleBarButtonForegroundInactiveNormalBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButton.ForegroundInactiveNormal"); return _windowTitleBarButtonForegroundInactiveNormalBrushKey; } }
		/// <summary>
		/// Here "Alternate" moves into the prefix. The property named
		/// …OuterBorderActiveDisabledAlternate… holds
		/// "WindowTitleBarButtonAlternate.OuterBorderActiveDisabled".
		/// </summary>
		public static ResourceKey WindowTitleBarButtonOuterBorderActiveDisabledAlternateBrushKey { get { if (_windowTitleBarButtonOuterBorderActiveDisabledAlternateBrushKey == null) _windowTitleBarButtonOuterBorderActiveDisabledAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.OuterBorderActiveDisabled"); return _windowTitleBarButtonOuterBorderActiveDisabledAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonInnerBorderActiveDisabledAlternateBrushKey { get { if (_windowTitleBarButtonInnerBorderActiveDisabledAlternateBrushKey == null) _windowTitleBarButtonInnerBorderActiveDisabledAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.InnerBorderActiveDisabled"); return _windowTitleBarButtonInnerBorderActiveDisabledAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundActiveDisabledAlternateBrushKey { get { if (_windowTitleBarButtonBackgroundActiveDisabledAlternateBrushKey == null) _windowTitleBarButtonBackgroundActiveDisabledAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.BackgroundActiveDisabled"); return _windowTitleBarButtonBackgroundActiveDisabledAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonForegroundActiveDisabledAlternateBrushKey { get { if (_windowTitleBarButtonForegroundActiveDisabledAlternateBrushKey == null) _windowTitleBarButtonForegroundActiveDisabledAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.ForegroundActiveDisabled"); return _windowTitleBarButtonForegroundActiveDisabledAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonOuterBorderActiveHoverAlternateBrushKey { get { if (_windowTitleBarButtonOuterBorderActiveHoverAlternateBrushKey == null) _windowTitleBarButtonOuterBorderActiveHoverAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.OuterBorderActiveHover"); return _windowTitleBarButtonOuterBorderActiveHoverAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonInnerBorderActiveHoverAlternateBrushKey { get { if (_windowTitleBarButtonInnerBorderActiveHoverAlternateBrushKey == null) _windowTitleBarButtonInnerBorderActiveHoverAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.InnerBorderActiveHover"); return _windowTitleBarButtonInnerBorderActiveHoverAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundActiveHoverAlternateBrushKey { get { if (_windowTitleBarButtonBackgroundActiveHoverAlternateBrushKey == null) _windowTitleBarButtonBackgroundActiveHoverAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.BackgroundActiveHover"); return _windowTitleBarButtonBackgroundActiveHoverAlternateBrushKey; } }
		/// <summary>
		/// The alternate highlight id is
		/// "WindowTitleBarButtonAlternate.BackgroundActiveHoverHighlight". The suffix order in the
		/// property name (…HighlightAlternate…) differs from the id.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonBackgroundActiveHoverHighlightAlternateBrushKey { get { if (_windowTitleBarButtonBackgroundActiveHoverHighlightAlternateBrushKey == null) _windowTitleBarButtonBackgroundActiveHoverHighlightAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.BackgroundActiveHoverHighlight"); return _windowTitleBarButtonBackgroundActiveHoverHighlightAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonForegroundActiveHoverAlternateBrushKey { get { if (_windowTitleBarButtonForegroundActiveHoverAlternateBrushKey == null) _windowTitleBarButtonForegroundActiveHoverAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.ForegroundActiveHover"); return _windowTitleBarButtonForegroundActiveHoverAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonOuterBorderActiveNormalAlternateBrushKey { get { if (_windowTitleBarButtonOuterBorderActiveNormalAlternateBrushKey == null) _windowTitleBarButtonOuterBorderActiveNormalAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.OuterBorderActiveNormal"); return _windowTitleBarButtonOuterBorderActiveNormalAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonInnerBorderActiveNormalAlternateBrushKey { get { if (_windowTitleBarButtonInnerBorderActiveNormalAlternateBrushKey == null) _windowTitleBarButtonInnerBorderActiveNormalAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.InnerBorderActiveNormal"); return _windowTitleBarButtonInnerBorderActiveNormalAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundActiveNormalAlternateBrushKey { get { if (_windowTitleBarButtonBackgroundActiveNormalAlternateBrushKey == null) _windowTitleBarButtonBackgroundActiveNormalAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.BackgroundActiveNormal"); return _windowTitleBarButtonBackgroundActiveNormalAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonForegroundActiveNormalAlternateBrushKey { get { if (_windowTitleBarButtonForegroundActiveNormalAlternateBrushKey == null) _windowTitleBarButtonForegroundActiveNormalAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.ForegroundActiveNormal"); return _windowTitleBarButtonForegroundActiveNormalAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonOuterBorderActivePressedAlternateBrushKey { get { if (_windowTitleBarButtonOuterBorderActivePressedAlternateBrushKey == null) _windowTitleBarButtonOuterBorderActivePressedAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.OuterBorderActivePressed"); return _windowTitleBarButtonOuterBorderActivePressedAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonInnerBorderActivePressedAlternateBrushKey { get { if (_windowTitleBarButtonInnerBorderActivePressedAlternateBrushKey == null) _windowTitleBarButtonInnerBorderActivePressedAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.InnerBorderActivePressed"); return _windowTitleBarButtonInnerBorderActivePressedAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundActivePressedAlternateBrushKey { get { if (_windowTitleBarButtonBackgroundActivePressedAlternateBrushKey == null) _windowTitleBarButtonBackgroundActivePressedAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.BackgroundActivePressed"); return _windowTitleBarButtonBackgroundActivePressedAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundActivePressedHighlightAlternateBrushKey { get { if (_windowTitleBarButtonBackgroundActivePressedHighlightAlternateBrushKey == null) _windowTitleBarButtonBackgroundActivePressedHighlightAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.BackgroundActivePressedHighlight"); return _windowTitleBarButtonBackgroundActivePressedHighlightAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonForegroundActivePressedAlternateBrushKey { get { if (_windowTitleBarButtonForegroundActivePressedAlternateBrushKey == null) _windowTitleBarButtonForegroundActivePressedAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.ForegroundActivePressed"); return _windowTitleBarButtonForegroundActivePressedAlternateBrushKey; } }
		/// <summary>
		/// The alternate inactive set again stops at Disabled, Hover and Normal, for example
		/// "WindowTitleBarButtonAlternate.ForegroundInactiveNormal".
		/// </summary>
		public static ResourceKey WindowTitleBarButtonOuterBorderInactiveDisabledAlternateBrushKey { get { if (_windowTitleBarButtonOuterBorderInactiveDisabledAlternateBrushKey == null) _windowTitleBarButtonOuterBorderInactiveDisabledAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.OuterBorderInactiveDisabled"); return _windowTitleBarButtonOuterBorderInactiveDisabledAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonInnerBorderInactiveDisabledAlternateBrushKey { get { if (_windowTitleBarButtonInnerBorderInactiveDisabledAlternateBrushKey == null) _windowTitleBarButtonInnerBorderInactiveDisabledAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.InnerBorderInactiveDisabled"); return _windowTitleBarButtonInnerBorderInactiveDisabledAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundInactiveDisabledAlternateBrushKey { get { if (_windowTitleBarButtonBackgroundInactiveDisabledAlternateBrushKey == null) _windowTitleBarButtonBackgroundInactiveDisabledAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.BackgroundInactiveDisabled"); return _windowTitleBarButtonBackgroundInactiveDisabledAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonForegroundInactiveDisabledAlternateBrushKey { get { if (_windowTitleBarButtonForegroundInactiveDisabledAlternateBrushKey == null) _windowTitleBarButtonForegroundInactiveDisabledAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.ForegroundInactiveDisabled"); return _windowTitleBarButtonForegroundInactiveDisabledAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonOuterBorderInactiveHoverAlternateBrushKey { get { if (_windowTitleBarButtonOuterBorderInactiveHoverAlternateBrushKey == null) _windowTitleBarButtonOuterBorderInactiveHoverAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.OuterBorderInactiveHover"); return _windowTitleBarButtonOuterBorderInactiveHoverAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonInnerBorderInactiveHoverAlternateBrushKey { get { if (_windowTitleBarButtonInnerBorderInactiveHoverAlternateBrushKey == null) _windowTitleBarButtonInnerBorderInactiveHoverAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.InnerBorderInactiveHover"); return _windowTitleBarButtonInnerBorderInactiveHoverAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundInactiveHoverAlternateBrushKey { get { if (_windowTitleBarButtonBackgroundInactiveHoverAlternateBrushKey == null) _windowTitleBarButtonBackgroundInactiveHoverAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.BackgroundInactiveHover"); return _windowTitleBarButtonBackgroundInactiveHoverAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundInactiveHoverHighlightAlternateBrushKey { get { if (_windowTitleBarButtonBackgroundInactiveHoverHighlightAlternateBrushKey == null) _windowTitleBarButtonBackgroundInactiveHoverHighlightAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.BackgroundInactiveHoverHighlight"); return _windowTitleBarButtonBackgroundInactiveHoverHighlightAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonForegroundInactiveHoverAlternateBrushKey { get { if (_windowTitleBarButtonForegroundInactiveHoverAlternateBrushKey == null) _windowTitleBarButtonForegroundInactiveHoverAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.ForegroundInactiveHover"); return _windowTitleBarButtonForegroundInactiveHoverAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonOuterBorderInactiveNormalAlternateBrushKey { get { if (_windowTitleBarButtonOuterBorderInactiveNormalAlternateBrushKey == null) _windowTitleBarButtonOuterBorderInactiveNormalAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.OuterBorderInactiveNormal"); return _windowTitleBarButtonOuterBorderInactiveNormalAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonInnerBorderInactiveNormalAlternateBrushKey { get { if (_windowTitleBarButtonInnerBorderInactiveNormalAlternateBrushKey == null) _windowTitleBarButtonInnerBorderInactiveNormalAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.InnerBorderInactiveNormal"); return _windowTitleBarButtonInnerBorderInactiveNormalAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonBackgroundInactiveNormalAlternateBrushKey { get { if (_windowTitleBarButtonBackgroundInactiveNormalAlternateBrushKey == null) _windowTitleBarButtonBackgroundInactiveNormalAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.BackgroundInactiveNormal"); return _windowTitleBarButtonBackgroundInactiveNormalAlternateBrushKey; } }
		public static ResourceKey WindowTitleBarButtonForegroundInactiveNormalAlternateBrushKey { get { if (_windowTitleBarButtonForegroundInactiveNormalAlternateBrushKey == null) _windowTitleBarButtonForegroundInactiveNormalAlternateBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternate.ForegroundInactiveNormal"); return _windowTitleBarButtonForegroundInactiveNormalAlternateBrushKey; } }
		/// <summary>
		/// The id is "WindowWorkspace.Background", distinct from "Window.Background" at the top.
		/// </summary>
		public static ResourceKey WindowWorkspaceBackgroundBrushKey { get { if (_windowWorkspaceBackgroundBrushKey == null) _windowWorkspaceBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"WindowWorkspace.Background"); return _windowWorkspaceBackgroundBrushKey; } }
		/// <summary>
		/// The hover ids keep the state word on every part, for example
		/// "ApplicationButton.InnerBorderHover".
		/// </summary>
		public static ResourceKey ApplicationButtonOuterBorderHoverBrushKey { get { if (_applicationButtonOuterBorderHoverBrushKey == null) _applicationButtonOuterBorderHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationButton.OuterBorderHover"); return _applicationButtonOuterBorderHoverBrushKey; } }
		public static ResourceKey ApplicationButtonInnerBorderHoverBrushKey { get { if (_applicationButtonInnerBorderHoverBrushKey == null) _applicationButtonInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationButton.InnerBorderHover"); return _applicationButtonInnerBorderHoverBrushKey; } }
		public static ResourceKey ApplicationButtonOuterBackgroundHoverBrushKey { get { if (_applicationButtonOuterBackgroundHoverBrushKey == null) _applicationButtonOuterBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationButton.OuterBackgroundHover"); return _applicationButtonOuterBackgroundHoverBrushKey; } }
		public static ResourceKey ApplicationButtonInnerBackgroundHoverBrushKey { get { if (_applicationButtonInnerBackgroundHoverBrushKey == null) _applicationButtonInnerBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationButton.InnerBackgroundHover"); return _applicationButtonInnerBackgroundHoverBrushKey; } }
		/// <summary>
		/// The pressed ids follow the same shape, for example
		/// "ApplicationButton.OuterBackgroundPressed".
		/// </summary>
		public static ResourceKey ApplicationButtonOuterBorderPressedBrushKey { get { if (_applicationButtonOuterBorderPressedBrushKey == null) _applicationButtonOuterBorderPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationButton.OuterBorderPressed"); return _applicationButtonOuterBorderPressedBrushKey; } }
		public static ResourceKey ApplicationButtonInnerBorderPressedBrushKey { get { if (_applicationButtonInnerBorderPressedBrushKey == null) _applicationButtonInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationButton.InnerBorderPressed"); return _applicationButtonInnerBorderPressedBrushKey; } }
		public static ResourceKey ApplicationButtonOuterBackgroundPressedBrushKey { get { if (_applicationButtonOuterBackgroundPressedBrushKey == null) _applicationButtonOuterBackgroundPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationButton.OuterBackgroundPressed"); return _applicationButtonOuterBackgroundPressedBrushKey; } }
		public static ResourceKey ApplicationButtonInnerBackgroundPressedBrushKey { get { if (_applicationButtonInnerBackgroundPressedBrushKey == null) _applicationButtonInnerBackgroundPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationButton.InnerBackgroundPressed"); return _applicationButtonInnerBackgroundPressedBrushKey; } }
		/// <summary>
		/// The ids are "ApplicationMenu.FooterButton.BorderPressed" and
		/// "ApplicationMenu.FooterButton.BackgroundPressed".
		/// </summary>
		public static ResourceKey ApplicationMenuFooterButtonBorderPressedBrushKey { get { if (_applicationMenuFooterButtonBorderPressedBrushKey == null) _applicationMenuFooterButtonBorderPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationMenu.FooterButton.BorderPressed"); return _applicationMenuFooterButtonBorderPressedBrushKey; } }
		public static ResourceKey ApplicationMenuFooterButtonBackgroundPressedBrushKey { get { if (_applicationMenuFooterButtonBackgroundPressedBrushKey == null) _applicationMenuFooterButtonBackgroundPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ApplicationMenu.FooterButton.BackgroundPressed"); return _applicationMenuFooterButtonBackgroundPressedBrushKey; } }
		/// <summary>
		/// The context menu frame ids are "ContextMenu.OuterBorder", "ContextMenu.InnerBorder" and
		/// "ContextMenu.Background".
		/// </summary>
		public static ResourceKey ContextMenuOuterBorderBrushKey { get { if (_contextMenuOuterBorderBrushKey == null) _contextMenuOuterBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ContextMenu.OuterBorder"); return _contextMenuOuterBorderBrushKey; } }
		public static ResourceKey ContextMenuInnerBorderBrushKey { get { if (_contextMenuInnerBorderBrushKey == null) _contextMenuInnerBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ContextMenu.InnerBorder"); return _contextMenuInnerBorderBrushKey; } }
		public static ResourceKey ContextMenuBackgroundBrushKey { get { if (_contextMenuBackgroundBrushKey == null) _contextMenuBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ContextMenu.Background"); return _contextMenuBackgroundBrushKey; } }
		/// <summary>
		/// "ContextualTabGroup.Background" completes the group started with the foreground key much
		/// earlier.
		/// </summary>
		public static ResourceKey ContextualTabGroupBackgroundBrushKey { get { if (_contextualTabGroupBackgroundBrushKey == null) _contextualTabGroupBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ContextualTabGroup.Background"); return _contextualTabGroupBackgroundBrushKey; } }
		/// <summary>
		/// The separator ids are "ContextualTabGroup.SeparatorAbove" and
		/// "ContextualTabGroup.SeparatorBelow".
		/// </summary>
		public static ResourceKey ContextualTabGroupSeparatorAboveBrushKey { get { if (_contextualTabGroupSeparatorAboveBrushKey == null) _contextualTabGroupSeparatorAboveBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ContextualTabGroup.SeparatorAbove"); return _contextualTabGroupSeparatorAboveBrushKey; } }
		public static ResourceKey ContextualTabGroupSeparatorBelowBrushKey { get { if (_contextualTabGroupSeparatorBelowBrushKey == null) _contextualTabGroupSeparatorBelowBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ContextualTabGroup.SeparatorBelow"); return _contextualTabGroupSeparatorBelowBrushKey; } }
		/// <summary>
		/// The ribbon control hover ids start with "RibbonControl.OuterBorderHover". Backgrounds
		/// are split into Large and Small keys.
		/// </summary>
		public static ResourceKey RibbonControlOuterBorderHoverBrushKey { get { if (_ribbonControlOuterBorderHoverBrushKey == null) _ribbonControlOuterBorderHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.OuterBorderHover"); return _ribbonControlOuterBorderHoverBrushKey; } }
		public static ResourceKey RibbonControlInnerBorderHoverBrushKey { get { if (_ribbonControlInnerBorderHoverBrushKey == null) _ribbonControlInnerBorderHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.InnerBorderHover"); return _ribbonControlInnerBorderHoverBrushKey; } }
		public static ResourceKey RibbonControlLargeBackgroundHoverBrushKey { get { if (_ribbonControlLargeBackgroundHoverBrushKey == null) _ribbonControlLargeBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.LargeBackgroundHover"); return _ribbonControlLargeBackgroundHoverBrushKey; } }
		public static ResourceKey RibbonControlSmallBackgroundHoverBrushKey { get { if (_ribbonControlSmallBackgroundHoverBrushKey == null) _ribbonControlSmallBackgroundHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.SmallBackgroundHover"); return _ribbonControlSmallBackgroundHoverBrushKey; } }
		/// <summary>
		/// The SemiHover pair, "RibbonControl.LargeBackgroundSemiHover" and its Small sibling, has
		/// no matching border keys.
		/// </summary>
		public static ResourceKey RibbonControlLargeBackgroundSemiHoverBrushKey { get { if (_ribbonControlLargeBackgroundSemiHoverBrushKey == null) _ribbonControlLargeBackgroundSemiHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.LargeBackgroundSemiHover"); return _ribbonControlLargeBackgroundSemiHoverBrushKey; } }
		public static ResourceKey RibbonControlSmallBackgroundSemiHoverBrushKey { get { if (_ribbonControlSmallBackgroundSemiHoverBrushKey == null) _ribbonControlSmallBackgroundSemiHoverBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.SmallBackgroundSemiHover"); return _ribbonControlSmallBackgroundSemiHoverBrushKey; } }
		/// <summary>
		/// The pressed ids cover outer and inner borders plus four backgrounds: Large, LargeRadial,
		/// Small and SmallRadial.
		/// </summary>
		public static ResourceKey RibbonControlOuterBorderPressedBrushKey { get { if (_ribbonControlOuterBorderPressedBrushKey == null) _ribbonControlOuterBorderPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.OuterBorderPressed"); return _ribbonControlOuterBorderPressedBrushKey; } }
		public static ResourceKey RibbonControlInnerBorderPressedBrushKey { get { if (_ribbonControlInnerBorderPressedBrushKey == null) _ribbonControlInnerBorderPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.InnerBorderPressed"); return _ribbonControlInnerBorderPressedBrushKey; } }
		public static ResourceKey RibbonControlLargeBackgroundPressedBrushKey { get { if (_ribbonControlLargeBackgroundPressedBrushKey == null) _ribbonControlLargeBackgroundPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.LargeBackgroundPressed"); return _ribbonControlLargeBackgroundPressedBrushKey; } }
		/// <summary>
		/// The radial ids put "Radial" between the size and "Background", for example
		/// "RibbonControl.LargeRadialBackgroundPressed".
		/// </summary>
		public static ResourceKey RibbonControlLargeRadialBackgroundPressedBrushKey { get { if (_ribbonControlLargeRadialBackgroundPressedBrushKey == null) _ribbonControlLargeRadialBackgroundPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.LargeRadialBackgroundPressed"); return _ribbonControlLargeRadialBackgroundPressedBrushKey; } }
		public static ResourceKey RibbonControlSmallBackgroundPressedBrushKey { get { if (_ribbonControlSmallBackgroundPressedBrushKey == null) _ribbonControlSmallBackgroundPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.SmallBackgroundPressed"); return _ribbonControlSmallBackgroundPressedBrushKey; } }
		public static ResourceKey RibbonControlSmallRadialBackgroundPressedBrushKey { get { if (_ribbonControlSmallRadialBackgroundPressedBrushKey == null) _ribbonControlSmallRadialBackgroundPressedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.SmallRadialBackgroundPressed"); return _ribbonControlSmallRadialBackgroundPressedBrushKey; } }
		/// <summary>
		/// The PopupOpen set repeats the Pressed shape, for example
		/// "RibbonControl.SmallRadialBackgroundPopupOpen".
		/// </summary>
		public static ResourceKey RibbonControlOuterBorderPopupOpenBrushKey { get { if (_ribbonControlOuterBorderPopupOpenBrushKey == null) _ribbonControlOuterBorderPopupOpenBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.OuterBorderPopupOpen"); return _ribbonControlOuterBorderPopupOpenBrushKey; } }
		public static ResourceKey RibbonControlInnerBorderPopupOpenBrushKey { get { if (_ribbonControlInnerBorderPopupOpenBrushKey == null) _ribbonControlInnerBorderPopupOpenBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.InnerBorderPopupOpen"); return _ribbonControlInnerBorderPopupOpenBrushKey; } }
		public static ResourceKey RibbonControlLargeBackgroundPopupOpenBrushKey { get { if (_ribbonControlLargeBackgroundPopupOpenBrushKey == null) _ribbonControlLargeBackgroundPopupOpenBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.LargeBackgroundPopupOpen"); return _ribbonControlLargeBackgroundPopupOpenBrushKey; } }
		public static ResourceKey RibbonControlLargeRadialBackgroundPopupOpenBrushKey { get { if (_ribbonControlLargeRadialBackgroundPopupOpenBrushKey == null) _ribbonControlLargeRadialBackgroundPopupOpenBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.LargeRadialBackgroundPopupOpen"); return _ribbonControlLargeRadialBackgroundPopupOpenBrushKey; } }
		public static ResourceKey RibbonControlSmallBackgroundPopupOpenBrushKey { get { if (_ribbonControlSmallBackgroundPopupOpenBrushKey == null) _ribbonControlSmallBackgroundPopupOpenBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.SmallBackgroundPopupOpen"); return _ribbonControlSmallBackgroundPopupOpenBrushKey; } }
		public static ResourceKey RibbonControlSmallRadialBackgroundPopupOpenBrushKey { get { if (_ribbonControlSmallRadialBackgroundPopupOpenBrushKey == null) _ribbonControlSmallRadialBackgroundPopupOpenBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.SmallRadialBackgroundPopupOpen"); return _ribbonControlSmallRadialBackgroundPopupOpenBrushKey; } }
		/// <summary>
		/// The Selected ids have borders and Large and Small backgrounds but no radial variant, for
		/// example "RibbonControl.LargeBackgroundSelected".
		/// </summary>
		public static ResourceKey RibbonControlOuterBorderSelectedBrushKey { get { if (_ribbonControlOuterBorderSelectedBrushKey == null) _ribbonControlOuterBorderSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.OuterBorderSelected"); return _ribbonControlOuterBorderSelectedBrushKey; } }
		public static ResourceKey RibbonControlInnerBorderSelectedBrushKey { get { if (_ribbonControlInnerBorderSelectedBrushKey == null) _ribbonControlInnerBorderSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.InnerBorderSelected"); return _ribbonControlInnerBorderSelectedBrushKey; } }
		public static ResourceKey RibbonControlLargeBackgroundSelectedBrushKey { get { if (_ribbonControlLargeBackgroundSelectedBrushKey == null) _ribbonControlLargeBackgroundSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.LargeBackgroundSelected"); return _ribbonControlLargeBackgroundSelectedBrushKey; } }
		public static ResourceKey RibbonControlSmallBackgroundSelectedBrushKey { get { if (_ribbonControlSmallBackgroundSelectedBrushKey == null) _ribbonControlSmallBackgroundSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.SmallBackgroundSelected"); return _ribbonControlSmallBackgroundSelectedBrushKey; } }
		/// <summary>
		/// The HoverSelected ids place Hover before Selected, for example
		/// "RibbonControl.InnerBorderHoverSelected".
		/// </summary>
		public static ResourceKey RibbonControlOuterBorderHoverSelectedBrushKey { get { if (_ribbonControlOuterBorderHoverSelectedBrushKey == null) _ribbonControlOuterBorderHoverSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.OuterBorderHoverSelected"); return _ribbonControlOuterBorderHoverSelectedBrushKey; } }
		public static ResourceKey RibbonControlInnerBorderHoverSelectedBrushKey { get { if (_ribbonControlInnerBorderHoverSelectedBrushKey == null) _ribbonControlInnerBorderHoverSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.InnerBorderHoverSelected"); return _ribbonControlInnerBorderHoverSelectedBrushKey; } }
		public static ResourceKey RibbonControlLargeBackgroundHoverSelectedBrushKey { get { if (_ribbonControlLargeBackgroundHoverSelectedBrushKey == null) _ribbonControlLargeBackgroundHoverSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.LargeBackgroundHoverSelected"); return _ribbonControlLargeBackgroundHoverSelectedBrushKey; } }
		public static ResourceKey RibbonControlSmallBackgroundHoverSelectedBrushKey { get { if (_ribbonControlSmallBackgroundHoverSelectedBrushKey == null) _ribbonControlSmallBackgroundHoverSelectedBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.SmallBackgroundHoverSelected"); return _ribbonControlSmallBackgroundHoverSelectedBrushKey; } }
		/// <summary>
		/// The Disabled ids close the ribbon control grid, for example
		/// "RibbonControl.SmallBackgroundDisabled".
		/// </summary>
		public static ResourceKey RibbonControlOuterBorderDisabledBrushKey { get { if (_ribbonControlOuterBorderDisabledBrushKey == null) _ribbonControlOuterBorderDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.OuterBorderDisabled"); return _ribbonControlOuterBorderDisabledBrushKey; } }
		public static ResourceKey RibbonControlInnerBorderDisabledBrushKey { get { if (_ribbonControlInnerBorderDisabledBrushKey == null) _ribbonControlInnerBorderDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.InnerBorderDisabled"); return _ribbonControlInnerBorderDisabledBrushKey; } }
		public static ResourceKey RibbonControlLargeBackgroundDisabledBrushKey { get { if (_ribbonControlLargeBackgroundDisabledBrushKey == null) _ribbonControlLargeBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.LargeBackgroundDisabled"); return _ribbonControlLargeBackgroundDisabledBrushKey; } }
		public static ResourceKey RibbonControlSmallBackgroundDisabledBrushKey { get { if (_ribbonControlSmallBackgroundDisabledBrushKey == null) _ribbonControlSmallBackgroundDisabledBrushKey = new ComponentResourceKey(typeof(Ribbon), @"RibbonControl.SmallBackgroundDisabled"); return _ribbonControlSmallBackgroundDisabledBrushKey; } }
		/// <summary>
		/// The non-alternate track ids are "ScrollBar.TrackBorder",
		/// "ScrollBar.TrackHorizontalBackground" and "ScrollBar.TrackVerticalBackground".
		/// </summary>
		public static ResourceKey ScrollBarTrackBorderBrushKey { get { if (_scrollBarTrackBorderBrushKey == null) _scrollBarTrackBorderBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBar.TrackBorder"); return _scrollBarTrackBorderBrushKey; } }
		public static ResourceKey ScrollBarTrackHorizontalBackgroundBrushKey { get { if (_scrollBarTrackHorizontalBackgroundBrushKey == null) _scrollBarTrackHorizontalBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBar.TrackHorizontalBackground"); return _scrollBarTrackHorizontalBackgroundBrushKey; } }
		public static ResourceKey ScrollBarTrackVerticalBackgroundBrushKey { get { if (_scrollBarTrackVerticalBackgroundBrushKey == null) _scrollBarTrackVerticalBackgroundBrushKey = new ComponentResourceKey(typeof(Ribbon), @"ScrollBar.TrackVerticalBackground"); return _scrollBarTrackVerticalBackgroundBrushKey; } }
		/// <summary>
		/// "IsClassicSystemTheme" names a setting rather than a brush. Whatever value a theme
		/// stores under it is found with this key like any other resource.
		/// </summary>
		public static ResourceKey IsClassicSystemThemeKey { get { if (_isClassicSystemThemeKey == null) _isClassicSystemThemeKey = new ComponentResourceKey(typeof(Ribbon), @"IsClassicSystemTheme"); return _isClassicSystemThemeKey; } }
		/// <summary>
		/// The id is "WindowTitleBarFontWeight". It is a single segment with no dot, like the other
		/// four non-brush keys.
		/// </summary>
		public static ResourceKey WindowTitleBarFontWeightKey { get { if (_windowTitleBarFontWeightKey == null) _windowTitleBarFontWeightKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarFontWeight"); return _windowTitleBarFontWeightKey; } }
		/// <summary>
		/// The id is "WindowTitleBarUsesSystemFont".
		/// </summary>
		public static ResourceKey WindowTitleBarUsesSystemFontKey { get { if (_windowTitleBarUsesSystemFontKey == null) _windowTitleBarUsesSystemFontKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarUsesSystemFont"); return _windowTitleBarUsesSystemFontKey; } }
		/// <summary>
		/// The id is "WindowTitleBarButtonStyle". It keys a style, not a brush, and is distinct
		/// from the "WindowTitleBarButton." brush prefix because it has no dot.
		/// </summary>
		public static ResourceKey WindowTitleBarButtonStyleKey { get { if (_windowTitleBarButtonStyleKey == null) _windowTitleBarButtonStyleKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonStyle"); return _windowTitleBarButtonStyleKey; } }
		/// <summary>
		/// The id is "WindowTitleBarButtonAlternateStyle".
		/// </summary>
		public static ResourceKey WindowTitleBarButtonAlternateStyleKey { get { if (_windowTitleBarButtonAlternateStyleKey == null) _windowTitleBarButtonAlternateStyleKey = new ComponentResourceKey(typeof(Ribbon), @"WindowTitleBarButtonAlternateStyle"); return _windowTitleBarButtonAlternateStyleKey; } }
		/// <summary>
		/// The stock colors are computed on every read rather than cached. Color is a struct, so
		/// each caller gets its own copy. FromRgb sets alpha to 255, so this one is R 114, G 169, B
		/// 184, written #FF72A9B8 in ARGB hex.
		/// </summary>
		public static System.Windows.Media.Color ContextualTabGroupStockColorCyan { get { return System.Windows.Media.Color.FromRgb(114, 169, 184); } }
		/// <summary>
		/// R 108, G 185, B 84, fully opaque: #FF6CB954.
		/// </summary>
		public static System.Windows.Media.Color ContextualTabGroupStockColorGreen { get { return System.Windows.Media.Color.FromRgb(108, 185, 84); } }
		/// <summary>
		/// R 243, G 178, B 24, fully opaque: #FFF3B218.
		/// </summary>
		public static System.Windows.Media.Color ContextualTabGroupStockColorOrange { get { return System.Windows.Media.Color.FromRgb(243, 178, 24); } }
		/// <summary>
		/// R 153, G 124, B 185, fully opaque: #FF997CB9.
		/// </summary>
		public static System.Windows.Media.Color ContextualTabGroupStockColorPurple { get { return System.Windows.Media.Color.FromRgb(153, 124, 185); } }
		/// <summary>
		/// R 245, G 81, B 69, fully opaque: #FFF55145.
		/// </summary>
		public static System.Windows.Media.Color ContextualTabGroupStockColorRed { get { return System.Windows.Media.Color.FromRgb(245, 81, 69); } }
		/// <summary>
		/// R 253, G 228, B 27, fully opaque: #FFFDE41B.
		/// </summary>
		public static System.Windows.Media.Color ContextualTabGroupStockColorYellow { get { return System.Windows.Media.Color.FromRgb(253, 228, 27); } }
		#region DefaultUntintedGroups Property ------------------------------------------
		/// <summary>
		/// Gets a list of default untinted colors.
		/// </summary>
		/// <value>A list of default untinted colors.</value>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Untinted")]
		public static ICollection<QuaneniaSoftware.Windows.Themes.TintGroup> DefaultUntintedGroups
		{
			// Each read allocates a fresh array, so replacing an element affects only that
			// caller's copy and never later reads. As an ICollection<TintGroup>, the array reports
			// IsReadOnly as true and throws NotSupportedException from Add, Remove and Clear. A
			// caller wanting more groups must first copy the list, for example into a
			// List<TintGroup>.
			get
			{
				// This holds six groups, each named by the ToString() text of a
				// RibbonTintGroupName member and paired with Colors.Transparent, which is
				// #00FFFFFF, alpha 0.
				return new QuaneniaSoftware.Windows.Themes.TintGroup[]
				{
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.ApplicationButtonState.ToString(), System.Windows.Media.Colors.Transparent),
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.ApplicationMenuFooterButtonState.ToString(), System.Windows.Media.Colors.Transparent),
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.ContextMenu.ToString(), System.Windows.Media.Colors.Transparent),
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.ContextualTabGroup.ToString(), System.Windows.Media.Colors.Transparent),
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.RibbonControlState.ToString(), System.Windows.Media.Colors.Transparent),
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.ScrollBar.ToString(), System.Windows.Media.Colors.Transparent),
				};
			}
		}
		#endregion

		#region SystemThemeUntintedGroups Property --------------------------------------
		/// <summary>
		/// Gets a list of default untinted colors when using a system theme.
		/// </summary>
		/// <value>A list of default untinted colors when using a system theme.</value>
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Untinted")]
		public static ICollection<QuaneniaSoftware.Windows.Themes.TintGroup> SystemThemeUntintedGroups
		{
			// Allocation works as in DefaultUntintedGroups: every read builds and returns a new
			// array that nothing else keeps a reference to.
			get
			{
				// The array starts with the same six entries, in the same order, as
				// DefaultUntintedGroups. It then appends Window, WindowTitleBarButton and
				// WindowTitleBarButtonAlternate, nine entries in all, each with
				// Colors.Transparent. Neither getter builds on the other, so changing one of the
				// shared six means editing both to keep the lists aligned.
				return new QuaneniaSoftware.Windows.Themes.TintGroup[]
				{
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.ApplicationButtonState.ToString(), System.Windows.Media.Colors.Transparent),
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.ApplicationMenuFooterButtonState.ToString(), System.Windows.Media.Colors.Transparent),
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.ContextMenu.ToString(), System.Windows.Media.Colors.Transparent),
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.ContextualTabGroup.ToString(), System.Windows.Media.Colors.Transparent),
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.RibbonControlState.ToString(), System.Windows.Media.Colors.Transparent),
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.ScrollBar.ToString(), System.Windows.Media.Colors.Transparent),
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.Window.ToString(), System.Windows.Media.Colors.Transparent),
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.WindowTitleBarButton.ToString(), System.Windows.Media.Colors.Transparent),
					new QuaneniaSoftware.Windows.Themes.TintGroup(RibbonTintGroupName.WindowTitleBarButtonAlternate.ToString(), System.Windows.Media.Colors.Transparent),
				};
			}
		}
		#endregion
	}
}
