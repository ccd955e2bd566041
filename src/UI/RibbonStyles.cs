/*
 * Supplies the resource keys under which the ribbon's control styles are looked up, with one
 * read-only static property per style. Each property builds a ComponentResourceKey the first time
 * it is read. The key pairs the Ribbon type with a fixed string ID and is stored in its backing
 * field, and every later read returns that same instance. A ComponentResourceKey resolves against
 * the assembly that holds its type, so a style is found only if a resource dictionary there
 * declares a key with the same type and the exact same ID string.
 */
namespace QuaneniaSoftware.Windows.Controls.Ribbon.UI {
    using System.Windows;
    
    /// <summary>
    /// Every member is static and the only state is the cached keys. Callers reach a key as, for
    /// example, RibbonStyles.ButtonKey, from code through FindResource or from XAML through an
    /// x:Static reference.
    /// </summary>
    public static class RibbonStyles {
        /// <summary>
        /// The backing fields below start out null. Each one is filled the first time its property
        /// is read, and nothing in this class resets it afterwards.
        /// </summary>
        private static System.Windows.ComponentResourceKey buttonKey;
        private static System.Windows.ComponentResourceKey checkBoxKey;
        private static System.Windows.ComponentResourceKey comboBoxKey;
        private static System.Windows.ComponentResourceKey contextMenuKey;
        private static System.Windows.ComponentResourceKey dateTimePickerKey;
        private static System.Windows.ComponentResourceKey monthCalendarKey;
        private static System.Windows.ComponentResourceKey passwordBoxKey;
        private static System.Windows.ComponentResourceKey radioButtonKey;
        private static System.Windows.ComponentResourceKey resizeGripKey;
        private static System.Windows.ComponentResourceKey scrollBarAlternateKey;
        private static System.Windows.ComponentResourceKey scrollBarKey;
        private static System.Windows.ComponentResourceKey scrollViewerAlternateKey;
        private static System.Windows.ComponentResourceKey scrollViewerKey;
        private static System.Windows.ComponentResourceKey statusBarKey;
        private static System.Windows.ComponentResourceKey statusBarItemKey;
        private static System.Windows.ComponentResourceKey statusBarItemAlternateKey;
        private static System.Windows.ComponentResourceKey statusBarSeparatorKey;
        private static System.Windows.ComponentResourceKey statusBarSeparatorAlternateKey;
        private static System.Windows.ComponentResourceKey statusBarSliderDecreaseButtonKey;
        private static System.Windows.ComponentResourceKey statusBarSliderIncreaseButtonKey;
        private static System.Windows.ComponentResourceKey statusBarSliderKey;
        private static System.Windows.ComponentResourceKey textBoxKey;
        private static System.Windows.ComponentResourceKey toolTipKey;
        
        /// <summary>
        /// The property's type is the ResourceKey base class, so callers see only the general key
        /// contract while the cached object remains a ComponentResourceKey.
        /// </summary>
        public static System.Windows.ResourceKey ButtonKey {
            get {
                // The null check makes creation lazy, so a key whose style is never requested is
                // never built. There is no lock, so two threads reading at once could each build
                // an instance. ComponentResourceKey compares by type and ID, so either instance
                // still matches the same resource.
                if ((RibbonStyles.buttonKey == null)) {
                    // This ID string must equal the ResourceId given for the button style in the
                    // XAML dictionary, and changing only one side makes the lookup miss.
                    RibbonStyles.buttonKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "ButtonStyleKey");
                }
                // After the first read this returns the cached object, so two reads of ButtonKey
                // yield the same reference.
                return RibbonStyles.buttonKey;
            }
        }
        
        public static System.Windows.ResourceKey CheckBoxKey {
            get {
                if ((RibbonStyles.checkBoxKey == null)) {
                    // As with every property here, typeof(Ribbon) fixes which assembly's resources
                    // are searched, and only the ID string differs between properties.
                    RibbonStyles.checkBoxKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "CheckBoxStyleKey");
                }
                return RibbonStyles.checkBoxKey;
            }
        }
        
        public static System.Windows.ResourceKey ComboBoxKey {
            get {
                if ((RibbonStyles.comboBoxKey == null)) {
                    RibbonStyles.comboBoxKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "ComboBoxStyleKey");
                }
                return RibbonStyles.comboBoxKey;
            }
        }
        
        public static System.Windows.ResourceKey ContextMenuKey {
            get {
                if ((RibbonStyles.contextMenuKey == null)) {
                    // The context menu style key follows the same pattern as the others: build
                    // once, then return the cached instance.
                    RibbonStyles.contextMenuKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "ContextMenuStyleKey");
                }
                return RibbonStyles.contextMenuKey;
            }
        }
        
        public static System.Windows.ResourceKey DateTimePickerKey {
            get {
                if ((RibbonStyles.dateTimePickerKey == null)) {
                    // The ID reads DatePickerStyleKey although the property is named
                    // DateTimePickerKey. The resource dictionary is matched on this string, not on
                    // the property name.
                    RibbonStyles.dateTimePickerKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "DatePickerStyleKey");
                }
                return RibbonStyles.dateTimePickerKey;
            }
        }
        
        public static System.Windows.ResourceKey MonthCalendarKey {
            get {
                if ((RibbonStyles.monthCalendarKey == null)) {
                    // MonthCalendarStyleKey is the only link to the calendar style, so renaming
                    // the property is harmless but renaming this string is not.
                    RibbonStyles.monthCalendarKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "MonthCalendarStyleKey");
                }
                return RibbonStyles.monthCalendarKey;
            }
        }
        
        public static System.Windows.ResourceKey PasswordBoxKey {
            get {
                if ((RibbonStyles.passwordBoxKey == null)) {
                    RibbonStyles.passwordBoxKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "PasswordBoxStyleKey");
                }
                return RibbonStyles.passwordBoxKey;
            }
        }
        
        public static System.Windows.ResourceKey RadioButtonKey {
            get {
                if ((RibbonStyles.radioButtonKey == null)) {
                    RibbonStyles.radioButtonKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "RadioButtonStyleKey");
                }
                return RibbonStyles.radioButtonKey;
            }
        }
        
        public static System.Windows.ResourceKey ResizeGripKey {
            get {
                if ((RibbonStyles.resizeGripKey == null)) {
                    // The resize grip key is built like the rest, with only the ID text
                    // distinguishing it.
                    RibbonStyles.resizeGripKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "ResizeGripStyleKey");
                }
                return RibbonStyles.resizeGripKey;
            }
        }
        
        public static System.Windows.ResourceKey ScrollBarAlternateKey {
            get {
                if ((RibbonStyles.scrollBarAlternateKey == null)) {
                    // The alternate scroll bar ID adds an Alt: prefix to the base ID. This makes
                    // ScrollBarStyleKey and Alt:ScrollBarStyleKey two distinct keys that name two
                    // distinct styles.
                    RibbonStyles.scrollBarAlternateKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "Alt:ScrollBarStyleKey");
                }
                return RibbonStyles.scrollBarAlternateKey;
            }
        }
        
        public static System.Windows.ResourceKey ScrollBarKey {
            get {
                if ((RibbonStyles.scrollBarKey == null)) {
                    // This is the base scroll bar key that pairs with the Alt: variant above. Each
                    // key has its own field, so reading one never creates the other.
                    RibbonStyles.scrollBarKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "ScrollBarStyleKey");
                }
                return RibbonStyles.scrollBarKey;
            }
        }
        
        public static System.Windows.ResourceKey ScrollViewerAlternateKey {
            get {
                if ((RibbonStyles.scrollViewerAlternateKey == null)) {
                    // The scroll viewer alternate uses the same Alt: prefix convention as the
                    // scroll bar alternate.
                    RibbonStyles.scrollViewerAlternateKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "Alt:ScrollViewerStyleKey");
                }
                return RibbonStyles.scrollViewerAlternateKey;
            }
        }
        
        public static System.Windows.ResourceKey ScrollViewerKey {
            get {
                if ((RibbonStyles.scrollViewerKey == null)) {
                    // This is the base scroll viewer key, which differs from its alternate only by
                    // the missing prefix.
                    RibbonStyles.scrollViewerKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "ScrollViewerStyleKey");
                }
                return RibbonStyles.scrollViewerKey;
            }
        }
        
        public static System.Windows.ResourceKey StatusBarKey {
            get {
                if ((RibbonStyles.statusBarKey == null)) {
                    // The status bar keys that follow all share this typeof(Ribbon) owner, and
                    // each has its own StatusBar-prefixed ID.
                    RibbonStyles.statusBarKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "StatusBarStyleKey");
                }
                return RibbonStyles.statusBarKey;
            }
        }
        
        public static System.Windows.ResourceKey StatusBarItemKey {
            get {
                if ((RibbonStyles.statusBarItemKey == null)) {
                    // This is the base status bar item key, paired with the alternate defined
                    // next.
                    RibbonStyles.statusBarItemKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "StatusBarItemStyleKey");
                }
                return RibbonStyles.statusBarItemKey;
            }
        }
        
        public static System.Windows.ResourceKey StatusBarItemAlternateKey {
            get {
                if ((RibbonStyles.statusBarItemAlternateKey == null)) {
                    // Unlike the Alt: prefix used elsewhere, this alternate ID places Alt before
                    // StyleKey, giving StatusBarItemAltStyleKey. A dictionary entry must spell it
                    // exactly that way to be found.
                    RibbonStyles.statusBarItemAlternateKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "StatusBarItemAltStyleKey");
                }
                return RibbonStyles.statusBarItemAlternateKey;
            }
        }
        
        public static System.Windows.ResourceKey StatusBarSeparatorKey {
            get {
                if ((RibbonStyles.statusBarSeparatorKey == null)) {
                    // This is the base separator key. Its alternate below goes back to the Alt:
                    // prefix form.
                    RibbonStyles.statusBarSeparatorKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "StatusBarSeparatorStyleKey");
                }
                return RibbonStyles.statusBarSeparatorKey;
            }
        }
        
        public static System.Windows.ResourceKey StatusBarSeparatorAlternateKey {
            get {
                if ((RibbonStyles.statusBarSeparatorAlternateKey == null)) {
                    // The ID is Alt:StatusBarSeparatorStyleKey, which is the base separator ID
                    // with the Alt: prefix added.
                    RibbonStyles.statusBarSeparatorAlternateKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "Alt:StatusBarSeparatorStyleKey");
                }
                return RibbonStyles.statusBarSeparatorAlternateKey;
            }
        }
        
        public static System.Windows.ResourceKey StatusBarSliderDecreaseButtonKey {
            get {
                if ((RibbonStyles.statusBarSliderDecreaseButtonKey == null)) {
                    // The ID names a RepeatButton style even though the property says Button, so
                    // the matching dictionary entry must use
                    // StatusBarSliderDecreaseRepeatButtonStyleKey.
                    RibbonStyles.statusBarSliderDecreaseButtonKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "StatusBarSliderDecreaseRepeatButtonStyleKey");
                }
                return RibbonStyles.statusBarSliderDecreaseButtonKey;
            }
        }
        
        public static System.Windows.ResourceKey StatusBarSliderIncreaseButtonKey {
            get {
                if ((RibbonStyles.statusBarSliderIncreaseButtonKey == null)) {
                    // The increase side mirrors the decrease side, and its ID also carries
                    // RepeatButton in the middle.
                    RibbonStyles.statusBarSliderIncreaseButtonKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "StatusBarSliderIncreaseRepeatButtonStyleKey");
                }
                return RibbonStyles.statusBarSliderIncreaseButtonKey;
            }
        }
        
        public static System.Windows.ResourceKey StatusBarSliderKey {
            get {
                if ((RibbonStyles.statusBarSliderKey == null)) {
                    // This key is for the status bar slider itself, separate from the two
                    // repeat-button keys above.
                    RibbonStyles.statusBarSliderKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "StatusBarSliderStyleKey");
                }
                return RibbonStyles.statusBarSliderKey;
            }
        }
        
        public static System.Windows.ResourceKey TextBoxKey {
            get {
                if ((RibbonStyles.textBoxKey == null)) {
                    // The text box key is created on first read like the others, and each property
                    // caches independently of the rest.
                    RibbonStyles.textBoxKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "TextBoxStyleKey");
                }
                return RibbonStyles.textBoxKey;
            }
        }
        
        public static System.Windows.ResourceKey ToolTipKey {
            get {
                if ((RibbonStyles.toolTipKey == null)) {
                    // This is the tool tip key and the last lazily built key. Its field stays null
                    // until this getter runs for the first time.
                    RibbonStyles.toolTipKey = new System.Windows.ComponentResourceKey(typeof(Ribbon), "ToolTipStyleKey");
                }
                return RibbonStyles.toolTipKey;
            }
        }
    }
}
