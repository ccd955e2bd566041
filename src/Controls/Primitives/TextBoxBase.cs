using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using QuaneniaSoftware.Products.Ribbon;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {
	/// <summary>
	/// Represents the base class for text box controls on the ribbon.
	/// </summary>
	public abstract class TextBoxBase : System.Windows.Controls.TextBox, IRibbonControl, IVariantControl {
		
		/// <summary>
		/// Per-instance flag storage that the shared ribbon control service reads and writes
		/// through the explicit IRibbonControl.Flags member; this class never inspects it directly.
		/// </summary>
		private RibbonControlService.RibbonControlFlagManager flags = new RibbonControlService.RibbonControlFlagManager();
		/// <summary>
		/// Holds the handler the ribbon control service attaches to the command's CanExecuteChanged
		/// event, kept here so the same delegate instance can later be detached.
		/// </summary>
		private EventHandler commandCanExecuteHandler;

		/// <summary>Identifies the <see cref="Click"/> routed event.</summary>
		public static readonly RoutedEvent ClickEvent;

		/// <summary>Identifies the <see cref="PreviewClick"/> routed event.</summary>
		public static readonly RoutedEvent PreviewClickEvent;

		/// <summary>Identifies the <see cref="ScreenTipClosing"/> routed event.</summary>
		public static readonly RoutedEvent ScreenTipClosingEvent;

		/// <summary>Identifies the <see cref="ScreenTipOpening"/> routed event.</summary>
		public static readonly RoutedEvent ScreenTipOpeningEvent;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.Command"/> dependency property.</summary>
		public static readonly DependencyProperty CommandProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.CommandParameter"/> dependency property.</summary>
		public static readonly DependencyProperty CommandParameterProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.CommandTarget"/> dependency property.</summary>
		public static readonly DependencyProperty CommandTargetProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.Context"/> dependency property.</summary>
		public static readonly DependencyProperty ContextProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.HasImage"/> dependency property.</summary>
		public static readonly DependencyProperty HasImageProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.HasLabel"/> dependency property.</summary>
		public static readonly DependencyProperty HasLabelProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.HintText"/> dependency property.</summary>
		public static readonly DependencyProperty HintTextProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.Id"/> dependency property.</summary>
		public static readonly DependencyProperty IdProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.ImageSourceLarge"/> dependency property.</summary>
		public static readonly DependencyProperty ImageSourceLargeProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.ImageSourceSmall"/> dependency property.</summary>
		public static readonly DependencyProperty ImageSourceSmallProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.IsHighlighted"/> dependency property.</summary>
		public static readonly DependencyProperty IsHighlightedProperty;
		
		/// <summary>Identifies the <see cref="KeyTipService.KeyTipAccessTextProperty"/> dependency property.</summary>
		public static readonly DependencyProperty KeyTipAccessTextProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.Label"/> dependency property.</summary>
		public static readonly DependencyProperty LabelProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.ScreenTipDescription"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipDescriptionProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.ScreenTipFooter"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipFooterProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.ScreenTipHeader"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipHeaderProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.ScreenTipHelpUri"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipHelpUriProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.ScreenTipImageSource"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipImageSourceProperty;

		/// <summary>Identifies the <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.VariantSize"/> dependency property.</summary>
		public static readonly DependencyProperty VariantSizeProperty;

		/// <summary>Occurs after a click event occurs on the control.</summary>
		[Description("Occurs after a click event occurs on the control.")]
		public event EventHandler<ExecuteRoutedEventArgs> Click {
			add { AddHandler(ClickEvent, value); }
			remove { RemoveHandler(ClickEvent, value); }
		}

		/// <summary>Occurs when a click event is about to occur on the control, thereby causing any containing menus to close.</summary>
		[Description("Occurs when a click event is about to occur on the control, thereby causing any containing menus to close.")]
		public event EventHandler<ExecuteRoutedEventArgs> PreviewClick {
			add { AddHandler(PreviewClickEvent, value); }
			remove { RemoveHandler(PreviewClickEvent, value); }
		}

		/// <summary>Occurs before any screen tip on the control is closed.</summary>
		[Description("Occurs before any screen tip on the control is closed.")]
		public event RoutedEventHandler ScreenTipClosing {
			add { AddHandler(ScreenTipClosingEvent, value); }
			remove { RemoveHandler(ScreenTipClosingEvent, value); }
		}

		/// <summary>Occurs before any screen tip on the control is opened.</summary>
		[Description("Occurs before any screen tip on the control is opened.")]
		public event RoutedEventHandler ScreenTipOpening {
			add { AddHandler(ScreenTipOpeningEvent, value); }
			remove { RemoveHandler(ScreenTipOpeningEvent, value); }
		}

		/// <summary>
		/// Initializes class-level information for the <see cref="TextBoxBase"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TextBoxBase() {

			// Create routed events
			ClickEvent = RibbonControlService.ClickEvent.AddOwner(typeof(TextBoxBase));
			// Every routed event and dependency property below is shared with RibbonControlService
			// or ScreenTipService through AddOwner, so handlers and styles written against those
			// services also apply to this text box.
			PreviewClickEvent = RibbonControlService.PreviewClickEvent.AddOwner(typeof(TextBoxBase));
			ScreenTipClosingEvent = ScreenTipService.ScreenTipClosingEvent.AddOwner(typeof(TextBoxBase));
			ScreenTipOpeningEvent = ScreenTipService.ScreenTipOpeningEvent.AddOwner(typeof(TextBoxBase));

			// Create properties
			CommandProperty = RibbonControlService.CommandProperty.AddOwner(typeof(TextBoxBase));
			CommandParameterProperty = RibbonControlService.CommandParameterProperty.AddOwner(typeof(TextBoxBase));
			CommandTargetProperty = RibbonControlService.CommandTargetProperty.AddOwner(typeof(TextBoxBase));
			// Context and VariantSize are the only shared properties given new metadata here, to
			// attach the change callbacks that forward to the protected virtual hooks; the other
			// properties keep the metadata of their owning service.
			ContextProperty = RibbonControlService.ContextProperty.AddOwner(typeof(TextBoxBase), new FrameworkPropertyMetadata(ControlContext.None, OnContextPropertyChanged));
			HasImageProperty = RibbonControlService.HasImageProperty.AddOwner(typeof(TextBoxBase));
			HasLabelProperty = RibbonControlService.HasLabelProperty.AddOwner(typeof(TextBoxBase));
			HintTextProperty = RibbonControlService.HintTextProperty.AddOwner(typeof(TextBoxBase));
			IdProperty = RibbonControlService.IdProperty.AddOwner(typeof(TextBoxBase));
			ImageSourceLargeProperty = RibbonControlService.ImageSourceLargeProperty.AddOwner(typeof(TextBoxBase));
			ImageSourceSmallProperty = RibbonControlService.ImageSourceSmallProperty.AddOwner(typeof(TextBoxBase));
			IsHighlightedProperty = RibbonControlService.IsHighlightedProperty.AddOwner(typeof(TextBoxBase));
			KeyTipAccessTextProperty = KeyTipService.KeyTipAccessTextProperty.AddOwner(typeof(TextBoxBase));
			LabelProperty = RibbonControlService.LabelProperty.AddOwner(typeof(TextBoxBase));
			ScreenTipDescriptionProperty = ScreenTipService.ScreenTipDescriptionProperty.AddOwner(typeof(TextBoxBase));
			ScreenTipFooterProperty = ScreenTipService.ScreenTipFooterProperty.AddOwner(typeof(TextBoxBase));
			ScreenTipHeaderProperty = ScreenTipService.ScreenTipHeaderProperty.AddOwner(typeof(TextBoxBase));
			ScreenTipHelpUriProperty = ScreenTipService.ScreenTipHelpUriProperty.AddOwner(typeof(TextBoxBase));
			ScreenTipImageSourceProperty = ScreenTipService.ScreenTipImageSourceProperty.AddOwner(typeof(TextBoxBase));
			// The default variant size for this text box is Medium.
			VariantSizeProperty = RibbonControlService.VariantSizeProperty.AddOwner(typeof(TextBoxBase), new FrameworkPropertyMetadata(VariantSize.Medium, OnVariantSizePropertyChanged));

			// Override metadata for ancestor properties
			Menu.CanUnhighlightWhenFocusedProperty.OverrideMetadata(typeof(TextBoxBase), new FrameworkPropertyMetadata(false));
			// A text box stays highlighted while it has focus, because typing must not lose the
			// highlight; ribbon external content is also allowed.
			RibbonControlService.IsExternalContentSupportedProperty.OverrideMetadata(typeof(TextBoxBase), new FrameworkPropertyMetadata(true));
			// The context menu is allowed to show even while the control is disabled.
			ContextMenuService.ShowOnDisabledProperty.OverrideMetadata(typeof(TextBoxBase), new FrameworkPropertyMetadata(true));

			// Register event handlers
			EventManager.RegisterClassHandler(typeof(TextBoxBase), FrameworkElement.ContextMenuClosingEvent, new ContextMenuEventHandler(RibbonControlService.RibbonControl_ContextMenuClosingEvent));
			EventManager.RegisterClassHandler(typeof(TextBoxBase), FrameworkElement.ContextMenuOpeningEvent, new ContextMenuEventHandler(RibbonControlService.RibbonControl_ContextMenuOpeningEvent));
			// The class handlers route screen tip events into the protected virtual
			// OnScreenTipClosing and OnScreenTipOpening methods, so subclasses override those
			// methods instead of subscribing to the events.
			EventManager.RegisterClassHandler(typeof(TextBoxBase), ScreenTipClosingEvent, new RoutedEventHandler(OnScreenTipClosingEvent));
			EventManager.RegisterClassHandler(typeof(TextBoxBase), ScreenTipOpeningEvent, new RoutedEventHandler(OnScreenTipOpeningEvent));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TextBoxBase"/> class.
		/// </summary>
		protected TextBoxBase() : base() {
		}

		/// <summary>
		/// Gets a value indicating whether the control can update its <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.CanExecute"/> state when it is in a hidden state.
		/// </summary>
		/// <value><c>true</c> if the control can update its  when in a hidden state; otherwise, <c>false</c>.</value>
		protected virtual bool CanUpdateCanExecuteWhenHidden {
			// Returning false means command state is not refreshed while the control is hidden;
			// OnPropertyChanged then re-runs the command hookup when visibility changes.
			get { return false; }
		}
		
		bool IRibbonControl.CanUpdateCanExecuteWhenHidden {
			get { return this.CanUpdateCanExecuteWhenHidden; }
		}

		/// <summary>
		/// Builds the command parameter value when needed.
		/// </summary>
		/// <param name="obj">The dependency object.</param>
		/// <param name="value">The value.</param>
		/// <returns>The command parameter value.</returns>
		protected virtual object CoerceCommandParameter(DependencyObject obj, object value) {
			// The default leaves the value unchanged; subclasses may override this to build a
			// parameter, for example from the current text.
			return value;
		}

		object IRibbonControl.CoerceCommandParameter(DependencyObject obj, object value) {
			return this.CoerceCommandParameter(obj, value);
		}

		/// <summary>
		/// Gets or sets the command handler.
		/// </summary>
		/// <value>The command handler.</value>
		EventHandler IRibbonControl.CommandCanExecuteHandler {
			get { return this.commandCanExecuteHandler; }
			set { this.commandCanExecuteHandler = value; }
		}

		/// <summary>
		/// Gets access to the control flags.
		/// </summary>
		/// <value>The control flags.</value>
		RibbonControlService.RibbonControlFlagManager IRibbonControl.Flags {
			get { return this.flags; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control has an image.
		/// </summary>
		/// <value>
		/// <c>true</c> if the control has an image; otherwise, <c>false</c>.
		/// </value>
		bool IRibbonControl.HasImage {
			get { return this.HasImage; }
			set { this.HasImage = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control has a label.
		/// </summary>
		/// <value>
		/// <c>true</c> if the control has a label; otherwise, <c>false</c>.
		/// </value>
		bool IRibbonControl.HasLabel {
			get { return this.HasLabel; }
			set { this.HasLabel = value; }
		}

		/// <summary>
		/// Called when the control's key tip accessed.
		/// </summary>
		/// <param name="keyTipAccessText">The text used to access the control.</param>
		/// <returns><c>true</c> if the event was actually handled; otherwise, <c>false</c>.</returns>
		protected virtual bool OnKeyTipAccessed(string keyTipAccessText) {
			// Accessing the key tip only moves focus into the text box and returns false, which
			// reports the access as not handled.
			this.Focus();
			return false;
		}

		bool IRibbonControl.OnKeyTipAccessed(string keyTipAccessText) {
			return this.OnKeyTipAccessed(keyTipAccessText);
		}

		/// <summary>
		/// Called when the command can execute changes.
		/// </summary>
		/// <param name="sender">The object that sent the notification.</param>
		/// <param name="e">Event arguments.</param>
		void IRibbonControl.OnCommandCanExecuteChanged(object sender, EventArgs e) {
			this.UpdateCanExecute();
		}

		/// <summary>
		/// Called when the control's command changes.
		/// </summary>
		/// <param name="oldCommand">The old command.</param>
		/// <param name="newCommand">The new command.</param>
		void IRibbonControl.OnCommandChanged(ICommand oldCommand, ICommand newCommand) {
			this.OnCommandChanged(oldCommand, newCommand);
		}

		/// <summary>
		/// Called when a property of the command's user interface provider changes.
		/// </summary>
		/// <param name="sender">The object that sent the notification.</param>
		/// <param name="e">Event arguments.</param>
		void IRibbonControl.OnProvidingSourcePropertyChanged(object sender, PropertyChangedEventArgs e) {
			RibbonControlService.UpdateFromCommand(this);
		}

		/// <summary>
		/// Updates the control's state based on whether its command can execute.
		/// </summary>
		void IRibbonControl.UpdateCanExecute() {
			this.UpdateCanExecute();
		}

		/// <summary>
		/// Called when the <see cref="ControlContext"/> has changed.
		/// </summary>
		/// <param name="oldContext">The old context.</param>
		/// <param name="newContext">The new context.</param>
		protected virtual void OnContextChanged(ControlContext oldContext, ControlContext newContext) {}

		/// <summary>
		/// Casts the property change values to ControlContext and forwards them to the virtual
		/// OnContextChanged hook.
		/// </summary>
		private static void OnContextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			TextBoxBase control = (TextBoxBase)d;
			ControlContext oldValue = (ControlContext)e.OldValue;
			ControlContext newValue = (ControlContext)e.NewValue;
			control.OnContextChanged(oldValue, newValue);
		}

		/// <summary>
		/// Raises the <see cref="ScreenTipClosing"/> event.
		/// </summary>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "OnScreen")]
		protected virtual void OnScreenTipClosing(RoutedEventArgs e) {}

		private static void OnScreenTipClosingEvent(object sender, RoutedEventArgs e) {
			((TextBoxBase)sender).OnScreenTipClosing(e);
		}

		/// <summary>
		/// Raises the <see cref="ScreenTipOpening"/> event.
		/// </summary>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "OnScreen")]
		protected virtual void OnScreenTipOpening(RoutedEventArgs e) {}

		private static void OnScreenTipOpeningEvent(object sender, RoutedEventArgs e) {
			((TextBoxBase)sender).OnScreenTipOpening(e);
		}

		/// <summary>
		/// Same pattern as the context callback: unboxes the old and new sizes and forwards them to
		/// the virtual OnVariantSizeChanged hook.
		/// </summary>
		private static void OnVariantSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			TextBoxBase control = (TextBoxBase)d;
			VariantSize oldValue = (VariantSize)e.OldValue;
			VariantSize newValue = (VariantSize)e.NewValue;
			control.OnVariantSizeChanged(oldValue, newValue);
		}


		/// <summary>
		/// Gets or sets the command associated with the control.
		/// </summary>
		/// <value>The command to execute when the control is activated. The default value is <c>null</c>.</value>
		public ICommand Command {
			get { return (ICommand)this.GetValue(CommandProperty); }
			set { this.SetValue(CommandProperty, value); }
		}

		/// <summary>
		/// Gets or sets the command parameter value associated with the command.
		/// </summary>
		/// <value>The command parameter value. The default value is <c>null</c>.</value>
		public object CommandParameter {
			get { return this.GetValue(CommandParameterProperty); }
			set { this.SetValue(CommandParameterProperty, value); }
		}

		/// <summary>
		/// Gets or sets the target control on which to raise the command.
		/// </summary>
		/// <value>The command target control. The default value is <c>null</c>.</value>
		public IInputElement CommandTarget {
			get { return (IInputElement)this.GetValue(CommandTargetProperty); }
			set { this.SetValue(CommandTargetProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="ControlContext"/> constant that indicates in which context the control is active.
		/// </summary>
		/// <value>The control context.</value>
		public ControlContext Context {
			get { return (ControlContext)this.GetValue(ContextProperty); }
			set { this.SetValue(ContextProperty, value); }
		}

		/// <summary>
		/// Gets a value indicating whether the control has an image.
		/// </summary>
		/// <value>
		/// <c>true</c> if the control has an image; otherwise, <c>false</c>.
		/// </value>
		public bool HasImage {
			get { return (bool)this.GetValue(HasImageProperty); }
			private set { this.SetValue(HasImageProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the control has a label.
		/// </summary>
		/// <value>
		/// <c>true</c> if the control has a label; otherwise, <c>false</c>.
		/// </value>
		public bool HasLabel {
			get { return (bool)this.GetValue(HasLabelProperty); }
			private set { this.SetValue(HasLabelProperty, value); }
		}

		/// <summary>
		/// Gets or sets the text that appears within the text box if no value exists.
		/// </summary>
		/// <value>The default value is <c>null</c>.</value>
		[Localizability(LocalizationCategory.Label)]
		public string HintText {
			get { return (string)this.GetValue(HintTextProperty); }
			set { this.SetValue(HintTextProperty, value); }
		}

		/// <summary>
		/// Gets or sets the string identifier of the control.
		/// </summary>
		/// <value>The control's identifier. The default value is <c>null</c>.</value>
		[Localizability(LocalizationCategory.NeverLocalize)]
		public string Id {
			get { return (string)this.GetValue(IdProperty); }
			set { this.SetValue(IdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="ImageSource"/> to use by the control when in a large size and icons are enabled.
		/// </summary>
		/// <value>The <see cref="ImageSource"/> to use. The default value is <c>null</c>.</value>
		public ImageSource ImageSourceLarge {
			get { return (ImageSource)this.GetValue(ImageSourceLargeProperty); }
			set { this.SetValue(ImageSourceLargeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="ImageSource"/> to use by the control when in a small size and icons are enabled.
		/// </summary>
		/// <value>The <see cref="ImageSource"/> to use. The default value is <c>null</c>.</value>
		public ImageSource ImageSourceSmall {
			get { return (ImageSource)this.GetValue(ImageSourceSmallProperty); }
			set { this.SetValue(ImageSourceSmallProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the contained item is highlighted.
		/// </summary>
		/// <value><c>true</c> if the item is highlighted; otherwise, <c>false</c>. The default value is <c>false</c>.</value>
		public bool IsHighlighted {
			get { return (bool)this.GetValue(IsHighlightedProperty); }
			set { this.SetValue(IsHighlightedProperty, value); }
		}

		/// <summary>
		/// Gets or sets the text that describes how to select the control with the keyboard when key tips are enabled.
		/// </summary>
		/// <value>The text. The default value is <c>null</c>.</value>
		[Localizability(LocalizationCategory.Text)]
		public string KeyTipAccessText {
			get { return (string)this.GetValue(KeyTipAccessTextProperty); }
			set { this.SetValue(KeyTipAccessTextProperty, value); }
		}

		/// <summary>
		/// Gets or sets the text string to use as the label of the control.
		/// </summary>
		/// <value>The label. The default value is <c>null</c>.</value>
		[Localizability(LocalizationCategory.Label)]
		public string Label {
			get { return (string)this.GetValue(LabelProperty); }
			set { this.SetValue(LabelProperty, value); }
		}

		/// <summary>
		/// Raises the <see cref="ClickEvent"/> event when the control is activated.
		/// </summary>
		/// <param name="e">The <see cref="ExecuteRoutedEventArgs"/> instance containing the event data.</param>
		protected virtual void OnClick(ExecuteRoutedEventArgs e) {
			// The passed arguments are given the Click event and this source before raising.
			e.RoutedEvent = ClickEvent;
			e.Source = this;
			base.RaiseEvent(e);
			
			// The command runs only after the Click event has been raised, so Click handlers see
			// the event before the command executes.
			RibbonCommand.ExecuteCommandSource(this);
		}

		/// <summary>
		/// Called when the control's command changes.
		/// </summary>
		/// <param name="oldCommand">The old command.</param>
		/// <param name="newCommand">The new command.</param>
		protected virtual void OnCommandChanged(ICommand oldCommand, ICommand newCommand) {}

		/// <summary>
		/// Creates the automation peer for the control.
		/// </summary>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new RibbonTextBoxBaseAutomationPeer(this);
		}

		/// <summary>
		/// Raises the <see cref="PreviewClick"/> event.
		/// </summary>
		/// <param name="e">The <see cref="ExecuteRoutedEventArgs"/> instance containing the event data.</param>
		protected virtual void OnPreviewClick(ExecuteRoutedEventArgs e) {
			e.RoutedEvent = PreviewClickEvent;
			e.Source = this;
			base.RaiseEvent(e);
		}

		/// <summary>
		/// Called when a property changes on the control.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
			// When visibility changes, the current command is passed as both the old and new value
			// so the service re-evaluates its hookup; this pairs with
			// CanUpdateCanExecuteWhenHidden.
			if (e.Property == UIElement.IsVisibleProperty) RibbonControlService.CoerceRibbonControlCommandValues(this, Command, Command);
			base.OnPropertyChanged(e);
		}

		/// <summary>
		/// Called when the value of the <see cref="VariantSize"/> property has changed.
		/// </summary>
		/// <param name="oldVariantSize">The old size.</param>
		/// <param name="newVariantSize">The new size.</param>
		protected virtual void OnVariantSizeChanged(VariantSize oldVariantSize, VariantSize newVariantSize) {}

		/// <summary>
		/// Raises the <see cref="PreviewClickEvent"/> immediately and the <see cref="ClickEvent"/> asynchronously.
		/// </summary>
		/// <param name="e">The <see cref="ExecuteRoutedEventArgs"/> instance containing the event data.</param>
		[SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
		public void RaiseClickEvent(ExecuteRoutedEventArgs e) {
			// PreviewClick is raised synchronously so containing menus can close at once; Click
			// and the command are queued at Render priority and run after the current input has
			// been processed.
			this.OnPreviewClick(e);
			// The trailing true is the argument passed to the callback, which ignores it; the
			// callback returns null because DispatcherOperationCallback must return an object.
			this.Dispatcher.BeginInvoke(DispatcherPriority.Render, new DispatcherOperationCallback(delegate {
				this.OnClick(new ExecuteRoutedEventArgs(e.Reason));
				return null;
			}), true);
		}

		/// <summary>
		/// Gets or sets a custom description to use rather than a root tool tip's default.
		/// </summary>
		/// <value>The new description value. The default value is <c>null</c>.</value>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipDescription {
			get { return this.GetValue(ScreenTipDescriptionProperty); }
			set { this.SetValue(ScreenTipDescriptionProperty, value); }
		}

		/// <summary>
		/// Gets or sets a custom footer to use rather than a root tool tip's default.
		/// </summary>
		/// <value>The new footer value. The default value is <c>null</c>.</value>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipFooter {
			get { return this.GetValue(ScreenTipFooterProperty); }
			set { this.SetValue(ScreenTipFooterProperty, value); }
		}

		/// <summary>
		/// Gets or sets a custom header to use rather than a root tool tip's default.
		/// </summary>
		/// <value>The new header value. The default value is <c>null</c>.</value>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipHeader {
			get { return this.GetValue(ScreenTipHeaderProperty); }
			set { this.SetValue(ScreenTipHeaderProperty, value); }
		}

		/// <summary>
		/// Gets or sets the URI that defines the help topic a user can jump to by pressing the F1 key within the screen tip.
		/// </summary>
		/// <value>The help URI. The default value is <c>null</c>.</value>
		public Uri ScreenTipHelpUri {
			get { return (Uri)this.GetValue(ScreenTipHelpUriProperty); }
			set { this.SetValue(ScreenTipHelpUriProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="ImageSource"/> to display in the control's screen tip.
		/// </summary>
		/// <value>The <see cref="ImageSource"/> to use. The default value is <c>null</c>.</value>
		public ImageSource ScreenTipImageSource {
			get { return (ImageSource)this.GetValue(ScreenTipImageSourceProperty); }
			set { this.SetValue(ScreenTipImageSourceProperty, value); }
		}
		
		/// <summary>
		/// Sets the <see cref="Text"/> property.
		/// </summary>
		/// <param name="text">The text.</param>
		protected internal virtual void SetText(string text) {
			// Subclasses can override this to run extra logic whenever the ribbon sets the text.
			this.Text = text;
		}
		
		/// <summary>
		/// Updates the control's state based on whether its <see cref="P:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.TextBoxBase.Command"/> can execute.
		/// </summary>
		protected virtual void UpdateCanExecute() {}
		
		/// <summary>
		/// Gets or sets the variant control size.
		/// </summary>
		/// <value>The size. The default value is <see cref="VariantSize.Medium"/>.</value>
		public VariantSize VariantSize {
			get { return (VariantSize)this.GetValue(VariantSizeProperty); }
			set { this.SetValue(VariantSizeProperty, value); }
		}

		/// <summary>
		/// Explicit forwarder that lets the ribbon control service reach
		/// DependencyObject.CoerceValue through the interface.
		/// </summary>
		void IRibbonControl.CoerceValue(DependencyProperty dp) {
			this.CoerceValue(dp);
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="TextBoxBase"/> is actually visible.
		/// </summary>
		/// <value>
		/// <c>true</c> if the current instance is visible; otherwise, <c>false</c>.
		/// </value>
		bool IRibbonControl.IsVisible {
			get { return this.IsVisible; }
		}
	}
}
