using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {
    /// <summary>
    /// Represents a base class for a ribbon command control.
    /// </summary>
	public abstract class ControlBase : Control, IRibbonControl, ILogicalParent, IVariantControl {

		// Events
		/// <summary>Identifies the Click routed event.</summary>
		public static readonly RoutedEvent ClickEvent = RibbonControlService.ClickEvent.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the PreviewClick routed event.</summary>
		public static readonly RoutedEvent PreviewClickEvent = RibbonControlService.PreviewClickEvent.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the ScreenTipClosing routed event.</summary>
		public static readonly RoutedEvent ScreenTipClosingEvent = ScreenTipService.ScreenTipClosingEvent.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the ScreenTipOpening routed event.</summary>
		public static readonly RoutedEvent ScreenTipOpeningEvent = ScreenTipService.ScreenTipOpeningEvent.AddOwner(typeof(ControlBase));

		
		// Properties

        /// <summary>Identifies the Command dependency property.</summary>
        public static readonly DependencyProperty CommandProperty = RibbonControlService.CommandProperty.AddOwner(typeof(ControlBase));

        /// <summary>Identifies the CommandParameter dependency property.</summary>
        public static readonly DependencyProperty CommandParameterProperty = RibbonControlService.CommandParameterProperty.AddOwner(typeof(ControlBase));

        /// <summary>Identifies the CommandTarget dependency property.</summary>
        public static readonly DependencyProperty CommandTargetProperty = RibbonControlService.CommandTargetProperty.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the Context dependency property.</summary>
		public static readonly DependencyProperty ContextProperty = RibbonControlService.ContextProperty.AddOwner(typeof(ControlBase), new FrameworkPropertyMetadata(ControlContext.None, OnContextChanged));

		/// <summary>Identifies the HasImage dependency property.</summary>
		public static readonly DependencyProperty HasImageProperty = RibbonControlService.HasImageProperty.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the HasLabel dependency property.</summary>
		public static readonly DependencyProperty HasLabelProperty = RibbonControlService.HasLabelProperty.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the Id dependency property.</summary>
		public static readonly DependencyProperty IdProperty = RibbonControlService.IdProperty.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the ImageSourceLarge dependency property.</summary>
		public static readonly DependencyProperty ImageSourceLargeProperty = RibbonControlService.ImageSourceLargeProperty.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the ImageSourceSmall dependency property.</summary>
		public static readonly DependencyProperty ImageSourceSmallProperty = RibbonControlService.ImageSourceSmallProperty.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the IsHighlighted dependency property.</summary>
		public static readonly DependencyProperty IsHighlightedProperty = RibbonControlService.IsHighlightedProperty.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the KeyTipAccessText dependency property.</summary>
		public static readonly DependencyProperty KeyTipAccessTextProperty = KeyTipService.KeyTipAccessTextProperty.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the Label dependency property.</summary>
		public static readonly DependencyProperty LabelProperty = RibbonControlService.LabelProperty.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the ScreenTipDescription dependency property.</summary>
		public static readonly DependencyProperty ScreenTipDescriptionProperty = ScreenTipService.ScreenTipDescriptionProperty.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the ScreenTipFooter dependency property.</summary>
		public static readonly DependencyProperty ScreenTipFooterProperty = ScreenTipService.ScreenTipFooterProperty.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the ScreenTipHeader dependency property.</summary>
		public static readonly DependencyProperty ScreenTipHeaderProperty = ScreenTipService.ScreenTipHeaderProperty.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the ScreenTipHelpUri dependency property.</summary>
		public static readonly DependencyProperty ScreenTipHelpUriProperty = ScreenTipService.ScreenTipHelpUriProperty.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the ScreenTipImageSource dependency property.</summary>
		public static readonly DependencyProperty ScreenTipImageSourceProperty = ScreenTipService.ScreenTipImageSourceProperty.AddOwner(typeof(ControlBase));

		/// <summary>Identifies the VariantSize dependency property.</summary>
		public static readonly DependencyProperty VariantSizeProperty = RibbonControlService.VariantSizeProperty.AddOwner(typeof(ControlBase), new FrameworkPropertyMetadata(VariantSize.Medium, OnVariantSizeChanged));

		private RibbonControlService.RibbonControlFlagManager flags = new RibbonControlService.RibbonControlFlagManager();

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

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ControlBase() {
			// Add class handlers
			EventManager.RegisterClassHandler(typeof(ControlBase), FrameworkElement.ContextMenuClosingEvent, new ContextMenuEventHandler(RibbonControlService.RibbonControl_ContextMenuClosingEvent));
			EventManager.RegisterClassHandler(typeof(ControlBase), FrameworkElement.ContextMenuOpeningEvent, new ContextMenuEventHandler(RibbonControlService.RibbonControl_ContextMenuOpeningEvent));

			EventManager.RegisterClassHandler(typeof(ControlBase), ScreenTipClosingEvent, new RoutedEventHandler(OnScreenTipClosingEvent));
			EventManager.RegisterClassHandler(typeof(ControlBase), ScreenTipOpeningEvent, new RoutedEventHandler(OnScreenTipOpeningEvent));

			// Override metadata
			ContextMenuService.ShowOnDisabledProperty.OverrideMetadata(typeof(ControlBase), new FrameworkPropertyMetadata(true));
		}

		void ILogicalParent.AddLogicalChild(object child) { this.AddLogicalChild(child); }
		void ILogicalParent.RemoveLogicalChild(object child) { this.RemoveLogicalChild(child); }

		/// <summary>
		/// Gets whether the control can update its <see cref="RoutedCommandDescriptor.CanExecute"/> state when hidden.
		/// </summary>
		/// <value>Whether the control can update its <see cref="RoutedCommandDescriptor.CanExecute"/> state when hidden.</value>
		protected virtual bool CanUpdateCanExecuteWhenHidden {
			get { return false; }
		}

		bool IRibbonControl.CanUpdateCanExecuteWhenHidden {
			get { return this.CanUpdateCanExecuteWhenHidden; }
		}

		/// <summary>
		/// Coerces the value of the <see cref="CommandParameter"/> dependency property.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> instance whose <see cref="CommandParameter"/> is to be coerced.</param>
		/// <param name="value">The value of the <see cref="CommandParameter"/> dependency property to coerce.</param>
		/// <returns><paramref name="value"/>, if no coercion occurs; otherwise another value.</returns>
		protected virtual object CoerceCommandParameter(DependencyObject obj, object value) {
			return value;
		}

		object IRibbonControl.CoerceCommandParameter(DependencyObject obj, object value) {
			return this.CoerceCommandParameter(obj, value);
		}

        /// <summary>
        /// The <see cref="ICommand"/> associated with the control.
        /// </summary>
        /// <value>The <see cref="ICommand"/> associated with the control.</value>
        public ICommand Command {
            get { return (ICommand)this.GetValue(CommandProperty); }
            set { this.SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// The parameter associated with the <see cref="Command"/>.
        /// </summary>
        /// <value>The parameter associated with the <see cref="Command"/>.</value>
        public object CommandParameter {
            get { return this.GetValue(CommandParameterProperty); }
            set { this.SetValue(CommandParameterProperty, value); }
        }

        /// <summary>
        /// The target element associated with the <see cref="Command"/>.
        /// </summary>
        /// <value>The target element associated with the <see cref="Command"/>.</value>
        public IInputElement CommandTarget {
            get { return (IInputElement)this.GetValue(CommandTargetProperty); }
            set { this.SetValue(CommandTargetProperty, value); }
        }

		/// <summary>
		/// Gets or sets the context in which this control is used.
		/// </summary>
		public ControlContext Context {
			get { return (ControlContext)this.GetValue(ContextProperty); }
			set { this.SetValue(ContextProperty, value); }
		}

        /// <summary>
        /// Gets whether the control has an image.
        /// </summary>
        public bool HasImage {
            get { return (bool)this.GetValue(HasImageProperty); }
            private set { this.SetValue(HasImageProperty, value); }
        }

        bool IRibbonControl.HasImage {
            get { return this.HasImage; }
            set { this.HasImage = value; }
        }

        /// <summary>
        /// Gets whether the control has a label.
        /// </summary>
        public bool HasLabel {
            get { return (bool)this.GetValue(HasLabelProperty); }
            private set { this.SetValue(HasLabelProperty, value); }
        }

        bool IRibbonControl.HasLabel {
            get { return this.HasLabel; }
            set { this.HasLabel = value; }
        }

		/// <summary>
		/// Gets the friendly identifier for this object.
		/// </summary>
		/// <value>The friendly identifier for this object.</value>
		[Localizability(LocalizationCategory.NeverLocalize)]
		public string Id {
			get { return (string)this.GetValue(IdProperty); }
			set { this.SetValue(IdProperty, value); }
		}

		/// <summary>
		/// Gets or sets the image source of the large image to use with this control.
		/// </summary>
		/// <value>The image source of the large image to use with this control.</value>
		public ImageSource ImageSourceLarge {
			get { return (ImageSource)this.GetValue(ImageSourceLargeProperty); }
			set { this.SetValue(ImageSourceLargeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the image source of the small image to use with this control.
		/// </summary>
		/// <value>The image source of the small image to use with this control.</value>
		public ImageSource ImageSourceSmall {
			get { return (ImageSource)this.GetValue(ImageSourceSmallProperty); }
			set { this.SetValue(ImageSourceSmallProperty, value); }
		}

        /// <summary>
        /// Gets or sets whether this control is highlighted.
        /// </summary>
        public bool IsHighlighted {
            get { return (bool)this.GetValue(IsHighlightedProperty); }
            set { this.SetValue(IsHighlightedProperty, value); }
        }

		/// <summary>
		/// Gets or sets the text used to access a key tip.
		/// </summary>
		[Localizability(LocalizationCategory.Text)]
		public string KeyTipAccessText {
			get { return (string)this.GetValue(KeyTipAccessTextProperty); }
			set { this.SetValue(KeyTipAccessTextProperty, value); }
		}

		/// <summary>
		/// Gets or sets the text string that appears on the control.
		/// </summary>
		[Localizability(LocalizationCategory.Label)]
		public string Label {
			get { return (string)this.GetValue(LabelProperty); }
			set { this.SetValue(LabelProperty, value); }
		}

		/// <summary>
		/// Called before the <see cref="AccessKeyManager.AccessKeyPressed"/> event occurs.
		/// </summary>
		/// <param name="e">An <see cref="AccessKeyEventArgs"/> that contains the event data.</param>
		protected override void OnAccessKey(AccessKeyEventArgs e) {
			if (e.IsMultiple)
				base.OnAccessKey(e);
			else
				this.RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.Keyboard));
		}

        /// <summary>
        /// Called when the value of the <see cref="Context"/> dependency property changes.
        /// </summary>
        /// <param name="oldContext">The old value of the <see cref="Context"/> dependency property.</param>
        /// <param name="newContext">The new value of the <see cref="Context"/> dependency property.</param>
        protected virtual void OnContextChanged(ControlContext oldContext, ControlContext newContext) {}

		/// <summary>
		/// Called when the <see cref="ContextProperty"/> value changes.
		/// </summary>
		private static void OnContextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ControlBase source = (ControlBase)d;
			ControlContext oldContext = (ControlContext)e.OldValue;
			ControlContext newContext = (ControlContext)e.NewValue;

			source.OnContextChanged(oldContext, newContext);}

		/// <summary>
		/// Returns an <see cref="AutomationPeer"/> for use by the automation infrastructure.
		/// </summary>
		/// <returns>An <see cref="AutomationPeer"/> for the <see cref="ControlBase"/> object.</returns>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new RibbonControlAutomationPeer(this);
		}

		/// <summary>
		/// Called when a key tip is accessed for the control.
		/// </summary>
		/// <param name="keyTipAccessText">The key tip access text.</param>
		/// <returns>
		/// <c>true</c> if the access key is to be used; otherwise, <c>false</c> if the next set of key tips is supposed to be shown.
		/// </returns>
		protected virtual bool OnKeyTipAccessed(string keyTipAccessText) {
			return true;
		}

		bool IRibbonControl.OnKeyTipAccessed(string keyTipAccessText) {
			return this.OnKeyTipAccessed(keyTipAccessText);
		}

		/// <summary>
		/// Raises the <see cref="Click"/> event.
		/// </summary>
		/// <param name="e">A <see cref="ExecuteRoutedEventArgs"/> that contains the event data.</param>
		protected virtual void OnClick(ExecuteRoutedEventArgs e) {
			e.RoutedEvent = ControlBase.ClickEvent;
			e.Source = this;
			this.RaiseEvent(e);
			RibbonCommand.ExecuteCommandSource(this);
		}

		/// <summary>
		/// Raises the <see cref="PreviewClick"/> event and then the <see cref="Click"/> event.
		/// </summary>
		/// <param name="e">An <see cref="ExecuteRoutedEventArgs"/> that contains the event data.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
		public void RaiseClickEvent(ExecuteRoutedEventArgs e) {
			// Raise the preview event, wait, and then raise the normal event with its own arguments
			ExecuteRoutedEventArgs clickArgs = new ExecuteRoutedEventArgs(e.Reason);
			this.OnPreviewClick(e);
			this.Dispatcher.BeginInvoke(DispatcherPriority.Render, new DispatcherOperationCallback(delegate(object arg) {
				this.OnClick(clickArgs);
				return null;
			}), true);
		}

		/// <summary>
		/// Called when the command changes.
		/// </summary>
		/// <param name="oldCommand">The old command.</param>
		/// <param name="newCommand">The new command.</param>
		protected virtual void OnCommandChanged(ICommand oldCommand, ICommand newCommand) {}

		/// <summary>
		/// Called when the <see cref="Command"/> changes.
		/// </summary>
		/// <param name="oldCommand">The old command.</param>
		/// <param name="newCommand">The new command.</param>
		void IRibbonControl.OnCommandChanged(ICommand oldCommand, ICommand newCommand) {
			this.OnCommandChanged(oldCommand, newCommand);
		}

		/// <summary>
		/// Raises the <see cref="PreviewClick"/> event.
		/// </summary>
		/// <param name="e">A <see cref="ExecuteRoutedEventArgs"/> that contains the event data.</param>
        protected virtual void OnPreviewClick(ExecuteRoutedEventArgs e) {
			e.RoutedEvent = ControlBase.PreviewClickEvent;
			e.Source = this;
			this.RaiseEvent(e);
		}

		/// <summary>
		/// Called when any dependency property changes.
		/// </summary>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
			if (e.Property == UIElement.IsVisibleProperty)
				RibbonControlService.CoerceRibbonControlCommandValues(this, this.Command, this.Command);

			base.OnPropertyChanged(e);
		}

		/// <summary>
		/// Occurs before any screen tip is closed.
		/// </summary>
		/// <param name="e">A <see cref="RoutedEventArgs"/> that contains the event data.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId="OnScreen")]
		protected virtual void OnScreenTipClosing(RoutedEventArgs e) {}

		/// <summary>
		/// Occurs before a screen tip is shown for this <see cref="ControlBase"/>.
		/// </summary>
		/// <param name="e">A <see cref="RoutedEventArgs"/> that contains the event data.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId="OnScreen")]
		protected virtual void OnScreenTipOpening(RoutedEventArgs e) {}

		/// <summary>
		/// Called when the <see cref="ScreenTipClosingEvent"/> attached event reaches an element in its route that is derived from this class.
		/// </summary>
		/// <param name="sender">Object that fires the event.</param>
		/// <param name="e">Event data for the event.</param>
		private static void OnScreenTipClosingEvent(object sender, RoutedEventArgs e) {
			((ControlBase)sender).OnScreenTipClosing(e);
		}

		/// <summary>
		/// Called when the <see cref="ScreenTipOpeningEvent"/> attached event reaches an element in its route that is derived from this class.
		/// </summary>
		/// <param name="sender">Object that fires the event.</param>
		/// <param name="e">Event data for the event.</param>
		private static void OnScreenTipOpeningEvent(object sender, RoutedEventArgs e) {
			((ControlBase)sender).OnScreenTipOpening(e);
		}

		/// <summary>
		/// Called when the value of the <see cref="VariantSize"/> dependency property changes.
		/// </summary>
		/// <param name="oldVariantSize">The old value of the <see cref="VariantSize"/> dependency property.</param>
		/// <param name="newVariantSize">The new value of the <see cref="VariantSize"/> dependency property.</param>
		protected virtual void OnVariantSizeChanged(VariantSize oldVariantSize, VariantSize newVariantSize) {}

		/// <summary>
		/// Called when the <see cref="VariantSizeProperty"/> value changes.
		/// </summary>
		private static void OnVariantSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ControlBase source = (ControlBase)d;
			VariantSize oldVariantSize = (VariantSize)e.OldValue;
			VariantSize newVariantSize = (VariantSize)e.NewValue;

			source.OnVariantSizeChanged(oldVariantSize, newVariantSize);
		}

		/// <summary>
		/// Gets or sets the description displayed in the screen tip.
		/// </summary>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipDescription {
			get { return this.GetValue(ScreenTipDescriptionProperty); }
			set { this.SetValue(ScreenTipDescriptionProperty, value); }
		}

		/// <summary>
		/// Gets or sets the footer displayed in the screen tip.
		/// </summary>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipFooter {
			get { return this.GetValue(ScreenTipFooterProperty); }
			set { this.SetValue(ScreenTipFooterProperty, value); }
		}

		/// <summary>
		/// Gets or sets the header displayed in the screen tip.
		/// </summary>
		[Localizability(LocalizationCategory.ToolTip)]
		public object ScreenTipHeader {
			get { return this.GetValue(ScreenTipHeaderProperty); }
			set { this.SetValue(ScreenTipHeaderProperty, value); }
		}

		/// <summary>
		/// Gets or sets the URI to a help file associated with the screen tip.
		/// </summary>
		public Uri ScreenTipHelpUri {
			get { return (Uri)this.GetValue(ScreenTipHelpUriProperty); }
			set { this.SetValue(ScreenTipHelpUriProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="ImageSource"/> of the image displayed with the screen tip.
		/// </summary>
		public ImageSource ScreenTipImageSource {
			get { return (ImageSource)this.GetValue(ScreenTipImageSourceProperty); }
			set { this.SetValue(ScreenTipImageSourceProperty, value); }
		}

		/// <summary>
		/// Returns a <see cref="String"/> that represents the current <see cref="Object"/>.
		/// </summary>
		/// <returns>A <see cref="String"/> that represents the current <see cref="Object"/>.</returns>
		public override string ToString() {
			return this.GetType().Name + ": " + this.Label + "";
		}

		/// <summary>
		/// Updates the <see cref="RoutedCommandDescriptor.CanExecute"/> state of the control.
		/// </summary>
		protected virtual void UpdateCanExecute() { }

		void IRibbonControl.UpdateCanExecute() {
			this.UpdateCanExecute();
		}

		#region IRibbonControl

		void IRibbonControl.CoerceValue(DependencyProperty dependencyProperty) {
			this.CoerceValue(dependencyProperty);
		}

		EventHandler IRibbonControl.CommandCanExecuteHandler {
			get { return commandCanExecuteHandler; }
			set { commandCanExecuteHandler = value; }
		}

		RibbonControlService.RibbonControlFlagManager IRibbonControl.Flags {
			get { return flags; }
		}

		bool IRibbonControl.IsVisible {
			get { return this.IsVisible; }
		}

		void IRibbonControl.OnCommandCanExecuteChanged(object sender, EventArgs e) {
			this.UpdateCanExecute();
		}

		void IRibbonControl.OnProvidingSourcePropertyChanged(object sender, PropertyChangedEventArgs e) {
			RibbonControlService.UpdateFromCommand(this);
		}

		#endregion

		/// <summary>
		/// Gets the variant size, which will be used when looking up the appropriate <see cref="Style"/> to display the control.
		/// </summary>
		/// <value>The variant size.</value>
		public VariantSize VariantSize {
			get { return (VariantSize)this.GetValue(VariantSizeProperty); }
			set { this.SetValue(VariantSizeProperty, value); }
		}

		private EventHandler commandCanExecuteHandler;
	}
}
