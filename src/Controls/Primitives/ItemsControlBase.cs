using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using System.Collections.Specialized;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {

	/// <summary>
	/// Serves as an abstract base class for items controls contained with a <see cref="Ribbon"/> control.
	/// </summary>
	public abstract class ItemsControlBase : ItemsControl, IRibbonControl, ILogicalParent, IVariantControl {

		/// <summary>
		/// Per-instance flag storage handed to RibbonControlService through IRibbonControl.Flags;
		/// the service owns its meaning.
		/// </summary>
		private RibbonControlService.RibbonControlFlagManager flags = new RibbonControlService.RibbonControlFlagManager();

		/// <summary>Identifies the <see cref="Click"/> routed event.</summary>
		public static readonly RoutedEvent ClickEvent = RibbonControlService.ClickEvent.AddOwner(typeof(ItemsControlBase));

		/// <summary>Occurs after a click event occurs on the control.</summary>
		[Description("Occurs after a click event occurs on the control.")]
		public event EventHandler<ExecuteRoutedEventArgs> Click {
			add { AddHandler(ClickEvent, value); }
			remove { RemoveHandler(ClickEvent, value); }
		}

		/// <summary>Identifies the <see cref="PreviewClick"/> routed event.</summary>
		public static readonly RoutedEvent PreviewClickEvent = RibbonControlService.PreviewClickEvent.AddOwner(typeof(ItemsControlBase));

		/// <summary>Occurs when a click event is about to occur on the control, thereby causing any containing menus to close.</summary>
		[Description("Occurs when a click event is about to occur on the control, thereby causing any containing menus to close.")]
		public event EventHandler<ExecuteRoutedEventArgs> PreviewClick {
			add { AddHandler(PreviewClickEvent, value); }
			remove { RemoveHandler(PreviewClickEvent, value); }
		}

		/// <summary>Identifies the <see cref="ScreenTipClosing"/> routed event.</summary>
		public static readonly RoutedEvent ScreenTipClosingEvent = ScreenTipService.ScreenTipClosingEvent.AddOwner(typeof(ItemsControlBase));

		/// <summary>Occurs before any screen tip on the control is closed.</summary>
		[Description("Occurs before any screen tip on the control is closed.")]
		public event RoutedEventHandler ScreenTipClosing {
			add { AddHandler(ScreenTipClosingEvent, value); }
			remove { RemoveHandler(ScreenTipClosingEvent, value); }
		}
			
		/// <summary>Identifies the <see cref="ScreenTipOpening"/> routed event.</summary>
		public static readonly RoutedEvent ScreenTipOpeningEvent = ScreenTipService.ScreenTipOpeningEvent.AddOwner(typeof(ItemsControlBase));
			
		/// <summary>Occurs before any screen tip on the control is opened.</summary>
		[Description("Occurs before any screen tip on the control is opened.")]
		public event RoutedEventHandler ScreenTipOpening {
			add { AddHandler(ScreenTipOpeningEvent, value); }
			remove { RemoveHandler(ScreenTipOpeningEvent, value); }
		}

		/// <summary>Identifies the <see cref="Command"/> dependency property.</summary>
		public static readonly DependencyProperty CommandProperty = RibbonControlService.CommandProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="CommandParameter"/> dependency property.</summary>
		public static readonly DependencyProperty CommandParameterProperty = RibbonControlService.CommandParameterProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="CommandTarget"/> dependency property.</summary>
		public static readonly DependencyProperty CommandTargetProperty = RibbonControlService.CommandTargetProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="Context"/> dependency property.</summary>
		public static readonly DependencyProperty ContextProperty = RibbonControlService.ContextProperty.AddOwner(typeof(ItemsControlBase), new FrameworkPropertyMetadata(ControlContext.None, new PropertyChangedCallback(OnContextPropertyChanged)));
		/// <summary>Identifies the <see cref="HasImage"/> dependency property.</summary>
		public static readonly DependencyProperty HasImageProperty = RibbonControlService.HasImageProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="HasLabel"/> dependency property.</summary>
		public static readonly DependencyProperty HasLabelProperty = RibbonControlService.HasLabelProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="Id"/> dependency property.</summary>
		public static readonly DependencyProperty IdProperty = RibbonControlService.IdProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="ImageSourceLarge"/> dependency property.</summary>
		public static readonly DependencyProperty ImageSourceLargeProperty = RibbonControlService.ImageSourceLargeProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="ImageSourceSmall"/> dependency property.</summary>
		public static readonly DependencyProperty ImageSourceSmallProperty = RibbonControlService.ImageSourceSmallProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="IsHighlighted"/> dependency property.</summary>
		public static readonly DependencyProperty IsHighlightedProperty = RibbonControlService.IsHighlightedProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="KeyTipAccessText"/> dependency property.</summary>
		public static readonly DependencyProperty KeyTipAccessTextProperty = KeyTipService.KeyTipAccessTextProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="Label"/> dependency property.</summary>
		public static readonly DependencyProperty LabelProperty = RibbonControlService.LabelProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="ScreenTipDescription"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipDescriptionProperty = ScreenTipService.ScreenTipDescriptionProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="ScreenTipFooter"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipFooterProperty = ScreenTipService.ScreenTipFooterProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="ScreenTipHeader"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipHeaderProperty = ScreenTipService.ScreenTipHeaderProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="ScreenTipHelpUri"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipHelpUriProperty = ScreenTipService.ScreenTipHelpUriProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="ScreenTipImageSource"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipImageSourceProperty = ScreenTipService.ScreenTipImageSourceProperty.AddOwner(typeof(ItemsControlBase));
		/// <summary>Identifies the <see cref="VariantSize"/> dependency property.</summary>
		public static readonly DependencyProperty VariantSizeProperty = RibbonControlService.VariantSizeProperty.AddOwner(typeof(ItemsControlBase), new FrameworkPropertyMetadata(VariantSize.Medium, new PropertyChangedCallback(OnVariantSizePropertyChanged)));

		/// <summary>
		/// Initializes the <see cref="ItemsControlBase"/> class.
		/// </summary>
		#pragma warning disable 414
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ItemsControlBase() {

			// Override metadata
			ContextMenuService.ShowOnDisabledProperty.OverrideMetadata(typeof(ItemsControlBase), new FrameworkPropertyMetadata(true));

			// Register event handlers
			EventManager.RegisterClassHandler(typeof(ItemsControlBase), ContextMenuClosingEvent, new ContextMenuEventHandler(RibbonControlService.RibbonControl_ContextMenuClosingEvent));
			// These class handlers run before instance handlers, so the service's context menu
			// logic applies to every derived control.
			EventManager.RegisterClassHandler(typeof(ItemsControlBase), ContextMenuOpeningEvent, new ContextMenuEventHandler(RibbonControlService.RibbonControl_ContextMenuOpeningEvent));
			// Screen tip open and close events are routed to virtual hooks so subclasses can react
			// without attaching instance handlers.
			EventManager.RegisterClassHandler(typeof(ItemsControlBase), ScreenTipClosingEvent, new RoutedEventHandler(OnScreenTipClosingEvent));
			EventManager.RegisterClassHandler(typeof(ItemsControlBase), ScreenTipOpeningEvent, new RoutedEventHandler(OnScreenTipOpeningEvent));

		}
		#pragma warning restore 414

		//=============================================================
		#region Member Variables
		//=============================================================

		private EventHandler commandCanExecuteHandler;

		//=============================================================
		#endregion  // Member Variables
		//=============================================================

		//=============================================================
		#region Constructors
		//=============================================================

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemsControlBase"/> class.
		/// </summary>
		protected ItemsControlBase() {}

		//=============================================================
		#endregion  // Constructors
		//=============================================================

		//=============================================================
		#region ILogicalParent
		//=============================================================

		void ILogicalParent.AddLogicalChild(object child) {
			// Exposes the protected logical-tree methods to the service, so items created
			// elsewhere become logical children of this control.
			AddLogicalChild(child);
		}
		void ILogicalParent.RemoveLogicalChild(object child) {
			RemoveLogicalChild(child);
		}

		#endregion  // ILogicalParent
		//=============================================================

		//=============================================================
		#region Command
		//=============================================================

		object IRibbonControl.CoerceCommandParameter(DependencyObject obj, object value) {
			return CoerceCommandParameter(obj, value);
		}
		/// <summary>
		/// Slot where the service keeps the CanExecuteChanged handler it attached. Keeping the
		/// delegate on the instance lets the same delegate be detached later and stops it from
		/// being collected while it is subscribed.
		/// </summary>
		System.EventHandler IRibbonControl.CommandCanExecuteHandler {
			get { return commandCanExecuteHandler; }
			set { commandCanExecuteHandler = value; }
		}

		/// <summary>
		/// Coerces the command parameter.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> whose command parameter is coerced.</param>
		/// <param name="value">The value to coerce.</param>
		/// <returns>The coerced value.</returns>
		protected virtual object CoerceCommandParameter(DependencyObject obj, object value) {
			// By default the parameter passes through unchanged; subclasses may substitute a value
			// derived from obj.
			return value;
		}

		#endregion  // Command
		//=============================================================

		//=============================================================
		#region Context

		static void OnContextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			// The casts assume the metadata was registered only for ItemsControlBase, so d is
			// always an instance of this type.
			ItemsControlBase control = (ItemsControlBase)d;
			ControlContext oldValue = (ControlContext)e.OldValue;
			ControlContext newValue = (ControlContext)e.NewValue;
			control.OnContextChanged(oldValue, newValue);
		}

		#region OnContextChanged

		/// <summary>
		/// Is called when the <see cref="Context"/> property changes.
		/// </summary>
		/// <param name="oldContext">The old value of the property.</param>
		/// <param name="newContext">The new value of the property.</param>
		protected virtual void OnContextChanged(ControlContext oldContext, ControlContext newContext) {}

		#endregion  // OnContextChanged

		#endregion  // Context

		//=============================================================
		#region HasImage and HasLabel

		/// <summary>
		/// Gets whether the control has an image.
		/// </summary>
		bool IRibbonControl.HasImage {
			// The interface setter forwards to the private setter, so only the service, through
			// IRibbonControl, can change HasImage.
			get { return this.HasImage; }
			set { HasImage = value; }
		}

		/// <summary>
		/// Gets whether the control has a label.
		/// </summary>
		bool IRibbonControl.HasLabel {
			// As with HasImage, HasLabel is settable only through the interface.
			get { return this.HasLabel; }
			set { HasLabel = value; }
		}

		#endregion  // HasImage and HasLabel

		//=============================================================
		#region Properties
		//=============================================================

		/// <summary>
		/// Gets or sets the command associated with the control.
		/// </summary>
		public ICommand Command {
			get { return (ICommand)GetValue(CommandProperty); }
			set { SetValue(CommandProperty, value); }
		}

		/// <summary>
		/// Gets or sets a user defined data value that can be used to provide additional information to the command handler.
		/// </summary>
		public object CommandParameter {
			get { return GetValue(CommandParameterProperty); }
			set { SetValue(CommandParameterProperty, value); }
		}

		/// <summary>
		/// Gets or sets the element on which to raise the specified command.
		/// </summary>
		public IInputElement CommandTarget {
			get { return (IInputElement)GetValue(CommandTargetProperty); }
			set { SetValue(CommandTargetProperty, value); }
		}

		/// <summary>
		/// Gets or sets the context of the control.
		/// </summary>
		public ControlContext Context {
			get { return (ControlContext)GetValue(ContextProperty); }
			set { SetValue(ContextProperty, value); }
		}

		/// <summary>
		/// Gets whether the control has an image.
		/// </summary>
		public bool HasImage {
			get { return (bool)GetValue(HasImageProperty); }
			private set { SetValue(HasImageProperty, value); }
		}

		/// <summary>
		/// Gets whether the control has a label.
		/// </summary>
		public bool HasLabel {
			get { return (bool)GetValue(HasLabelProperty); }
			private set { SetValue(HasLabelProperty, value); }
		}

		/// <summary>
		/// Gets or sets the identifier which is used to associate the control with its logic which can be found in an associated ribbon definition file.
		/// </summary>
		[Localizability(LocalizationCategory.NeverLocalize)]
		public string Id {
			get { return (string)GetValue(IdProperty); }
			set { SetValue(IdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the image source to display for the large size.
		/// </summary>
		public ImageSource ImageSourceLarge {
			get { return (ImageSource)GetValue(ImageSourceLargeProperty); }
			set { SetValue(ImageSourceLargeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the image source to display for the small size.
		/// </summary>
		public ImageSource ImageSourceSmall {
			get { return (ImageSource)GetValue(ImageSourceSmallProperty); }
			set { SetValue(ImageSourceSmallProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the control is highlighted.
		/// </summary>
		public bool IsHighlighted {
			get { return (bool)GetValue(IsHighlightedProperty); }
			set { SetValue(IsHighlightedProperty, value); }
		}

		/// <summary>
		/// Gets or sets the access text associated with this element's key tip.
		/// </summary>
		[Localizability(LocalizationCategory.Text)]
		public string KeyTipAccessText {
			get { return (string)GetValue(KeyTipAccessTextProperty); }
			set { SetValue(KeyTipAccessTextProperty, value); }
		}

		/// <summary>
		/// Gets or sets the text label.
		/// </summary>
		[Localizability(LocalizationCategory.Label)]
		public string Label {
			get { return (string)GetValue(LabelProperty); }
			set { SetValue(LabelProperty, value); }
		}

		#region ScreenTip

		/// <summary>
		/// Gets or sets the description for the screen tip.
		/// </summary>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipDescription {
			get { return GetValue(ScreenTipDescriptionProperty); }
			set { SetValue(ScreenTipDescriptionProperty, value); }
		}

		/// <summary>
		/// Gets or sets the footer for the screen tip.
		/// </summary>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipFooter {
			get { return GetValue(ScreenTipFooterProperty); }
			set { SetValue(ScreenTipFooterProperty, value); }
		}

		/// <summary>
		/// Gets or sets the header for the screen tip.
		/// </summary>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipHeader {
			get { return GetValue(ScreenTipHeaderProperty); }
			set { SetValue(ScreenTipHeaderProperty, value); }
		}

		/// <summary>
		/// Gets or sets the help URI for the screen tip.
		/// </summary>
		public Uri ScreenTipHelpUri {
			get { return (Uri)GetValue(ScreenTipHelpUriProperty); }
			set { SetValue(ScreenTipHelpUriProperty, value); }
		}

		/// <summary>
		/// Gets or sets the image source for the screen tip.
		/// </summary>
		public ImageSource ScreenTipImageSource {
			get { return (ImageSource)GetValue(ScreenTipImageSourceProperty); }
			set { SetValue(ScreenTipImageSourceProperty, value); }
		}

		#endregion  // ScreenTip

		/// <summary>
		/// Gets or sets the variant size of the control.
		/// </summary>
		public VariantSize VariantSize {
			get { return (VariantSize)GetValue(VariantSizeProperty); }
			set { SetValue(VariantSizeProperty, value); }
		}

		//=============================================================
		#endregion  // Properties
		//=============================================================
		
		//=============================================================
		#region Event Handling
		//=============================================================

		#region OnClick

		/// <summary>
		/// Executed when the control is clicked.
		/// </summary>
		/// <param name="e">An <see cref="ExecuteRoutedEventArgs"/> that contains information about the route event.</param>
		protected virtual void OnClick(ExecuteRoutedEventArgs e) {
			
			// Raise the event
			e.RoutedEvent = ClickEvent;
			// Source is forced to this control even if the args came from elsewhere, and
			// RoutedEvent is overwritten, so one args object can be reused across the preview and
			// click phases.
			e.Source = this;
			RaiseEvent(e);

			// Execute command
			RibbonCommand.ExecuteCommandSource(this);

		}

		#endregion  // OnClick

		#region OnCommandChanged

		/// <summary>
		/// Occurs when the value of the <see cref="Command"/> property changes.
		/// </summary>
		/// <param name="oldCommand">The old value of the <see cref="Command"/> property.</param>
		/// <param name="newCommand">The new value of the <see cref="Command"/> property.</param>
		protected virtual void OnCommandChanged(ICommand oldCommand, ICommand newCommand) {
		}

		#endregion  // OnCommandChanged

		#region OnItemsChanged

		/// <summary>
		/// Is called when the collection used to generate the contents of the control has changed.
		/// </summary>
		/// <param name="e">Information about the change.</param>
		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e) {
			// A Reset carries no NewItems, so the whole Items collection is validated instead. For
			// Add or Replace only the incoming items are checked; Remove and Move pass nothing,
			// because no new item enters the list. Validation runs before the base call, so an
			// override that throws stops the base class from processing the change.
			if (e.Action == NotifyCollectionChangedAction.Reset)
				OnValidateItems(Items);
			else if ((e.NewItems != null) && (e.NewItems.Count > 0))
				OnValidateItems(e.NewItems);

			// The base call comes after validation so that subclasses see items before container
			// generation reacts to them.
			base.OnItemsChanged(e);
		}

		#endregion  // OnItemsChanged

		#region OnKeyTipAccessed

		/// <summary>
		/// Occurs when the key tip is accessed.
		/// </summary>
		/// <param name="keyTipAccessText">The access text.</param>
		/// <returns><c>true</c> if the operation should marked as handled; otherwise, <c>false</c>.</returns>
		protected virtual bool OnKeyTipAccessed(string keyTipAccessText) {
			// Returning true by default marks the key tip access as handled even though no action
			// is taken.
			return true;
		}

		#endregion  // OnKeyTipAccessed

		#region OnPreviewClick

		/// <summary>
		/// Executed when the control is preview clicked.
		/// </summary>
		/// <param name="e">An <see cref="ExecuteRoutedEventArgs"/> that contains information about the route event.</param>
		protected virtual void OnPreviewClick(ExecuteRoutedEventArgs e) {
			e.RoutedEvent = PreviewClickEvent;
			e.Source = this;
			RaiseEvent(e);
		}

		#endregion  // OnPreviewClick

		#region OnPropertyChanged

		/// <summary>
		/// Is called when a dependency property on the control changes.
		/// </summary>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {

			// Handle relevant property changes
			if (e.Property == UserControl.IsVisibleProperty) {
				// Passing the same command as both old and new re-runs the service's command
				// wiring whenever visibility flips. This lets can-execute state be refreshed when
				// a hidden control becomes visible, which pairs with
				// CanUpdateCanExecuteWhenHidden.
				RibbonControlService.CoerceRibbonControlCommandValues(this, Command, Command);
			}

			base.OnPropertyChanged(e);
		}

		#endregion  // OnPropertyChanged

		#region OnScreenTipClosing
		/// <summary>
		/// Executed when the screen tip is closing.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "OnScreen")]
		protected virtual void OnScreenTipClosing(RoutedEventArgs e) {}

		/// <summary>
		/// The sender is cast without a check; this is valid only because the handler is registered
		/// for ItemsControlBase.
		/// </summary>
		private static void OnScreenTipClosingEvent(object sender, RoutedEventArgs e) {
			((ItemsControlBase)sender).OnScreenTipClosing(e);
		}
		#endregion  // OnScreenTipClosing
		
		#region OnScreenTipOpening
		/// <summary>
		/// Executed when the screen tip is opening.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "OnScreen")]
		protected virtual void OnScreenTipOpening(RoutedEventArgs e) {}

		private static void OnScreenTipOpeningEvent(object sender, RoutedEventArgs e) {
			((ItemsControlBase)sender).OnScreenTipOpening(e);
		}
		#endregion  // OnScreenTipOpening

		#region OnValidateItems

		/// <summary>
		/// Is called when the items are being validated.
		/// </summary>
		protected virtual void OnValidateItems(IList items) {}

		#endregion  // OnValidateItems

		#region OnVariantSizeChanged

		/// <summary>
		/// Occurs when the <see cref="VariantSize"/> property changes.
		/// </summary>
		/// <param name="oldVariantSize">The old value of the <see cref="VariantSize"/> property.</param>
		/// <param name="newVariantSize">The new value of the <see cref="VariantSize"/> property.</param>
		protected virtual void OnVariantSizeChanged(VariantSize oldVariantSize, VariantSize newVariantSize) {}

		private static void OnVariantSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			// Same pattern as the Context callback: unbox old and new values and forward them to
			// the virtual hook.
			ItemsControlBase control = (ItemsControlBase)d;
			VariantSize oldValue = (VariantSize)e.OldValue;
			VariantSize newValue = (VariantSize)e.NewValue;
			control.OnVariantSizeChanged(oldValue, newValue);
		}

		#endregion  // OnVariantSizeChanged

		#region RaiseClickEvent

		/// <summary>
		/// Raises a <see cref="Click"/> event.
		/// </summary>
		/// <param name="e">An <see cref="ExecuteRoutedEventArgs"/> that contains information regarding the event.</param>
		[SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
		public void RaiseClickEvent(ExecuteRoutedEventArgs e) {
			OnPreviewClick(e);
			// The click runs in two phases: PreviewClick is raised synchronously here, so handlers
			// such as containing menus can close first, and the Click event plus command execution
			// are queued on the dispatcher at Render priority. A caller that reads state right
			// after this method returns sees only the preview's effects, not those of the command.
			// Click gets its own args with the same reason, so a handled flag set during preview
			// does not stop the Click handlers.
			Dispatcher.BeginInvoke(DispatcherPriority.Render, new DispatcherOperationCallback(delegate(object arg) {
				OnClick(new ExecuteRoutedEventArgs(e.Reason));
				return null;
			}), true);
		}

		#endregion  // RaiseClickEvent

		#region UpdateCanExecute

		/// <summary>
		/// Updates the <see cref="IsEnabled"/> property based on whether the current <see cref="Command"/> can execute.
		/// </summary>
		protected virtual void UpdateCanExecute() { }

		#endregion  // UpdateCanExecute

		/// <summary>
		/// Gets whether the command can be updated when hidden.
		/// </summary>
		protected virtual bool CanUpdateCanExecuteWhenHidden {
			// By default the command's can-execute state is not refreshed while the control is
			// hidden. Override to return true for controls that must stay current when not
			// visible.
			get { return false; }
		}

		bool IRibbonControl.CanUpdateCanExecuteWhenHidden {
			get { return CanUpdateCanExecuteWhenHidden; }
		}

		bool IRibbonControl.IsVisible {
			get { return this.IsVisible; }
		}

		/// <summary>
		/// Exposes the protected CoerceValue so the service can force re-coercion, for example of
		/// the command parameter.
		/// </summary>
		void IRibbonControl.CoerceValue(DependencyProperty dp) {
			this.CoerceValue(dp);
		}

		RibbonControlService.RibbonControlFlagManager IRibbonControl.Flags {
			get { return flags; }
		}

		bool IRibbonControl.OnKeyTipAccessed(string keyTipAccessText) {
			return this.OnKeyTipAccessed(keyTipAccessText);
		}

		void IRibbonControl.OnCommandCanExecuteChanged(object sender, EventArgs e) {
			// Can-execute changes of the command trigger a refresh, which by default does nothing;
			// subclasses override UpdateCanExecute to act on it.
			this.UpdateCanExecute();
		}

		void IRibbonControl.OnCommandChanged(ICommand oldCommand, ICommand newCommand) {
			this.OnCommandChanged(oldCommand, newCommand);
		}

		void IRibbonControl.OnProvidingSourcePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			// Command property changes are routed through the service rather than handled locally,
			// so the service's shared logic stays in one place.
			RibbonControlService.UpdateFromCommand(this);
		}

		void IRibbonControl.UpdateCanExecute() {
			this.UpdateCanExecute();
		}

		#endregion  // Event Handling
		//=============================================================

		//=============================================================
		#region Automation
		//=============================================================

		#region OnCreateAutomationPeer
		/// <summary>
		/// Returns class-specific automation peer for this control.
		/// </summary>
		/// <returns>An instance of <see cref="RibbonItemsControlAutomationPeer"/>.</returns>
		protected override AutomationPeer OnCreateAutomationPeer() {
			// The peer type is specific to ribbon items controls, so automation clients see it
			// rather than a generic items control peer.
			return new RibbonItemsControlAutomationPeer(this);
		}
		#endregion  // OnCreateAutomationPeer

		#endregion  // Automation
		//=============================================================
	}
}
