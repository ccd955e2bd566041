/*
 * Decides when a ribbon ScreenTip opens and closes as the mouse moves, and supplies the attached
 * properties that give each element its ScreenTip content. Mouse moves pass through OnMouseMove,
 * ProcessMouseDirectlyOver and UpdateScreenTipSource, which bubbles a KeyCheck event from the
 * element under the mouse so that a class handler can pick the nearest ancestor able to show a
 * tip. One DispatcherTimer at a time drives three phases: a 900 ms delay before CreateScreenTip
 * builds and opens the tip, a 20 second limit before it closes, and a 100 ms window after closing
 * in which a newly entered source opens without delay. All state lives on one lazily created
 * instance reached through Current, and the tracked elements are held by weak references.
 */
namespace QuaneniaSoftware.Windows.Controls.Ribbon.UI {
	using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
	using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
	using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
	using QuaneniaSoftware.Windows.Media;
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Security.Permissions;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using System.Windows.Interop;
	using System.Windows.Markup;
	using System.Windows.Media;
	using System.Windows.Threading;

	/// <summary>
	/// Provides services for the display of ScreenTips.
	/// </summary>
	public class ScreenTipService {
		
		#region Constants
		/// <summary>
		/// Length of the window after a ScreenTip closes during which a new source opens its tip at
		/// once instead of waiting for the opening delay; CloseScreenTip starts this timer and
		/// OnScreenTipTimerReopenElapsed ends the window.
		/// </summary>
		internal const int ScreenTipReopenDurationMaximumInMilliseconds = 100;
		/// <summary>
		/// OnScreenTipTimerClosing closes an open ScreenTip after this many milliseconds (20
		/// seconds), even if the mouse stays over its source.
		/// </summary>
		internal const int ScreenTipCloseDurationMaximumInMilliseconds = 20000;
		/// <summary>
		/// Delay between the mouse reaching a new ScreenTip source and CreateScreenTip running,
		/// unless the reopen window is active.
		/// </summary>
		internal const int ScreenTipOpenDurationMinimumInMilliseconds = 900;
		#endregion

		#region Internal Events/Delegates

		/// <summary>
		/// Handler shape for KeyCheckEvent; OnKeyCheckEvent is the only handler this class
		/// registers.
		/// </summary>
		internal delegate void ScreenTipEventHandler(object sender, ScreenTipEventArgs e);

		/// <summary>
		/// Carries the outcome of one KeyCheck bubble: either the element chosen to show a tip, or
		/// a flag that the route reached something already tied to the current tip. The constructor
		/// binds every instance to KeyCheckEvent.
		/// </summary>
		internal class ScreenTipEventArgs : RoutedEventArgs {

			private bool escaped;

			private DependencyObject screenTipSource;

			public ScreenTipEventArgs()
				: base(ScreenTipService.KeyCheckEvent) {
			}

			/// <summary>
			/// Invokes routed handlers through the typed ScreenTipEventHandler delegate rather than
			/// a late-bound call.
			/// </summary>
			protected override void InvokeEventHandler(Delegate genericHandler, object genericTarget) {
				((ScreenTipEventHandler) genericHandler)(genericTarget, this);
			}

			/// <summary>
			/// True when an element on the route is already tied to the current tip;
			/// CaptureAcceptableSourceFromEventRoute then reports a null source, and the caller
			/// keeps or closes the tip based on ancestry.
			/// </summary>
			public bool Escaped {
				get {
					return escaped;
				}
				set {
					escaped = value;
				}
			}

			/// <summary>
			/// The nearest element on the route that can show a tip; once it is set, later handlers
			/// return without changing it.
			/// </summary>
			public DependencyObject ScreenTipSource {
				get {
					return screenTipSource;
				}
				set {
					screenTipSource = value;
				}
			}

		}
		#endregion

		#region Private Members

		/// <summary>
		/// The tip built by the last successful CreateScreenTip; CloseScreenTip sets it back to
		/// null after closing it.
		/// </summary>
		private ScreenTip currentScreenTip = null;

		/// <summary>
		/// These weak references back the private properties with matching names; the getters drop
		/// a reference once its target is collected, so the service does not keep an element alive.
		/// </summary>
		private WeakReference lastCheckedReference;
		private WeakReference lastMouseDirectlyOverReference;
		private WeakReference lastMouseOverWithScreenTipReference;
		/// <summary>
		/// Set by CloseScreenTip when it closes an open tip, and cleared by StopTimer whenever a
		/// running timer is stopped, so it marks the 100 ms reopen window.
		/// </summary>
		private bool isScreenTipTimerClosingScreenTip = false;
		/// <summary>
		/// The single timer in use; assigning through ScreenTipTimer stops the previous timer
		/// first.
		/// </summary>
		private DispatcherTimer screenTipTimer = null;
		#endregion

		#region Private Static Members
		/// <summary>
		/// Bubbles from the element under the mouse toward its ancestors; the class handlers
		/// registered in the static constructor let every UIElement and ContentElement on the route
		/// take part.
		/// </summary>
		internal static readonly RoutedEvent KeyCheckEvent = EventManager.RegisterRoutedEvent("KeyCheck", RoutingStrategy.Bubble, typeof(ScreenTipEventHandler), typeof(ScreenTipService));
		/// <summary>
		/// Backing field of Current, created on first use.
		/// </summary>
		private static ScreenTipService current = null;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes the <see cref="ScreenTipService"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ScreenTipService() {
			// These class handlers do not receive events that are already handled, so once one
			// element marks KeyCheck handled, no ancestor's OnKeyCheckEvent runs and the nearest
			// qualifying element wins.
			EventManager.RegisterClassHandler(typeof(UIElement), KeyCheckEvent, new ScreenTipEventHandler(OnKeyCheckEvent));
			EventManager.RegisterClassHandler(typeof(ContentElement), KeyCheckEvent, new ScreenTipEventHandler(OnKeyCheckEvent));

			PopupControlService.Initialize();
		}
		#endregion

		#region CanDeriveKeyboardShortcutFromCommandProperty

		/// <summary>
		/// Identifies the attached <see cref="DependencyProperty"/> for the CanDeriveKeyboardShortcutFromCommand property.
		/// </summary>
		public static readonly DependencyProperty CanDeriveKeyboardShortcutFromCommandProperty = DependencyProperty.RegisterAttached("CanDeriveKeyboardShortcutFromCommand",
			typeof(bool), typeof(ScreenTipService), new FrameworkPropertyMetadata(true));

		#region GetCanDeriveKeyboardShortcutFromCommand
		/// <summary>
		/// Gets the value of the CanDeriveKeyboardShortcutFromCommand for an object.
		/// </summary>
		public static bool GetCanDeriveKeyboardShortcutFromCommand(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
            
			// Defaults to true, so GetKeyboardShortcutForCommand derives a shortcut for every
			// command source unless this is set to false.
			return (bool)obj.GetValue(CanDeriveKeyboardShortcutFromCommandProperty);
		}
		#endregion

		#region SetCanDeriveKeyboardShortcutFromCommand
		/// <summary>
		/// Sets the value of the CanDeriveKeyboardShortcutFromCommand for an object.
		/// </summary>
		public static void SetCanDeriveKeyboardShortcutFromCommand(DependencyObject obj, bool value) {
			if (obj == null) throw new ArgumentNullException("obj");
            
			obj.SetValue(CanDeriveKeyboardShortcutFromCommandProperty, value);
		}
		#endregion

		#endregion
		#region CurrentScreenTip

		/// <summary>
		/// Gets the current <see cref="ScreenTip"/>.
		/// </summary>
		public static ScreenTip CurrentScreenTip {
			get {
				// Reading this property creates the service instance if it does not exist yet.
				return Current.currentScreenTip;
			}
		}
		#endregion
		#region ScreenTipDescriptionProperty

		/// <summary>
		/// Identifies the attached <see cref="DependencyProperty"/> for the ScreenTipDescription property.
		/// </summary>
		public static readonly DependencyProperty ScreenTipDescriptionProperty = DependencyProperty.RegisterAttached("ScreenTipDescription", typeof(object),
			typeof(ScreenTipService), new FrameworkPropertyMetadata(null, null, new CoerceValueCallback(CoerceScreenTipDescription)));

		#region CoerceScreenTipDescription
		/// <summary>
		/// Fills a null ScreenTipDescription from the UI provider registered for the control's
		/// command. A non-null value, a control that is not an IRibbonControl, a control with no
		/// command, or a command with no provider leaves the value as given.
		/// </summary>
		private static object CoerceScreenTipDescription(DependencyObject sender, object dependencyPropertyValue) {
			// If the provided value is null
			if (dependencyPropertyValue == null) {
				IRibbonControl ribbonControl = sender as IRibbonControl;
				if (ribbonControl != null) {
					if (ribbonControl.Command != null) {
						IRibbonCommandUIProvider commandUIProvider = RibbonCommandUIManager.GetCommandUIProviderInternal(ribbonControl.Command);
						if (commandUIProvider != null)
							return commandUIProvider.ScreenTipDescription;
					}
				}
			}
			return dependencyPropertyValue;
		}
		#endregion

		#region GetScreenTipDescription
		/// <summary>
		/// Gets the ScreenTipDescription property.  This dependency property 
		/// indicates the Description of the ScreenTip.
		/// </summary>
		public static object GetScreenTipDescription(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
            
			return obj.GetValue(ScreenTipDescriptionProperty);
		}
		#endregion

		#region SetScreenTipDescription
		/// <summary>
		/// Sets the ScreenTipDescription property.  This dependency property 
		/// indicates the Description of the ScreenTip.
		/// </summary>
		public static void SetScreenTipDescription(DependencyObject obj, object value) {
			if (obj == null) throw new ArgumentNullException("obj");
            
			obj.SetValue(ScreenTipDescriptionProperty, value);
		}
		#endregion

		#endregion
		#region ScreenTipFooterProperty

		/// <summary>
		/// Identifies the attached <see cref="DependencyProperty"/> for the ScreenTipFooter property.
		/// </summary>
		public static readonly DependencyProperty ScreenTipFooterProperty = DependencyProperty.RegisterAttached("ScreenTipFooter", typeof(object),
			typeof(ScreenTipService), new FrameworkPropertyMetadata(null, null, new CoerceValueCallback(CoerceScreenTipFooter)));

		#region CoerceScreenTipFooter
		/// <summary>
		/// Same fallback as CoerceScreenTipDescription, taking the provider's ScreenTipFooter.
		/// </summary>
		private static object CoerceScreenTipFooter(DependencyObject sender, object dependencyPropertyValue) {
			// If the provided value is null
			if (dependencyPropertyValue == null) {
				IRibbonControl ribbonControl = sender as IRibbonControl;
				if (ribbonControl != null) {
					if (ribbonControl.Command != null) {
						IRibbonCommandUIProvider commandUIProvider = RibbonCommandUIManager.GetCommandUIProviderInternal(ribbonControl.Command);
						if (commandUIProvider != null)
							return commandUIProvider.ScreenTipFooter;
					}
				}
			}
			return dependencyPropertyValue;
		}
		#endregion

		#region GetScreenTipFooter
		/// <summary>
		/// Gets the ScreenTipFooter property.  This dependency property 
		/// indicates the Footer of the ScreenTip.
		/// </summary>
		public static object GetScreenTipFooter(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
            
			return obj.GetValue(ScreenTipFooterProperty);
		}
		#endregion

		#region SetScreenTipFooter
		/// <summary>
		/// Sets the ScreenTipFooter property.  This dependency property 
		/// indicates the Footer of the ScreenTip.
		/// </summary>
		public static void SetScreenTipFooter(DependencyObject obj, object value) {
			if (obj == null) throw new ArgumentNullException("obj");
            
			obj.SetValue(ScreenTipFooterProperty, value);
		}
		#endregion

		#endregion
		#region ScreenTipHeaderProperty

		/// <summary>
		/// Identifies the attached <see cref="DependencyProperty"/> for the ScreenTipHeader property.
		/// </summary>
		public static readonly DependencyProperty ScreenTipHeaderProperty = DependencyProperty.RegisterAttached("ScreenTipHeader", typeof(object),
			typeof(ScreenTipService), new FrameworkPropertyMetadata(null, null, new CoerceValueCallback(CoerceScreenTipHeader)));

		#region CoerceScreenTipHeader
		/// <summary>
		/// Same fallback as CoerceScreenTipDescription, taking the provider's ScreenTipHeader.
		/// </summary>
		private static object CoerceScreenTipHeader(DependencyObject sender, object dependencyPropertyValue) {
			// If the provided value is null
			if (dependencyPropertyValue == null) {
				IRibbonControl ribbonControl = sender as IRibbonControl;
				if (ribbonControl != null) {
					if (ribbonControl.Command != null) {
						IRibbonCommandUIProvider commandUIProvider = RibbonCommandUIManager.GetCommandUIProviderInternal(ribbonControl.Command);
						if (commandUIProvider != null)
							return commandUIProvider.ScreenTipHeader;
					}
				}
			}
			return dependencyPropertyValue;
		}
		#endregion

		#region GetScreenTipHeader
		/// <summary>
		/// Gets the ScreenTipHeader property.  This dependency property 
		/// indicates the Header of the ScreenTip.
		/// </summary>
		public static object GetScreenTipHeader(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
            
			return obj.GetValue(ScreenTipHeaderProperty);
		}
		#endregion

		#region SetScreenTipHeader
		/// <summary>
		/// Sets the ScreenTipHeader property.  This dependency property 
		/// indicates the Header of the ScreenTip.
		/// </summary>
		public static void SetScreenTipHeader(DependencyObject obj, object value) {
			if (obj == null) throw new ArgumentNullException("obj");
            
			obj.SetValue(ScreenTipHeaderProperty, value);
		}
		#endregion

		#endregion
		#region ScreenTipHelpUriProperty

		/// <summary>
		/// Identifies the attached <see cref="DependencyProperty"/> for the ScreenTipHelpUri property.
		/// </summary>
		public static readonly DependencyProperty ScreenTipHelpUriProperty = DependencyProperty.RegisterAttached("ScreenTipHelpUri", typeof(Uri),
			typeof(ScreenTipService), new FrameworkPropertyMetadata(null, null, new CoerceValueCallback(CoerceScreenTipHelpUri)));

#region CoerceScreenTipHelpUri
		/// <summary>
		/// Same fallback as CoerceScreenTipDescription, taking the provider's ScreenTipHelpUri.
		/// </summary>
		private static object CoerceScreenTipHelpUri(DependencyObject sender, object dependencyPropertyValue) {
			// If the provided value is null
			if (dependencyPropertyValue == null) {
				IRibbonControl ribbonControl = sender as IRibbonControl;
				if (ribbonControl != null) {
					if (ribbonControl.Command != null) {
						IRibbonCommandUIProvider commandUIProvider = RibbonCommandUIManager.GetCommandUIProviderInternal(ribbonControl.Command);
						if (commandUIProvider != null)
							return commandUIProvider.ScreenTipHelpUri;
					}
				}
			}
			return dependencyPropertyValue;
		}
#endregion

#region GetScreenTipHelpUri
		/// <summary>
		/// Gets the ScreenTipHelpUri property.  This dependency property 
		/// indicates the Uri to browse for help related to the ScreenTip.
		/// </summary>
		public static Uri GetScreenTipHelpUri(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
            
			return (Uri)obj.GetValue(ScreenTipHelpUriProperty);
		}
#endregion

#region SetScreenTipHelpUri
		/// <summary>
		/// Sets the ScreenTipHelpUri property.  This dependency property 
		/// indicates the Uri to browse for help related to the ScreenTip.
		/// </summary>
		public static void SetScreenTipHelpUri(DependencyObject obj, Uri value) {
			if (obj == null) throw new ArgumentNullException("obj");
            
			obj.SetValue(ScreenTipHelpUriProperty, value);
		}
#endregion

		#endregion
		#region ScreenTipImageSourceProperty

		/// <summary>
		/// Identifies the attached <see cref="DependencyProperty"/> for the ScreenTipImageSource property.
		/// </summary>
		public static readonly DependencyProperty ScreenTipImageSourceProperty = DependencyProperty.RegisterAttached("ScreenTipImageSource", typeof(ImageSource),
			typeof(ScreenTipService), new FrameworkPropertyMetadata(null, null, new CoerceValueCallback(CoerceScreenTipImageSource)));

		#region CoerceScreenTipImageSource
		/// <summary>
		/// Same fallback as CoerceScreenTipDescription, taking the provider's ScreenTipImageSource.
		/// </summary>
		private static object CoerceScreenTipImageSource(DependencyObject sender, object dependencyPropertyValue) {
			// If the provided value is null
			if (dependencyPropertyValue == null) {
				IRibbonControl ribbonControl = sender as IRibbonControl;
				if (ribbonControl != null) {
					if (ribbonControl.Command != null) {
						IRibbonCommandUIProvider commandUIProvider = RibbonCommandUIManager.GetCommandUIProviderInternal(ribbonControl.Command);
						if (commandUIProvider != null)
							return commandUIProvider.ScreenTipImageSource;
					}
				}
			}
			return dependencyPropertyValue;
		}
		#endregion

		#region GetScreenTipImageSource
		/// <summary>
		/// Gets the ScreenTipImageSource property.  This dependency property 
		/// indicates the ImageSource of the ScreenTip.
		/// </summary>
		public static ImageSource GetScreenTipImageSource(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
            
			return (ImageSource)obj.GetValue(ScreenTipImageSourceProperty);
		}
		#endregion

		#region SetScreenTipImageSource
		/// <summary>
		/// Sets the ScreenTipImageSource property.  This dependency property 
		/// indicates the ImageSource of the ScreenTip.
		/// </summary>
		public static void SetScreenTipImageSource(DependencyObject obj, ImageSource value) {
			if (obj == null) throw new ArgumentNullException("obj");
            
			obj.SetValue(ScreenTipImageSourceProperty, value);
		}
		#endregion

		#endregion
		#region ScreenTipIsEnabledProperty

		/// <summary>
		/// Identifies the attached <see cref="DependencyProperty"/> for the ScreenTipIsEnabled property.
		/// </summary>
		public static readonly DependencyProperty ScreenTipIsEnabledProperty = DependencyProperty.RegisterAttached("ScreenTipIsEnabled", typeof(bool),
			typeof(ScreenTipService), new FrameworkPropertyMetadata(true));

		#region GetScreenTipIsEnabled
		/// <summary>
		/// Gets the ScreenTipIsEnabled property.  This dependency property 
		/// indicates whether the ScreenTip is enabled for the specified element.
		/// </summary>
		public static bool GetScreenTipIsEnabled(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
            
			// Defaults to true. CanBeScreenTipSource rejects any element where this is false, so
			// the KeyCheck route skips past that element to its ancestors.
			return (bool)obj.GetValue(ScreenTipIsEnabledProperty);
		}
		#endregion

		#region SetScreenTipIsEnabled
		/// <summary>
		/// Sets the ScreenTipIsEnabled property.  This dependency property 
		/// indicates whether the ScreenTip is enabled for the specified element.
		/// </summary>
		public static void SetScreenTipIsEnabled(DependencyObject obj, bool value) {
			if (obj == null) throw new ArgumentNullException("obj");
            
			obj.SetValue(ScreenTipIsEnabledProperty, value);
		}
		#endregion

		#endregion
		#region ScreenTipClosingEvent

		/// <summary>
		/// Identifies the ScreenTipClosing event
		/// </summary>
		public static readonly RoutedEvent ScreenTipClosingEvent = EventManager.RegisterRoutedEvent("ScreenTipClosing", RoutingStrategy.Direct,
			typeof(RoutedEventHandler), typeof(ScreenTipService));

		#endregion

		#region ScreenTipOpeningEvent

		/// <summary>
		/// Identifies the ScreenTipOpening event
		/// </summary>
		public static readonly RoutedEvent ScreenTipOpeningEvent = EventManager.RegisterRoutedEvent("ScreenTipOpening", RoutingStrategy.Direct,
			typeof(RoutedEventHandler), typeof(ScreenTipService));

		#endregion

        #region GetScreenTip
        
        /// <summary>
        /// Builds a ScreenTip for the source from its attached properties, or returns null when it
        /// has no header, label, image, description or footer to show. Tips for elements inside a
        /// ribbon Group are placed below the whole ribbon.
        /// </summary>
        internal static ScreenTip GetScreenTip(DependencyObject sender) {
            ScreenTip screenTip = new ScreenTip();
            // A Group found through PopupControlService.GetRibbonPopupAnchor takes precedence over
            // one found among the element's own ancestors.
            Group group = (PopupControlService.GetRibbonPopupAnchor(sender) as Group);
            if (group == null)
                group = (Group)VisualTreeHelperExtended.GetCurrentOrAncestor(sender, typeof(Group));

            if (group != null) {
                // Placement is measured against the enclosing Ribbon, or against the visual root
                // when there is no Ribbon.
                UIElement root = (UIElement)VisualTreeHelperExtended.GetCurrentOrAncestor(sender, typeof(Ribbon));
                if (root == null)
                    root = (VisualTreeHelperExtended.GetRoot(sender) as UIElement);
                if (root != null) {
                    UIElement uiElement = (UIElement)VisualTreeHelperExtended.GetCurrentOrAncestor(sender, typeof(UIElement));

                    // Get element's position in terms of root
                    Rect elementRect = new Rect(new Point(0, 0), uiElement.RenderSize);
                    // Converts the element's bounds to root coordinates; only their Left value is
                    // used below.
                    elementRect = uiElement.TransformToAncestor(root).TransformBounds(elementRect);

                    screenTip.Placement = PlacementMode.Bottom;
                    // The rectangle starts at the element's left edge and covers the whole root,
                    // so Bottom placement puts the tip under the root's lower edge. For an element
                    // at x = 120 in an 800 by 140 ribbon, the rectangle is (120, 0, 800, 140), and
                    // the tip's left edge lines up with x = 120.
                    screenTip.PlacementRectangle = new Rect(new Point(elementRect.Left, 0), root.RenderSize);
                    screenTip.PlacementTarget = root;
                    // Leaves a 5 pixel gap below the root, and no gap while the group's popup is
                    // open.
                    screenTip.VerticalOffset = (group.IsPopupOpen ? 0 : 5);
                }
            }

            screenTip.Description = GetScreenTipDescription(sender);
            screenTip.Footer = GetScreenTipFooter(sender);
            screenTip.Header = GetScreenTipHeader(sender);
            screenTip.HelpUri = GetScreenTipHelpUri(sender);
            screenTip.ImageSource = GetScreenTipImageSource(sender);
            screenTip.KeyboardShortcut = GetKeyboardShortcutForCommand(sender);
            screenTip.OwnerElement = sender as UIElement;

            // When no header is set, the control's Label is used as the header.
            if (screenTip.Header == null)
                screenTip.Header = sender.GetValue(RibbonControlService.LabelProperty);

            // Quit if there is nothing to display
            if (screenTip.Header == null) {
                if (screenTip.ImageSource == null) {
                    if (screenTip.Description == null) {
                        if (screenTip.Footer == null)
                            return null;
                    }
                }
            }

            // Tips outside a Group, or without a root, are placed against the nearest UIElement at
            // or above the source, using whatever Placement the ScreenTip already has.
            if (screenTip.PlacementTarget == null)
                screenTip.PlacementTarget = (UIElement)VisualTreeHelperExtended.GetCurrentOrAncestor(sender, typeof(UIElement));

            // MaxWidth is left unset in browser-hosted applications.
            if (!BrowserInteropHelper.IsBrowserHosted)
                screenTip.MaxWidth = SystemParameters.PrimaryScreenWidth;

            return screenTip;
        }
        #endregion

		#region Non-Public Procedures

		/// <summary>
		/// Lazily creates the single shared instance on first access, without locking.
		/// </summary>
		internal static ScreenTipService Current {
			get {
				if (current == null)
					current = new ScreenTipService();
				return current;
			}
		}

		/// <summary>
		/// Walks up the content-element parent chain until it reaches a Visual, using
		/// ContentOperations.GetParent and falling back to FrameworkContentElement.Parent. Returns
		/// null when the chain ends or reaches an object that is neither a Visual nor a
		/// ContentElement.
		/// </summary>
		private static Visual TryToGetParentVisual(ContentElement contentElement) {
			Visual visual = null;
			DependencyObject parent = contentElement;
			while (parent != null) {
				visual = parent as Visual;
				if (visual != null)
					break;

				contentElement = parent as ContentElement;
				if (contentElement == null)
					break;

				parent = ContentOperations.GetParent(contentElement);
				if (parent == null) {
					FrameworkContentElement frameworkContentElement = contentElement as FrameworkContentElement;
					if (frameworkContentElement != null)
						parent = frameworkContentElement.Parent;
				}
			}

			return visual;
		}

		/// <summary>
		/// Returns the display text of the first KeyGesture among the RoutedCommand's input
		/// gestures, formatted for the current culture; other gesture types are skipped. Returns
		/// null for non-command sources, for commands that are not RoutedCommands, for commands
		/// without key gestures, or when CanDeriveKeyboardShortcutFromCommand is false.
		/// </summary>
		internal static string GetKeyboardShortcutForCommand(DependencyObject sender) {
			ICommandSource commandSource = sender as ICommandSource;
			if (commandSource != null) {
				if (GetCanDeriveKeyboardShortcutFromCommand(sender)) {
					RoutedCommand command = commandSource.Command as RoutedCommand;
					if (command != null) {
						foreach (InputGesture inputGesture in command.InputGestures) {
							KeyGesture keyGesture = inputGesture as KeyGesture;
							if (keyGesture != null) {
								return keyGesture.GetDisplayStringForCulture(CultureInfo.CurrentCulture);
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// True when any of the image, description, footer or header attached values is non-null.
		/// Unlike GetScreenTip, it does not fall back to the Label.
		/// </summary>
		internal static bool CanShow(DependencyObject sender) {
			if (GetScreenTipImageSource(sender) == null) {
				if (GetScreenTipDescription(sender) == null) {
					if (GetScreenTipFooter(sender) == null) {
						if (GetScreenTipHeader(sender) == null)
							return false;
					}
				}
			}

			return true;
		}

		/// <summary>
		/// An element qualifies when ScreenTipIsEnabled is true and it has tip content or a Label;
		/// null never qualifies.
		/// </summary>
		private static bool CanBeScreenTipSource(DependencyObject dependencyObject) {
			if ((dependencyObject == null) || (!GetScreenTipIsEnabled(dependencyObject)))
				return false;

			return (CanShow(dependencyObject)) || (dependencyObject.GetValue(RibbonControlService.LabelProperty) != null);
		}

		/// <summary>
		/// True when the element or one of its ancestors, as found by
		/// VisualTreeHelperExtended.GetCurrentOrAncestor, is a ContextMenu.
		/// </summary>
		private static bool IsInContextMenu(DependencyObject dependencyObject) {
			if (dependencyObject != null)
				return (VisualTreeHelperExtended.GetCurrentOrAncestor(dependencyObject, typeof(System.Windows.Controls.ContextMenu)) != null);
			return false;
		}

		/// <summary>
		/// Bubbles a KeyCheck event from the element and reads the result. Returns true with the
		/// chosen source in the ref argument, or true with null when the route escaped. Returns
		/// false when the argument is not an input element or no element on the route qualified,
		/// and the caller then closes the tip.
		/// </summary>
		private static bool CaptureAcceptableSourceFromEventRoute(ref DependencyObject dependencyObject) {
			IInputElement inputElement = dependencyObject as IInputElement;
			if (inputElement != null) {
				ScreenTipEventArgs e = new ScreenTipEventArgs();
				inputElement.RaiseEvent(e);
				if (e.ScreenTipSource != null) {
					dependencyObject = e.ScreenTipSource;
					return true;
				}
				if (e.Escaped) {
					dependencyObject = null;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Runs for each element on the KeyCheck route until one marks the event handled. An
		/// element already tied to the current tip stops the route as escaped; otherwise the first
		/// element that can be a source is recorded. Elements that match neither leave the event
		/// unhandled, so it bubbles on.
		/// </summary>
		private static void OnKeyCheckEvent(object sender, ScreenTipEventArgs e) {
			// Quit if a source was already found
			if (e.ScreenTipSource != null)
				return;

			DependencyObject dependencyObject = sender as DependencyObject;
			if (dependencyObject != null) {
				if (Current.IsScreenTipSource(dependencyObject)) {
					e.Handled = true;
					e.Escaped = true;
				} else if (CanBeScreenTipSource(dependencyObject)) {
					e.ScreenTipSource = dependencyObject;
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Ends the reopen window; StopTimer also clears isScreenTipTimerClosingScreenTip, so the
		/// next source waits for the normal opening delay.
		/// </summary>
		private void OnScreenTipTimerReopenElapsed(object sender, EventArgs e) {
			this.StopTimer();
		}

		/// <summary>
		/// Unlike the other close paths, this one keeps LastChecked, so the element the mouse rests
		/// on still counts as tied to the tip in IsScreenTipSource.
		/// </summary>
		private void OnScreenTipTimerClosing(object sender, EventArgs e) {
			CloseScreenTip();
		}

		/// <summary>
		/// The LastMouseOverWithScreenTip setter subscribes this handler to the current source's
		/// MouseLeave.
		/// </summary>
		private void OnMouseLeave(object sender, MouseEventArgs e) {
			this.CloseScreenTip(true);
		}

		/// <summary>
		/// Filters repeated mouse moves: nothing happens while the element under the mouse stays
		/// the same, or when that element is itself the current source.
		/// </summary>
		private void ProcessMouseDirectlyOver(IInputElement mouseDirectlyOverElement) {
			// Ignore the request if this element was already examined
			if (mouseDirectlyOverElement == this.LastMouseDirectlyOver)
				return;

			// Recorded before the source check, so a later move within the same element is
			// ignored.
			this.LastMouseDirectlyOver = mouseDirectlyOverElement;

			if (mouseDirectlyOverElement == this.LastMouseOverWithScreenTip)
				return;

			this.UpdateScreenTipSource(mouseDirectlyOverElement as DependencyObject);
		}

		private void UpdateScreenTipSource(DependencyObject dependencyObject) {
			// The entered element is kept here because the call below may replace dependencyObject
			// with the chosen source or with null.
			DependencyObject element = dependencyObject;

			// Close when over a context menu, the mini toolbar or an element without a ScreenTip source
			if ((IsInContextMenu(dependencyObject)) || (MiniToolBarService.IsChildOfActivePopup(dependencyObject, false)) ||
				(!ScreenTipService.CaptureAcceptableSourceFromEventRoute(ref dependencyObject))) {
				this.CloseScreenTip(true);
				this.LastMouseOverWithScreenTip = null;
				return;
			}

			// A null result means the KeyCheck route escaped.
			if (dependencyObject == null) {
				// Keep the current ScreenTip while the mouse is still within its source
				if (this.LastMouseOverWithScreenTip == null)
					return;

				// Walks visual parents from the entered element. Reaching the current source keeps
				// the tip, while a non-visual element ends the walk and the tip is closed.
				while (element != null) {
					if (element == this.LastMouseOverWithScreenTip)
						return;
					element = (VisualTreeHelperExtended.IsVisual(element) ? VisualTreeHelper.GetParent(element) : null);
				}

				this.CloseScreenTip(true);
				this.LastMouseOverWithScreenTip = null;
				return;
			}

			// When moving from one source straight to another, the old tip is closed first; if it
			// was open, that close sets isScreenTipTimerClosingScreenTip, so the new tip opens at
			// once below.
			if (this.LastMouseOverWithScreenTip != null)
				this.CloseScreenTip(true);

			// LastChecked gets the entered element, while LastMouseOverWithScreenTip gets the
			// chosen source, which may be an ancestor of it.
			this.LastChecked = element;
			this.LastMouseOverWithScreenTip = dependencyObject;
			// Read before StopTimer, which clears the flag.
			bool isReopening = isScreenTipTimerClosingScreenTip;
			this.StopTimer();

			if (isReopening) {
				// A ScreenTip was just closed so show the new one immediately
				isScreenTipTimerClosingScreenTip = false;
				this.CreateScreenTip();
			} else {
				// Otherwise the tip opens after 900 ms, unless the timer is replaced or stopped
				// first, for example by the mouse leaving the source or a key press.
				this.ScreenTipTimer = new DispatcherTimer(DispatcherPriority.Normal);
				this.ScreenTipTimer.Interval = new TimeSpan(0, 0, 0, 0, ScreenTipService.ScreenTipOpenDurationMinimumInMilliseconds);
				this.ScreenTipTimer.Tag = true;
				this.ScreenTipTimer.Tick += new EventHandler(this.OnScreenTipTimerOpening);
				this.ScreenTipTimer.Start();
			}
		}

		private void OnScreenTipTimerOpening(object sender, EventArgs e) {
			CreateScreenTip();
		}

		/// <summary>
		/// Any key except F1 closes the tip and clears LastChecked.
		/// </summary>
		internal void OnKeyDown(KeyEventArgs e) {
			if (e.Key == Key.F1)
				return;
			this.CloseScreenTip(true);
		}

		internal void OnNonClientAreaDrawingOptionsChanged() {
			this.CloseScreenTip(true);
		}

		/// <summary>
		/// Mouse.DirectlyOver may be an outer element, so a hit test at the mouse position finds
		/// the visual actually under it, and that visual is used when it is an input element.
		/// </summary>
		internal void OnMouseMove(MouseEventArgs e) {
			IInputElement directlyOver = Mouse.PrimaryDevice.DirectlyOver;
			Point position = e.GetPosition(directlyOver);
			Visual visual = directlyOver as Visual;
			if (visual != null) {
				HitTestResult hitResult = VisualTreeHelper.HitTest(visual, position);
				if (hitResult != null) {
					visual = hitResult.VisualHit as Visual;
					if ((visual != null) && (visual != directlyOver)) {
						IInputElement hitElement = visual as IInputElement;
						if (hitElement != null)
							directlyOver = hitElement;
						position = e.GetPosition(directlyOver);
					}
				}
			}

			// Ignore positions outside of the bounds of the element
			UIElement element = directlyOver as UIElement;
			if (element != null) {
				// The test is half-open: for an element 80 wide, X = 79.5 passes and X = 80
				// returns early. Elements that are not UIElements skip the test.
				if (!((position.X >= 0) && (position.X < element.RenderSize.Width) && (position.Y >= 0) && (position.Y < element.RenderSize.Height)))
					return;
			}

			this.ProcessMouseDirectlyOver(directlyOver);
		}

		/// <summary>
		/// Closes the ScreenTip when a mouse button is pressed, unless the mouse is over the ScreenTip itself.
		/// </summary>
		internal void OnPreviewMouseDown() {
			if (!this.IsMouseOverScreenTip(Mouse.PrimaryDevice.DirectlyOver as DependencyObject))
				this.CloseScreenTip(true);
		}

		/// <summary>
		/// Closes the ScreenTip when a mouse button is released over the ScreenTip itself, which a press there left open.
		/// </summary>
		internal void OnPreviewMouseUp() {
			if (this.IsMouseOverScreenTip(Mouse.PrimaryDevice.DirectlyOver as DependencyObject))
				this.CloseScreenTip(true);
		}

		/// <summary>
		/// Opens a tip for the current source: raises ScreenTipOpening so handlers can cancel it,
		/// builds the tip with GetScreenTip, and starts the 20 second close timer. Nothing opens
		/// when the source is gone, the opening is handled, or GetScreenTip finds no content.
		/// </summary>
		private void CreateScreenTip() {
			this.StopTimer();
			DependencyObject lastMouseOverWithScreenTip = LastMouseOverWithScreenTip;
			if (lastMouseOverWithScreenTip == null)
				return;

			bool canOpen = true;
			IInputElement inputElement = lastMouseOverWithScreenTip as IInputElement;
			if (inputElement != null) {
				// Raise the event on the group when the button shares the group's command
				System.Windows.Controls.Button button = inputElement as System.Windows.Controls.Button;
				if ((button != null) && (button.Command != null)) {
					Group group = button.TemplatedParent as Group;
					if ((group != null) && (group.Command == button.Command))
						inputElement = group;
				}

				// In good practice, someone would handle the ScreenTipOpeningEvent and set e.Handled to true if they want to cancel.
				RoutedEventArgs eventArgs = new RoutedEventArgs(ScreenTipService.ScreenTipOpeningEvent, this);
				inputElement.RaiseEvent(eventArgs);
				// ScreenTipOpening is a direct event, so only handlers on inputElement itself can
				// cancel the opening.
				canOpen = (!eventArgs.Handled);
			}

			// Quit if the opening was cancelled
			if (canOpen == false) return;

			// currentScreenTip becomes null here when there is nothing to show, and no close timer
			// starts.
			currentScreenTip = GetScreenTip(lastMouseOverWithScreenTip);
			if (currentScreenTip != null) {
				currentScreenTip.IsOpen = true;

				this.ScreenTipTimer = new DispatcherTimer(DispatcherPriority.Normal);
				this.ScreenTipTimer.Interval = new TimeSpan(0, 0, 0, 0, ScreenTipService.ScreenTipCloseDurationMaximumInMilliseconds);
				this.ScreenTipTimer.Tick += new EventHandler(this.OnScreenTipTimerClosing);
				this.ScreenTipTimer.Start();
			}
		}

		/// <summary>
		/// Closes the tip but keeps LastChecked; the close timer uses this overload.
		/// </summary>
		internal void CloseScreenTip() {
			CloseScreenTip(false);
		}

		/// <summary>
		/// Stops any timer, raises ScreenTipClosing on the source if the tip is open, then closes
		/// the tip and starts the 100 ms reopen timer. The finally block closes the tip and clears
		/// currentScreenTip even when a Closing handler throws. With no current source, it returns
		/// before touching currentScreenTip.
		/// </summary>
		private void CloseScreenTip(bool resetLastChecked) {
			this.StopTimer();
			if (resetLastChecked)
				LastChecked = null;

			DependencyObject lastMouseOverWithScreenTip = LastMouseOverWithScreenTip;
			if (lastMouseOverWithScreenTip == null)
				return;

			// If the tooltip should be closed
			if (currentScreenTip != null) {
				bool isOpen = currentScreenTip.IsOpen;
				try {
					if (isOpen) {
						IInputElement inputElement = lastMouseOverWithScreenTip as IInputElement;
						if (inputElement != null) {
							inputElement.RaiseEvent(new RoutedEventArgs(ScreenTipService.ScreenTipClosingEvent, this));
						}
					}
				}
				finally {
					if (isOpen) {
						currentScreenTip.IsOpen = false;
						// StopTimer clears this flag only when a timer exists. The timer was
						// already stopped at the top of this method, so the setter below normally
						// leaves the flag set.
						isScreenTipTimerClosingScreenTip = true;

						this.ScreenTipTimer = new DispatcherTimer(DispatcherPriority.Normal);
						this.ScreenTipTimer.Interval = new TimeSpan(0, 0, 0, 0, ScreenTipService.ScreenTipReopenDurationMaximumInMilliseconds);
						this.ScreenTipTimer.Tick += new EventHandler(this.OnScreenTipTimerReopenElapsed);
						this.ScreenTipTimer.Start();
					}

					currentScreenTip = null;
				}
			}
		}

		/// <summary>
		/// Clears the reopen flag only when a timer was running; with no timer, the flag is left
		/// unchanged.
		/// </summary>
		private void StopTimer() {
			if (this.screenTipTimer != null) {
				this.screenTipTimer.Stop();
				this.screenTipTimer = null;
				this.isScreenTipTimerClosingScreenTip = false;
			}
		}

		/// <summary>
		/// True when the element is already tied to the current tip: it is the last checked
		/// element, the current source, the tip itself, an element inside the tip, or an element
		/// whose IsPopupOpen value is anything other than a boxed false. OnKeyCheckEvent uses this
		/// to stop the route as escaped.
		/// </summary>
		internal bool IsScreenTipSource(DependencyObject dependencyObject) {
			return (LastChecked == dependencyObject || this.LastMouseOverWithScreenTip == dependencyObject || currentScreenTip == dependencyObject ||
				this.IsMouseOverScreenTip(dependencyObject) || (!false.Equals(dependencyObject.GetValue(PopupControlService.IsPopupOpenProperty))));
		}

		/// <summary>
		/// Content elements are mapped to their nearest Visual ancestor before the IsDescendantOf
		/// test. Returns false when no tip is open or no Visual is found.
		/// </summary>
		private bool IsMouseOverScreenTip(DependencyObject dependencyObject) {
			if (currentScreenTip != null) {
				Visual visual = dependencyObject as Visual;
				if (visual == null) {
					ContentElement contentElement = dependencyObject as ContentElement;
					if (contentElement != null)
						visual = TryToGetParentVisual(contentElement);
				}
				if (visual != null) {
					return visual.IsDescendantOf(currentScreenTip);
				}
			}
			return false;
		}

		/// <summary>
		/// The getter returns null and drops the reference once the target is collected. The setter
		/// reuses the existing WeakReference by changing its Target, and a null value clears it.
		/// </summary>
		private DependencyObject LastChecked {
			get {
				if (this.lastCheckedReference != null && this.lastCheckedReference.IsAlive)
					return (DependencyObject)this.lastCheckedReference.Target;

				this.lastCheckedReference = null;
				return null;
			}

			set {
				if (value == null) {
					this.lastCheckedReference = null;
					return;
				}

				if (this.lastCheckedReference != null) {
					this.lastCheckedReference.Target = value;
					return;
				}

				this.lastCheckedReference = new WeakReference(value);
				return;
			}
		}

		/// <summary>
		/// Same weak-reference handling as LastChecked, for the element last seen directly under
		/// the mouse.
		/// </summary>
		private IInputElement LastMouseDirectlyOver {
			get {
				if (this.lastMouseDirectlyOverReference != null && this.lastMouseDirectlyOverReference.IsAlive)
					return (IInputElement) this.lastMouseDirectlyOverReference.Target;

				this.lastMouseDirectlyOverReference = null;
				return null;
			}

			set {
				if (value == null) {
					this.lastMouseDirectlyOverReference = null;
					return;
				}

				if (this.lastMouseDirectlyOverReference != null) {
					this.lastMouseDirectlyOverReference.Target = value;
					return;
				}

				this.lastMouseDirectlyOverReference = new WeakReference(value);
				return;
			}
		}

		/// <summary>
		/// Besides holding the source weakly, the setter moves the MouseLeave subscription: it
		/// unhooks OnMouseLeave from the old target and hooks it onto the new one. Setting the same
		/// element twice removes and re-adds the handler, leaving one subscription.
		/// </summary>
		private DependencyObject LastMouseOverWithScreenTip {
			get {
				if (this.lastMouseOverWithScreenTipReference != null && this.lastMouseOverWithScreenTipReference.IsAlive)
					return (DependencyObject)this.lastMouseOverWithScreenTipReference.Target;

				this.lastMouseOverWithScreenTipReference = null;
				return null;
			}

			set {
				if (this.lastMouseOverWithScreenTipReference != null) {
					if (this.lastMouseOverWithScreenTipReference.IsAlive && (this.lastMouseOverWithScreenTipReference.Target is IInputElement))
						((IInputElement) this.lastMouseOverWithScreenTipReference.Target).MouseLeave -= new MouseEventHandler(OnMouseLeave);
				} else {
					// With no previous reference and a null value, there is nothing to unhook or
					// store.
					if (value == null)
						return;
				}

				if (value == null) {
					this.lastMouseOverWithScreenTipReference = null;
				} else {
					if (this.lastMouseOverWithScreenTipReference == null) {
						this.lastMouseOverWithScreenTipReference = new WeakReference(value);
					} else {
						this.lastMouseOverWithScreenTipReference.Target = value;
					}

					if (this.lastMouseOverWithScreenTipReference.IsAlive && (this.lastMouseOverWithScreenTipReference.Target is IInputElement)) {
						((IInputElement) this.lastMouseOverWithScreenTipReference.Target).MouseLeave += new MouseEventHandler(this.OnMouseLeave);
					}
				}
			}
		}

		/// <summary>
		/// Assigning a timer stops and discards the current one first, which also clears
		/// isScreenTipTimerClosingScreenTip if a timer was running.
		/// </summary>
		private DispatcherTimer ScreenTipTimer {
			get { return screenTipTimer; }
			set {
				this.StopTimer();

				screenTipTimer = value;
			}
		}
		#endregion
	}
}
