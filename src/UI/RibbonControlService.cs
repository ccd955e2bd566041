using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using ContextMenu = QuaneniaSoftware.Windows.Controls.Ribbon.Controls.ContextMenu;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.UI {
	/// <summary>
	/// Provides the dependency properties, routed events and command handling shared by all ribbon controls.  This class cannot be inherited.
	/// </summary>
	public static class RibbonControlService {

		/// <summary>
		/// The width and height of the image drawn as external content.
		/// </summary>
		private const double ExternalContentImageSize = 16;

		/// <summary>
		/// The space that follows the image and the label drawn as external content.
		/// </summary>
		private const double ExternalContentSpacing = 3;

		#region Routed events

		/// <summary>
		/// Identifies the ActiveItemChanged routed event.
		/// </summary>
		public static readonly RoutedEvent ActiveItemChangedEvent = EventManager.RegisterRoutedEvent("ActiveItemChanged", RoutingStrategy.Bubble, typeof(EventHandler<ObjectPropertyChangedRoutedEventArgs>), typeof(RibbonControlService));

		/// <summary>
		/// Identifies the Click routed event.
		/// </summary>
		public static readonly RoutedEvent ClickEvent = EventManager.RegisterRoutedEvent("Click", RoutingStrategy.Bubble, typeof(EventHandler<ExecuteRoutedEventArgs>), typeof(RibbonControlService));

		/// <summary>
		/// Identifies the ItemClick routed event.
		/// </summary>
		public static readonly RoutedEvent ItemClickEvent = EventManager.RegisterRoutedEvent("ItemClick", RoutingStrategy.Bubble, typeof(EventHandler<ObjectItemRoutedEventArgs>), typeof(RibbonControlService));

		/// <summary>
		/// Identifies the PreviewClick routed event.
		/// </summary>
		public static readonly RoutedEvent PreviewClickEvent = EventManager.RegisterRoutedEvent("PreviewClick", RoutingStrategy.Bubble, typeof(EventHandler<ExecuteRoutedEventArgs>), typeof(RibbonControlService));

		#endregion

		#region Dependency properties

		/// <summary>
		/// Identifies the Command attached dependency property.
		/// </summary>
		public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached("Command", typeof(ICommand), typeof(RibbonControlService),
			new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnCommandChanged)));

		/// <summary>
		/// Identifies the CommandParameter attached dependency property.
		/// </summary>
		public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.RegisterAttached("CommandParameter", typeof(object), typeof(RibbonControlService),
			new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnCommandSettingChanged), new CoerceValueCallback(CoerceCommandParameter)));

		/// <summary>
		/// Identifies the CommandTarget attached dependency property.
		/// </summary>
		public static readonly DependencyProperty CommandTargetProperty = DependencyProperty.RegisterAttached("CommandTarget", typeof(IInputElement), typeof(RibbonControlService),
			new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnCommandSettingChanged)));

		/// <summary>
		/// Identifies the Context attached dependency property.
		/// </summary>
		public static readonly DependencyProperty ContextProperty = DependencyProperty.RegisterAttached("Context", typeof(ControlContext), typeof(RibbonControlService),
			new FrameworkPropertyMetadata(ControlContext.None));

		/// <summary>
		/// Identifies the HasImage attached dependency property.
		/// </summary>
		public static readonly DependencyProperty HasImageProperty = DependencyProperty.RegisterAttached("HasImage", typeof(bool), typeof(RibbonControlService),
			new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the HasLabel attached dependency property.
		/// </summary>
		public static readonly DependencyProperty HasLabelProperty = DependencyProperty.RegisterAttached("HasLabel", typeof(bool), typeof(RibbonControlService),
			new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the HintText attached dependency property.
		/// </summary>
		public static readonly DependencyProperty HintTextProperty = DependencyProperty.RegisterAttached("HintText", typeof(string), typeof(RibbonControlService),
			new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the Id attached dependency property.
		/// </summary>
		public static readonly DependencyProperty IdProperty = DependencyProperty.RegisterAttached("Id", typeof(string), typeof(RibbonControlService),
			new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Identifies the ImageSourceLarge attached dependency property.
		/// </summary>
		public static readonly DependencyProperty ImageSourceLargeProperty = DependencyProperty.RegisterAttached("ImageSourceLarge", typeof(ImageSource), typeof(RibbonControlService),
			new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnImageSourceChanged), new CoerceValueCallback(CoerceImageSourceLarge)));

		/// <summary>
		/// Identifies the ImageSourceSmall attached dependency property.
		/// </summary>
		public static readonly DependencyProperty ImageSourceSmallProperty = DependencyProperty.RegisterAttached("ImageSourceSmall", typeof(ImageSource), typeof(RibbonControlService),
			new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnImageSourceChanged), new CoerceValueCallback(CoerceImageSourceSmall)));

		/// <summary>
		/// Identifies the IsExternalContentSupported attached dependency property.
		/// </summary>
		public static readonly DependencyProperty IsExternalContentSupportedProperty = DependencyProperty.RegisterAttached("IsExternalContentSupported", typeof(bool), typeof(RibbonControlService),
			new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the IsHighlighted attached dependency property.
		/// </summary>
		public static readonly DependencyProperty IsHighlightedProperty = DependencyProperty.RegisterAttached("IsHighlighted", typeof(bool), typeof(RibbonControlService),
			new FrameworkPropertyMetadata(false));

		/// <summary>
		/// Identifies the Label attached dependency property.
		/// </summary>
		public static readonly DependencyProperty LabelProperty = DependencyProperty.RegisterAttached("Label", typeof(string), typeof(RibbonControlService),
			new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnLabelChanged), new CoerceValueCallback(CoerceLabel)));

		/// <summary>
		/// Identifies the VariantSize attached dependency property.
		/// </summary>
		public static readonly DependencyProperty VariantSizeProperty = DependencyProperty.RegisterAttached("VariantSize", typeof(VariantSize), typeof(RibbonControlService),
			new FrameworkPropertyMetadata(VariantSize.Medium));

		/// <summary>
		/// Gets the identifier of the specified object.
		/// </summary>
		/// <param name="obj">The object from which to read the property value.</param>
		/// <returns>The identifier of <paramref name="obj"/>.</returns>
		public static string GetId(DependencyObject obj) {
			return (string)obj.GetValue(IdProperty);
		}

		/// <summary>
		/// Gets whether the specified object supports external content, which its panel draws beside it.
		/// </summary>
		/// <param name="obj">The object from which to read the property value.</param>
		/// <returns><c>true</c> if <paramref name="obj"/> supports external content; otherwise, <c>false</c>.</returns>
		public static bool GetIsExternalContentSupported(DependencyObject obj) {
			return (bool)obj.GetValue(IsExternalContentSupportedProperty);
		}

		/// <summary>
		/// Gets the label of the specified object.
		/// </summary>
		/// <param name="obj">The object from which to read the property value.</param>
		/// <returns>The label of <paramref name="obj"/>.</returns>
		public static string GetLabel(DependencyObject obj) {
			return (string)obj.GetValue(LabelProperty);
		}

		#endregion

		#region Coercion and change handlers

		/// <summary>
		/// Gets the user interface provider of the command of a ribbon control, or <c>null</c> if there is none.
		/// </summary>
		private static IRibbonCommandUIProvider GetProvider(DependencyObject obj) {
			IRibbonControl control = obj as IRibbonControl;
			return (control != null ? RibbonCommandUIManager.GetCommandUIProviderInternal(control.Command) : null);
		}

		/// <summary>
		/// Gets whether the command state of a ribbon control is kept up to date: while it is shown, or always if it asks so.
		/// </summary>
		private static bool CanUpdateCommand(IRibbonControl control) {
			return (control.IsVisible || control.CanUpdateCanExecuteWhenHidden);
		}

		private static object CoerceCommandParameter(DependencyObject obj, object value) {
			IRibbonControl control = obj as IRibbonControl;
			return (control != null ? control.CoerceCommandParameter(obj, value) : value);
		}

		private static object CoerceImageSourceLarge(DependencyObject obj, object value) {
			IRibbonCommandUIProvider provider;
			if ((value == null) && ((provider = GetProvider(obj)) != null))
				return provider.ImageSourceLarge;
			return value;
		}

		private static object CoerceImageSourceSmall(DependencyObject obj, object value) {
			IRibbonCommandUIProvider provider;
			if ((value == null) && ((provider = GetProvider(obj)) != null))
				return provider.ImageSourceSmall;
			return value;
		}

		private static object CoerceLabel(DependencyObject obj, object value) {
			IRibbonCommandUIProvider provider;
			if ((value == null) && ((provider = GetProvider(obj)) != null))
				return provider.Label;
			return value;
		}

		/// <summary>
		/// Lets the panel of an element that supports external content measure and draw it again.
		/// </summary>
		private static void InvalidateExternalContent(DependencyObject obj) {
			Visual visual = obj as Visual;
			if ((visual == null) || (!GetIsExternalContentSupported(visual)))
				return;

			UIElement parent = VisualTreeHelper.GetParent(visual) as UIElement;
			if (parent != null) {
				parent.InvalidateMeasure();
				parent.InvalidateVisual();
			}
		}

		private static void OnCommandChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			IRibbonControl control = obj as IRibbonControl;
			if (control == null)
				return;

			ICommand oldCommand = (ICommand)e.OldValue;
			ICommand newCommand = (ICommand)e.NewValue;
			CoerceRibbonControlCommandValues(control, oldCommand, newCommand);
			control.OnCommandChanged(oldCommand, newCommand);
		}

		private static void OnCommandSettingChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			IRibbonControl control = obj as IRibbonControl;
			if ((control != null) && (CanUpdateCommand(control)))
				control.UpdateCanExecute();
		}

		private static void OnImageSourceChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			IRibbonControl control = obj as IRibbonControl;
			if (control != null)
				control.HasImage = ((control.ImageSourceLarge != null) || (control.ImageSourceSmall != null));
			InvalidateExternalContent(obj);
		}

		private static void OnLabelChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			IRibbonControl control = obj as IRibbonControl;
			if (control != null)
				control.HasLabel = !String.IsNullOrEmpty((string)e.NewValue);
			InvalidateExternalContent(obj);
		}

		#endregion

		#region Command

		/// <summary>
		/// Unhooks a ribbon control from its old command and hooks it to its new one, coerces its command parameter, then updates
		/// its command state and the values that the command's user interface provider supplies.
		/// </summary>
		/// <param name="control">The ribbon control.</param>
		/// <param name="oldCommand">The command the control was hooked to, if any.</param>
		/// <param name="newCommand">The command to hook the control to.</param>
		/// <remarks>
		/// Called with the same command twice when the visibility of the control changes: a control is hooked to its command only
		/// while it is shown, unless it can update its command state when hidden.
		/// </remarks>
		internal static void CoerceRibbonControlCommandValues(IRibbonControl control, ICommand oldCommand, ICommand newCommand) {
			// Unhook the old command
			if (oldCommand != null) {
				if (control.CommandCanExecuteHandler != null) {
					oldCommand.CanExecuteChanged -= control.CommandCanExecuteHandler;
					control.CommandCanExecuteHandler = null;
				}
				IRibbonCommandUIProvider oldProvider = RibbonCommandUIManager.GetCommandUIProviderInternal(oldCommand);
				if (oldProvider != null)
					oldProvider.PropertyChanged -= new PropertyChangedEventHandler(control.OnProvidingSourcePropertyChanged);
			}

			// The parameter a control substitutes for a missing one depends on its command
			control.CoerceValue(CommandParameterProperty);

			bool canUpdate = CanUpdateCommand(control);

			// Hook the new command; the control keeps the handler, since a command may hold it only weakly
			if ((newCommand != null) && (canUpdate)) {
				control.CommandCanExecuteHandler = new EventHandler(control.OnCommandCanExecuteChanged);
				newCommand.CanExecuteChanged += control.CommandCanExecuteHandler;
				IRibbonCommandUIProvider newProvider = RibbonCommandUIManager.GetCommandUIProviderInternal(newCommand);
				if (newProvider != null)
					newProvider.PropertyChanged += new PropertyChangedEventHandler(control.OnProvidingSourcePropertyChanged);
			}

			if (canUpdate)
				control.UpdateCanExecute();
			UpdateFromCommand(control);
		}

		/// <summary>
		/// Coerces again the values of a ribbon control that the user interface provider of its command supplies.
		/// </summary>
		/// <param name="control">The ribbon control.</param>
		internal static void UpdateFromCommand(IRibbonControl control) {
			control.CoerceValue(LabelProperty);
			control.CoerceValue(ImageSourceLargeProperty);
			control.CoerceValue(ImageSourceSmallProperty);
			control.CoerceValue(KeyTipService.KeyTipAccessTextProperty);
			control.CoerceValue(ScreenTipService.ScreenTipDescriptionProperty);
			control.CoerceValue(ScreenTipService.ScreenTipFooterProperty);
			control.CoerceValue(ScreenTipService.ScreenTipHeaderProperty);
			control.CoerceValue(ScreenTipService.ScreenTipHelpUriProperty);
			control.CoerceValue(ScreenTipService.ScreenTipImageSourceProperty);
		}

		#endregion

		#region Class handlers

		/// <summary>
		/// Makes the ribbon control that handles this event the target of an access key pressed within it.
		/// </summary>
		/// <param name="sender">The control.</param>
		/// <param name="e">The event data.</param>
		internal static void HandleAccessKeyPressed(object sender, AccessKeyPressedEventArgs e) {
			if ((!e.Handled) && (e.Scope == null) && (e.Target == null))
				e.Target = sender as UIElement;
		}

		/// <summary>
		/// Removes the context menu that was given to a ribbon control when its context menu was opening.
		/// </summary>
		/// <param name="sender">The control.</param>
		/// <param name="e">The event data.</param>
		internal static void RibbonControl_ContextMenuClosingEvent(object sender, ContextMenuEventArgs e) {
			FrameworkElement element = sender as FrameworkElement;
			IRibbonControl control = sender as IRibbonControl;
			if ((element == null) || (control == null) || (!control.Flags.Contains(ControlFlags.DynamicContextMenuContainerSet)))
				return;

			element.ClearValue(FrameworkElement.ContextMenuProperty);
			control.Flags.Remove(ControlFlags.DynamicContextMenuContainerSet);
		}

		/// <summary>
		/// Gives a ribbon control without a context menu of its own a context menu with the items its ribbon offers for it.
		/// </summary>
		/// <param name="sender">The control.</param>
		/// <param name="e">The event data.</param>
		internal static void RibbonControl_ContextMenuOpeningEvent(object sender, ContextMenuEventArgs e) {
			FrameworkElement element = sender as FrameworkElement;
			IRibbonControl control = sender as IRibbonControl;
			if ((element == null) || (control == null))
				return;

			// Keep a context menu of the control's own
			if ((element.ContextMenu != null) && (!control.Flags.Contains(ControlFlags.DynamicContextMenuContainerSet)))
				return;

			Ribbon ribbon = Ribbon.GetAncestorRibbon(element);
			object[] items = (ribbon != null ? ribbon.GetMenuItemsFromUIElement(element) : null);
			if (items == null) {
				RibbonControl_ContextMenuClosingEvent(sender, e);
				return;
			}

			ContextMenu contextMenu = new ContextMenu();
			foreach (object item in items)
				contextMenu.Items.Add(item);
			element.ContextMenu = contextMenu;
			control.Flags.Add(ControlFlags.DynamicContextMenuContainerSet);
		}

		#endregion

		#region Drawing

		/// <summary>
		/// Creates the label text drawn as external content of an element, or <c>null</c> if it has no label.
		/// </summary>
		private static FormattedText CreateExternalContentText(UIElement element) {
			string label = GetLabel(element);
			if (String.IsNullOrEmpty(label))
				return null;

			Typeface typeface = new Typeface(TextElement.GetFontFamily(element), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
			return FormattedTextHelper.Create(element, label, CultureInfo.CurrentCulture, (FlowDirection)element.GetValue(FrameworkElement.FlowDirectionProperty), typeface, RibbonMeasurements.UIFontSize, TextElement.GetForeground(element));
		}

		/// <summary>
		/// Draws the external content of an element, its small image and its label, at the left of the specified bounds.
		/// </summary>
		/// <param name="drawingContext">The drawing context of the panel that holds the element.</param>
		/// <param name="element">The element.</param>
		/// <param name="bounds">The bounds in which to draw, centered vertically.</param>
		internal static void DrawExternalContent(DrawingContext drawingContext, UIElement element, Rect bounds) {
			if (!HasExternalContent(element))
				return;

			bool isEnabled = element.IsEnabled;
			if (!isEnabled)
				drawingContext.PushOpacity(0.5);

			double left = bounds.Left;
			ImageSource image = (ImageSource)element.GetValue(ImageSourceSmallProperty);
			if (image != null) {
				drawingContext.DrawImage(image, new Rect(left, bounds.Top + (bounds.Height - ExternalContentImageSize) / 2, ExternalContentImageSize, ExternalContentImageSize));
				left += ExternalContentImageSize + ExternalContentSpacing;
			}

			FormattedText text = CreateExternalContentText(element);
			if (text != null)
				DrawFormattedText(drawingContext, (FlowDirection)element.GetValue(FrameworkElement.FlowDirectionProperty), text, new Point(left, bounds.Top + (bounds.Height - text.Height) / 2));

			if (!isEnabled)
				drawingContext.Pop();
		}

		/// <summary>
		/// Draws text at the specified origin so that it reads correctly in the specified flow direction.
		/// </summary>
		/// <param name="drawingContext">The drawing context.</param>
		/// <param name="flowDirection">The flow direction of the element that draws.</param>
		/// <param name="text">The text, created with <paramref name="flowDirection"/>.</param>
		/// <param name="origin">The top left corner of the text, in the coordinates of the element that draws.</param>
		internal static void DrawFormattedText(DrawingContext drawingContext, FlowDirection flowDirection, FormattedText text, Point origin) {
			if (flowDirection != FlowDirection.RightToLeft) {
				drawingContext.DrawText(text, origin);
				return;
			}

			// A right-to-left element draws in mirrored coordinates, and right-to-left text is drawn leftwards from its origin:
			// mirror the text's own area back and start the text at its right edge
			drawingContext.PushTransform(new ScaleTransform(-1, 1, origin.X + text.Width / 2, 0));
			drawingContext.DrawText(text, new Point(origin.X + text.Width, origin.Y));
			drawingContext.Pop();
		}

		/// <summary>
		/// Gets the size of the external content of an element, or an empty size if it has none.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>The size of the external content of <paramref name="element"/>.</returns>
		internal static Size GetExternalContentSize(UIElement element) {
			if (!HasExternalContent(element))
				return new Size();

			double width = 0;
			double height = 0;
			if (element.GetValue(ImageSourceSmallProperty) != null) {
				width = ExternalContentImageSize + ExternalContentSpacing;
				height = ExternalContentImageSize;
			}

			FormattedText text = CreateExternalContentText(element);
			if (text != null) {
				width += text.Width + ExternalContentSpacing;
				height = Math.Max(height, text.Height);
			}
			return new Size(Math.Ceiling(width), Math.Ceiling(height));
		}

		/// <summary>
		/// Gets whether an element that is shown has external content to draw: a small image or a label.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns><c>true</c> if <paramref name="element"/> has external content; otherwise, <c>false</c>.</returns>
		internal static bool HasExternalContent(UIElement element) {
			return (GetIsExternalContentSupported(element))
				&& (element.Visibility == Visibility.Visible)
				&& ((element.GetValue(ImageSourceSmallProperty) != null) || (!String.IsNullOrEmpty(GetLabel(element))));
		}

		#endregion

		#region Nested types

		/// <summary>
		/// Specifies the states that the service keeps for a ribbon control.
		/// </summary>
		[Flags]
		internal enum ControlFlags {
			/// <summary>The control's context menu is one that the service created when it was opening.</summary>
			DynamicContextMenuContainerSet = 0x1,
		}

		/// <summary>
		/// Holds the <see cref="ControlFlags"/> of one ribbon control.
		/// </summary>
		internal sealed class RibbonControlFlagManager {
			private ControlFlags flags;

			/// <summary>
			/// Sets the specified flag.
			/// </summary>
			/// <param name="flag">The flag.</param>
			public void Add(ControlFlags flag) {
				this.flags |= flag;
			}

			/// <summary>
			/// Gets whether the specified flag is set.
			/// </summary>
			/// <param name="flag">The flag.</param>
			/// <returns><c>true</c> if <paramref name="flag"/> is set; otherwise, <c>false</c>.</returns>
			public bool Contains(ControlFlags flag) {
				return ((this.flags & flag) == flag);
			}

			/// <summary>
			/// Clears the specified flag.
			/// </summary>
			/// <param name="flag">The flag.</param>
			public void Remove(ControlFlags flag) {
				this.flags &= ~flag;
			}
		}

		#endregion
	}
}
