using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives
{
	/// <summary>
	/// Represents the base class for ribbon controls that display a combo box.
	/// </summary>
	public abstract class ComboBoxBase : System.Windows.Controls.ComboBox, IRibbonControl, IVariantControl
	{

		/// <summary>The identifier for the <see cref="Click"/> routed event.</summary>
		public static readonly RoutedEvent ClickEvent = RibbonControlService.ClickEvent.AddOwner(typeof(ComboBoxBase));
		/// <summary>The identifier for the <see cref="PreviewClick"/> routed event.</summary>
		public static readonly RoutedEvent PreviewClickEvent = RibbonControlService.PreviewClickEvent.AddOwner(typeof(ComboBoxBase));
		/// <summary>The identifier for the <see cref="ScreenTipClosing"/> routed event.</summary>
		public static readonly RoutedEvent ScreenTipClosingEvent = ScreenTipService.ScreenTipClosingEvent.AddOwner(typeof(ComboBoxBase));
		/// <summary>The identifier for the <see cref="ScreenTipOpening"/> routed event.</summary>
		public static readonly RoutedEvent ScreenTipOpeningEvent = ScreenTipService.ScreenTipOpeningEvent.AddOwner(typeof(ComboBoxBase));

		/// <summary>Identifies the <see cref="Command"/> dependency property.</summary>
		public static readonly DependencyProperty CommandProperty = RibbonControlService.CommandProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="CommandParameter"/> dependency property.</summary>
		public static readonly DependencyProperty CommandParameterProperty = RibbonControlService.CommandParameterProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="CommandTarget"/> dependency property.</summary>
		public static readonly DependencyProperty CommandTargetProperty = RibbonControlService.CommandTargetProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="Context"/> dependency property.</summary>
		public static readonly DependencyProperty ContextProperty = RibbonControlService.ContextProperty.AddOwner(typeof(ComboBoxBase), new FrameworkPropertyMetadata(ControlContext.None, OnContextPropertyChanged));
		/// <summary>Identifies the <see cref="HasImage"/> dependency property.</summary>
		public static readonly DependencyProperty HasImageProperty = RibbonControlService.HasImageProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="HasLabel"/> dependency property.</summary>
		public static readonly DependencyProperty HasLabelProperty = RibbonControlService.HasLabelProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="HintText"/> dependency property.</summary>
		public static readonly DependencyProperty HintTextProperty = RibbonControlService.HintTextProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="Id"/> dependency property.</summary>
		public static readonly DependencyProperty IdProperty = RibbonControlService.IdProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="ImageSourceLarge"/> dependency property.</summary>
		public static readonly DependencyProperty ImageSourceLargeProperty = RibbonControlService.ImageSourceLargeProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="ImageSourceSmall"/> dependency property.</summary>
		public static readonly DependencyProperty ImageSourceSmallProperty = RibbonControlService.ImageSourceSmallProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="IsHighlighted"/> dependency property.</summary>
		public static readonly DependencyProperty IsHighlightedProperty = RibbonControlService.IsHighlightedProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="KeyTipAccessText"/> dependency property.</summary>
		public static readonly DependencyProperty KeyTipAccessTextProperty = KeyTipService.KeyTipAccessTextProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="Label"/> dependency property.</summary>
		public static readonly DependencyProperty LabelProperty = RibbonControlService.LabelProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="ScreenTipDescription"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipDescriptionProperty = ScreenTipService.ScreenTipDescriptionProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="ScreenTipFooter"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipFooterProperty = ScreenTipService.ScreenTipFooterProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="ScreenTipHeader"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipHeaderProperty = ScreenTipService.ScreenTipHeaderProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="ScreenTipHelpUri"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipHelpUriProperty = ScreenTipService.ScreenTipHelpUriProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="ScreenTipImageSource"/> dependency property.</summary>
		public static readonly DependencyProperty ScreenTipImageSourceProperty = ScreenTipService.ScreenTipImageSourceProperty.AddOwner(typeof(ComboBoxBase));
		/// <summary>Identifies the <see cref="VariantSize"/> dependency property.</summary>
		public static readonly DependencyProperty VariantSizeProperty = RibbonControlService.VariantSizeProperty.AddOwner(typeof(ComboBoxBase), new FrameworkPropertyMetadata(VariantSize.Medium, OnVariantSizePropertyChanged));
		
		/// <summary>
		/// Initializes the <see cref="ComboBoxBase"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ComboBoxBase() {
			// Overrides inherited metadata for this type and its subclasses only, so each value
			// here applies to every derived combo box unless a subclass overrides it again.
			Menu.CanUnhighlightWhenFocusedProperty.OverrideMetadata(typeof(ComboBoxBase), new FrameworkPropertyMetadata(false));
			RibbonControlService.IsExternalContentSupportedProperty.OverrideMetadata(typeof(ComboBoxBase), new FrameworkPropertyMetadata(true));
			// Lets the context menu open even while the control is disabled, for example when its
			// command cannot execute.
			ContextMenuService.ShowOnDisabledProperty.OverrideMetadata(typeof(ComboBoxBase), new FrameworkPropertyMetadata(true));

			// Class handlers run before instance handlers, so the shared service sees context menu
			// opening and closing before any handler added to a single instance.
			EventManager.RegisterClassHandler(typeof(ComboBoxBase), ContextMenuClosingEvent, new ContextMenuEventHandler(RibbonControlService.RibbonControl_ContextMenuClosingEvent));
			EventManager.RegisterClassHandler(typeof(ComboBoxBase), ContextMenuOpeningEvent, new ContextMenuEventHandler(RibbonControlService.RibbonControl_ContextMenuOpeningEvent));
			// The screen tip handlers forward to the virtual OnScreenTipClosing and
			// OnScreenTipOpening methods, so subclasses react by overriding rather than by
			// subscribing.
			EventManager.RegisterClassHandler(typeof(ComboBoxBase), ScreenTipClosingEvent, new RoutedEventHandler(OnScreenTipClosingEvent));
			EventManager.RegisterClassHandler(typeof(ComboBoxBase), ScreenTipOpeningEvent, new RoutedEventHandler(OnScreenTipOpeningEvent));
		}

		/// <summary>
		/// Holds the can-execute handler for the ribbon control service; a field keeps the delegate
		/// referenced for as long as the control lives.
		/// </summary>
		EventHandler						commandCanExecuteHandler;
		EventHandler						IRibbonControl.CommandCanExecuteHandler		{ get { return commandCanExecuteHandler; } set { commandCanExecuteHandler = value; } }
		bool								IRibbonControl.HasImage						{ get { return HasImage; } set { HasImage = value; } }
		bool								IRibbonControl.HasLabel						{ get { return HasLabel; } set { HasLabel = value; } }
		bool								IRibbonControl.IsVisible					{ get { return this.IsVisible; } }
		/// <summary>
		/// Created once per instance and exposed only through IRibbonControl.Flags, so the service
		/// keeps its per-control state here.
		/// </summary>
		RibbonControlService.RibbonControlFlagManager	flags						= new RibbonControlService.RibbonControlFlagManager();
		RibbonControlService.RibbonControlFlagManager	IRibbonControl.Flags		{ get { return flags; } }
		

		/// <summary>
		/// Initializes a new instance of the ComboBoxBase class.
		/// </summary>
		protected ComboBoxBase() {
		}

		/// <summary>
		/// Gets a value indicating if the control can update its current "can execute" state when its container is hidden.  The default implementation returns <c>false</c>
		/// </summary>
		/// <value>
		/// A value indicating if the control can update its current "can execute" state when its container is hidden; otherwise <c>false</c>.
		/// </value>
		protected virtual bool CanUpdateCanExecuteWhenHidden {
			// With false, the service is not expected to refresh can-execute state while the
			// container is hidden; override to allow that.
			get { return false; }
		}

		bool								IRibbonControl.CanUpdateCanExecuteWhenHidden { get { return CanUpdateCanExecuteWhenHidden; } }
		object								IRibbonControl.CoerceCommandParameter(DependencyObject obj, object value) { return CoerceCommandParameter(obj, value); }

		/// <summary>
		/// Coerces the specified command parameter.
		/// </summary>
		/// <param name="obj">The item to coerce the command parameter for.</param>
		/// <param name="value">The coerced command parameter value.</param>
		/// <returns>
		/// The resulting coerced value.
		/// </returns>
		protected virtual object CoerceCommandParameter(DependencyObject obj, object value) {
			// By default the parameter passes through unchanged; subclasses may map it per item.
			return value;
		}
		
		/// <summary>
		/// Gets or sets the command to invoke when the item is clicked.
		/// </summary>
		/// <value>The command to invoke when the item is clicked.</value>
		public ICommand Command {
			get { return (ICommand)this.GetValue(CommandProperty); }
			set { this.SetValue(CommandProperty, value); }
		}

		/// <summary>
		/// Gets or sets a user defined data value that can be passed to the handler that executes when the item is clicked.
		/// </summary>
		/// <value>
		/// A user defined data value that can be passed to the handler that executes when the item is clicked.
		/// </value>
		public object CommandParameter {
			get { return this.GetValue(CommandParameterProperty); }
			set { this.SetValue(CommandParameterProperty, value); }
		}

		/// <summary>
		/// Gets or sets the element that the command will target.
		/// </summary>
		/// <value>
		/// The element that the command will target.
		/// </value>
		public IInputElement CommandTarget {
			get { return (IInputElement)this.GetValue(CommandTargetProperty); }
			set { this.SetValue(CommandTargetProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets the contextual settings that modify how the control appears and functions.
		/// </summary>
		/// <value>
		/// The contextual settings that modify how the control appears and functions.
		/// </value>
		/// <remarks>
		/// A ribbon control's context is a combination of one or more values of the <see cref="ControlContext"/> enumeration.
		/// </remarks>
		public ControlContext Context {
			get { return (ControlContext)this.GetValue(ContextProperty); }
			set { this.SetValue(ContextProperty, value); }
		}
		
		/// <summary>
		/// Coerces the value of the specified dependency property.
		/// </summary>
		/// <param name="dependencyProperty">The dependency property to coerce.</param>
		void IRibbonControl.CoerceValue(DependencyProperty dependencyProperty) {
			this.CoerceValue(dependencyProperty);
		}

		/// <summary>
		/// Gets or sets a value indicating if the ribbon item has an image.
		/// </summary>
		/// <value>
		/// A value indicating if the ribbon item has an image.
		/// </value>
		public bool HasImage {
			get { return (bool)this.GetValue(HasImageProperty); }
			private set { this.SetValue(HasImageProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating if the ribbon item has a label.
		/// </summary>
		/// <value>
		/// A value indicating if the ribbon item has a label.
		/// </value>
		public bool HasLabel {
			get { return (bool)this.GetValue(HasLabelProperty); }
			private set { this.SetValue(HasLabelProperty, value); }
		}

		/// <summary>
		/// Gets or sets the hint text.
		/// </summary>
		/// <value>
		/// The hint text.
		/// </value>
		[Localizability(LocalizationCategory.Label)]
		public string HintText {
			get { return (string)this.GetValue(HintTextProperty); }
			set { this.SetValue(HintTextProperty, value); }
		}

		/// <summary>
		/// Gets or sets the unique ID of the ribbon control.
		/// </summary>
		/// <value>
		/// The unique ID of the ribbon control.
		/// </value>		
		/// <remarks>
		/// An ID must adhere to the following rules:
		/// <list type="bullet">
		/// <item><description>Cannot be null or an empty string.</description></item>
		/// <item><description>Must start with a letter and can only consist of letters, numbers, and/or underscores.</description></item>
		/// </list>
		/// </remarks>
		[Localizability(LocalizationCategory.NeverLocalize)]
		public string Id {
			get { return (string)this.GetValue(IdProperty); }
			set { this.SetValue(IdProperty, value); }
		}


		/// <summary>
		/// Gets or sets the source for the image to use for a large-sized variant of the control.
		/// </summary>
		/// <value>
		/// The source for the image to use when <see cref="VariantSize"/> is <see cref="VariantSize.Large"/>.
		/// </value>
		public ImageSource ImageSourceLarge {
			get { return (ImageSource)this.GetValue(ImageSourceLargeProperty); }
			set { this.SetValue(ImageSourceLargeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the source for the image to use for a small-sized variant of the control.
		/// </summary>
		/// <value>
		/// The source for the image to use for a small-sized variant of the control.
		/// </value>
		public ImageSource ImageSourceSmall {
			get { return (ImageSource)this.GetValue(ImageSourceSmallProperty); }
			set { this.SetValue(ImageSourceSmallProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating if the item is currently highlighted.
		/// </summary>
		/// <value>
		/// A value indicating if the item is currently highlighted.
		/// </value>
		public bool IsHighlighted {
			get { return (bool)this.GetValue(IsHighlightedProperty); }
			set { this.SetValue(IsHighlightedProperty, value); }
		}

		/// <summary>
		/// Gets or sets the text consumed from a key tip to activate the control.
		/// </summary>
		/// <value>
		/// The text consumed from a key tip to activate the control.
		/// </value>
		[Localizability(LocalizationCategory.Text)]
		public string KeyTipAccessText {
			get { return (string)this.GetValue(KeyTipAccessTextProperty); }
			set { this.SetValue(KeyTipAccessTextProperty, value); }
		}

		/// <summary>
		/// Gets or sets the label.
		/// </summary>
		/// <value>
		/// The label.
		/// </value>
		[Localizability(LocalizationCategory.Label)]
		public string Label {
			get { return (string)this.GetValue(LabelProperty); }
			set { this.SetValue(LabelProperty, value); }
		}

		/// <summary>
		/// Occurs after a click event occurs on the control.
		/// </summary>
		[Description("Occurs after a click event occurs on the control.")]
		public event EventHandler<ExecuteRoutedEventArgs> Click {
			add { this.AddHandler(ClickEvent, value); }
			remove { this.RemoveHandler(ClickEvent, value); }
		}

		/// <summary>
		/// Occurs when a click event is about to occur on the control, thereby causing any containing menus to close.
		/// </summary>
		[Description("Occurs when a click event is about to occur on the control, thereby causing any containing menus to close.")]
		public event EventHandler<ExecuteRoutedEventArgs> PreviewClick {
			add { this.AddHandler(PreviewClickEvent, value); }
			remove { this.RemoveHandler(PreviewClickEvent, value); }
		}

		/// <summary>
		/// Occurs before any screen tip on the control is closed.
		/// </summary>
		[Description("Occurs before any screen tip on the control is closed.")]
		public event RoutedEventHandler ScreenTipClosing {
			add { this.AddHandler(ScreenTipClosingEvent, value); }
			remove { this.RemoveHandler(ScreenTipClosingEvent, value); }
		}

		/// <summary>
		/// Occurs before any screen tip on the control is opened.
		/// </summary>
		[Description("Occurs before any screen tip on the control is opened.")]
		public event RoutedEventHandler ScreenTipOpening {
			add { this.AddHandler(ScreenTipOpeningEvent, value); }
			remove { this.RemoveHandler(ScreenTipOpeningEvent, value); }
		}

		/// <summary>
		/// Raises the <see cref="Click"/> event.
		/// </summary>
		/// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
		protected virtual void OnClick(ExecuteRoutedEventArgs e) {
			// The caller's args object is given this event and source.
			e.RoutedEvent = ClickEvent;
			e.Source = this;
			this.RaiseEvent(e);
			// The command is executed only after Click handlers have run.
			RibbonCommand.ExecuteCommandSource(this);
		}
		
		/// <summary>
		/// Called when <see cref="Command"/> changes.
		/// </summary>
		/// <param name="oldCommand">The old <see cref="Command"/> value.</param>
		/// <param name="newCommand">The new <see cref="Command"/> value.</param>
		protected virtual void OnCommandChanged(ICommand oldCommand, ICommand newCommand) {
		}

		void								IRibbonControl.OnCommandChanged(ICommand oldCommand, ICommand newCommand) { OnCommandChanged(oldCommand, newCommand); }

		/// <summary>
		/// Called when <see cref="Context"/> changes.
		/// </summary>
		/// <param name="oldContext">The old <see cref="Context"/> value.</param>
		/// <param name="newContext">The new <see cref="Context"/> value.</param>
		protected virtual void OnContextChanged(ControlContext oldContext, ControlContext newContext) {
		}

		/// <summary>
		/// Called when <see cref="ContextProperty"/> changes.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which the property value changed.</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		private static void OnContextPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			// The cast throws if the property is set on a type other than ComboBoxBase, which
			// cannot happen because the callback is registered only through this type's AddOwner
			// metadata.
			ComboBoxBase instance = (ComboBoxBase)obj;
			ControlContext oldValue = (ControlContext)e.OldValue;
			ControlContext newValue = (ControlContext)e.NewValue;
			instance.OnContextChanged(oldValue, newValue);
		}
		
		/// <summary>
		/// Called when an <see cref="Automation.Peers.AutomationPeer" /> for this control is requested.
		/// </summary>
		/// <returns>
		/// The class-specific <see cref="Automation.Peers.AutomationPeer" /> subclass that is to be used by UI Automation.
		/// </returns>
		protected override System.Windows.Automation.Peers.AutomationPeer OnCreateAutomationPeer() {
			return new RibbonComboBoxBaseAutomationPeer(this);
		}

		/// <summary>
		/// Occurs when the items list changes.
		/// </summary>
		/// <param name="e">The <see cref="System.Collections.Specialized.NotifyCollectionChangedEventArgs"/> instance containing the event data.</param>
		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e) {
			// On Reset the event carries no NewItems, so the whole Items collection is validated;
			// otherwise only the added items are. Removals and moves with an empty NewItems list
			// skip validation.
			if (e.Action == NotifyCollectionChangedAction.Reset)
				OnValidateItems(this.Items);
			else if ((e.NewItems != null) && (e.NewItems.Count > 0))
				OnValidateItems(e.NewItems);

			// Validation runs before the base handler, so an exception thrown by OnValidateItems
			// stops base processing of the change.
			base.OnItemsChanged(e);
		}

		/// <summary>
		/// Called when a key tip is accessed for the control.
		/// </summary>
		/// <param name="keyTipAccessText">The text associated with the key tip access event.</param>
		/// <returns>
		/// <c>true</c> if the control handled the access; otherwise <c>false</c> to let the framework perform default behavior.
		/// </returns>
		protected virtual bool OnKeyTipAccessed(string keyTipAccessText) {
			// The default gives the control focus but still returns false, so the framework also
			// performs its default key tip behavior.
			this.Focus();
			return false;
		}

		bool								IRibbonControl.OnKeyTipAccessed(string keyTipAccessText) { return OnKeyTipAccessed(keyTipAccessText); }

		/// <summary>
		/// Raises the <see cref="PreviewClick"/> event.
		/// </summary>
		protected virtual void OnPreviewClick(ExecuteRoutedEventArgs e) {
			e.RoutedEvent = PreviewClickEvent;
			e.Source = this;
			this.RaiseEvent(e);
		}

		/// <summary>
		/// Called when the value of a dependency property on this control changes.
		/// </summary>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		/// <remarks>
		/// When the <see cref="UIElement.IsVisible"/> property changes, the ribbon control service is notified.
		/// </remarks>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
			// Passing Command as both old and new value lets the service update its tracking after
			// a visibility change without the command itself changing.
			if (e.Property == UIElement.IsVisibleProperty) {
				RibbonControlService.CoerceRibbonControlCommandValues(this, Command, Command);
			}

			base.OnPropertyChanged(e);
		}

		/// <summary>
		/// Occurs when a command changes can-execute status without a requery being performed.
		/// </summary>
		void IRibbonControl.OnCommandCanExecuteChanged(object sender, EventArgs e) {
			// Both the refresh and the update path end in UpdateCanExecute, which does nothing
			// here; a subclass must override it to reflect can-execute state.
			UpdateCanExecute();
		}

		/// <summary>
		/// Called when the command source decides whether it can raise the command.
		/// </summary>
		void IRibbonControl.UpdateCanExecute() {
			UpdateCanExecute();
		}

		/// <summary>
		/// Occurs when a property of the command's user interface provider changes.
		/// </summary>
		void IRibbonControl.OnProvidingSourcePropertyChanged(object sender, PropertyChangedEventArgs e) {
			RibbonControlService.UpdateFromCommand(this);
		}

		/// <summary>
		/// Occurs when before any screen tip on the control is closed.
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "OnScreen")]
		protected virtual void OnScreenTipClosing(RoutedEventArgs e) {
		}

		/// <summary>
		/// Called when before any screen tip on the control is closed.
		/// </summary>
		/// <param name="sender">The object that sent the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
		private static void OnScreenTipClosingEvent(object sender, RoutedEventArgs e) {
			((ComboBoxBase)sender).OnScreenTipClosing(e);
		}

		/// <summary>
		/// Occurs when before any screen tip on the control is opened.
		/// </summary>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
		[SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "OnScreen")]
		protected virtual void OnScreenTipOpening(RoutedEventArgs e) {
		}
		
		/// <summary>
		/// Called before any screen tip on the control is opened.
		/// </summary>
		/// <param name="sender">The object that sent the event.</param>
		/// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
		private static void OnScreenTipOpeningEvent(object sender, RoutedEventArgs e) {
			((ComboBoxBase)sender).OnScreenTipOpening(e);
		}

		/// <summary>
		/// Called when the validating items.
		/// </summary>
		/// <param name="items">The items.</param>
		protected virtual void OnValidateItems(IList items) {
		}

		/// <summary>
		/// Called when <see cref="VariantSize"/> changes.
		/// </summary>
		/// <param name="oldVariantSize">The old <see cref="VariantSize"/> value.</param>
		/// <param name="newVariantSize">The new <see cref="VariantSize"/> value.</param>
		protected virtual void OnVariantSizeChanged(VariantSize oldVariantSize, VariantSize newVariantSize) {
		}

		/// <summary>
		/// Called when <see cref="VariantSizeProperty"/> changes.
		/// </summary>
		private static void OnVariantSizePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			ComboBoxBase instance = (ComboBoxBase)obj;
			VariantSize oldValue = (VariantSize)e.OldValue;
			VariantSize newValue = (VariantSize)e.NewValue;
			instance.OnVariantSizeChanged(oldValue, newValue);
		}

		/// <summary>
		/// Raises the <see cref="Click"/> event.
		/// </summary>
		/// <param name="e">The <see cref="ExecuteRoutedEventArgs"/> instance containing the event data.</param>
		[SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
		public void RaiseClickEvent(ExecuteRoutedEventArgs e) {
			// PreviewClick is raised synchronously so handlers, such as those closing containing
			// menus, run first; Click is deferred to the dispatcher at Render priority and so runs
			// after pending layout and rendering work.
			this.OnPreviewClick(e);

			// The trailing true is only the callback argument and is ignored; Click receives its own
			// args with the reason of PreviewClick, so a handled flag set during preview does not carry over.
			this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new DispatcherOperationCallback(delegate(object arg) {
				this.OnClick(new ExecuteRoutedEventArgs(e.Reason));
				return null;
			}), true);
		}

		/// <summary>
		/// Gets or sets the screen tip description.
		/// </summary>
		/// <value>
		/// The screen tip description.
		/// </value>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipDescription {
			get { return this.GetValue(ScreenTipDescriptionProperty); }
			set { this.SetValue(ScreenTipDescriptionProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets the screen tip footer.
		/// </summary>
		/// <value>
		/// The screen tip footer.
		/// </value>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipFooter {
			get { return this.GetValue(ScreenTipFooterProperty); }
			set { this.SetValue(ScreenTipFooterProperty, value); }
		}

		/// <summary>
		/// Gets or sets the screen tip header.
		/// </summary>
		/// <value>
		/// The screen tip header.
		/// </value>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipHeader {
			get { return this.GetValue(ScreenTipHeaderProperty); }
			set { this.SetValue(ScreenTipHeaderProperty, value); }
		}

		/// <summary>
		/// Gets or sets the URI of a help document associated with the screen tip.
		/// </summary>
		/// <value>
		/// The URI of a help document associated with the screen tip.
		/// </value>
		public Uri ScreenTipHelpUri {
			get { return (Uri)this.GetValue(ScreenTipHelpUriProperty); }
			set { this.SetValue(ScreenTipHelpUriProperty, value); }
		}

		/// <summary>
		/// Gets or sets the source for the screen tip image.
		/// </summary>
		/// <value>
		/// The source for the screen tip image.
		/// </value>
		public ImageSource ScreenTipImageSource {
			get { return (ImageSource)this.GetValue(ScreenTipImageSourceProperty); }
			set { this.SetValue(ScreenTipImageSourceProperty, value); }
		}

		/// <summary>
		/// Sets the text of the control.
		/// </summary>
		/// <param name="text">The text to set.</param>
		protected internal virtual void SetText(string text) {
			// Virtual so subclasses can intercept text changes made through the ribbon
			// infrastructure instead of the Text setter directly.
			this.Text = text;
		}

		/// <summary>
		/// Updates the current "can execute" state of a command-source control.
		/// </summary>
		protected virtual void UpdateCanExecute() {
		}

		/// <summary>
		/// Gets or sets the size to use for the control.
		/// </summary>
		/// <value>
		/// The size to use for the control.  The default value is <see cref="VariantSize.Medium"/>.
		/// </value>
		public VariantSize VariantSize {
			get { return (VariantSize)this.GetValue(VariantSizeProperty); }
			set { this.SetValue(VariantSizeProperty, value); }
		}
	}
}
