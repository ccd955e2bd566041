using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
  /// <summary>
  /// Represents a top-level item in a <see cref="Ribbon"/> that contains a collection of subordinate <b>Tab</b> controls.
  /// </summary>
  
  [TemplatePart(Name="PART_Label", Type=typeof(Control))]
  public class ContextualTabGroup : ItemsControlBase {

    // Constants
    private const String PART_Label = "PART_Label";
    
    // Fields
    private Size idealSize;
    private Double tabAdditionalPadding = -1;
    
    // Events
    /// <summary>
    /// Identifies the <see cref="IsActiveChanged"/> routed event.
    /// </summary>

    public static readonly RoutedEvent IsActiveChangedEvent = EventManager.RegisterRoutedEvent("IsActiveChanged", RoutingStrategy.Bubble, typeof(EventHandler<BooleanPropertyChangedRoutedEventArgs>), typeof(ContextualTabGroup));

    // Dependency properties
    /// <summary>
    /// Identifies the <see cref="Color"/> dependency property.
    /// </summary>

    public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(ContextualTabGroup), new FrameworkPropertyMetadata(Colors.Red, new PropertyChangedCallback(OnColorChanged)));

    /// <summary>
    /// Identifies the <see cref="IsActive"/> dependency property.
    /// </summary>

    public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive", typeof(Boolean), typeof(ContextualTabGroup), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnIsActiveChanged)));

    // Constructors
    /// <summary>
    /// Initializes the <see cref="ContextualTabGroup"/> class.
    /// </summary>

    static ContextualTabGroup() {
      EventManager.RegisterClassHandler(typeof(ContextualTabGroup), IsActiveChangedEvent, new EventHandler<BooleanPropertyChangedRoutedEventArgs>(OnIsActiveChangedEvent));
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ContextualTabGroup"/> class.
    /// </summary>

    public ContextualTabGroup() {
    }

    /// <summary>
    /// Occurs after the IsActive property has changed.
    /// </summary>
    
    [Description("Occurs after the IsActive property has changed.")]
    public event EventHandler<BooleanPropertyChangedRoutedEventArgs> IsActiveChanged {
      add { AddHandler(IsActiveChangedEvent, value); }
      remove { RemoveHandler(IsActiveChangedEvent, value); }
    }

    /// <summary>
    /// Gets the ideal size of the control.
    /// </summary>
    /// <value>The ideal size of the control.</value>

    internal Size IdealSize {
      get {
        return this.idealSize;
      }
    }

    /// <summary>
    /// Gets the label control from the template.
    /// </summary>
    /// <value>The label control from the template.</value>

    private Control LabelControl {
      get {
        return (Control)this.GetTemplateChild(PART_Label);
      }
    }

    /// <summary>
    /// Called when <see cref="Color"/> has changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> object that contains the event data.</param>
    
    private static void OnColorChanged(object sender, DependencyPropertyChangedEventArgs e) {
      foreach (Object item in ((ContextualTabGroup)sender).Items) {
        Tab tab = item as Tab;
        if (tab != null)
          tab.TintColor = ((ContextualTabGroup)sender).Color;
      }
    }

    /// <summary>
    /// Called when <see cref="IsActive"/> has changed.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> object that contains the event data.</param>

    private static void OnIsActiveChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
      ContextualTabGroup contextualTabGroup = (ContextualTabGroup)sender;
      contextualTabGroup.Visibility = (contextualTabGroup.IsActive ? Visibility.Visible : Visibility.Collapsed);
      contextualTabGroup.OnIsActiveChangedInternal();

      BooleanPropertyChangedRoutedEventArgs args = new BooleanPropertyChangedRoutedEventArgs(IsActiveChangedEvent, (Boolean)e.OldValue, (Boolean)e.NewValue);
      contextualTabGroup.RaiseEvent(args);
    }
    
    /// <summary>
    /// Called when the <see cref="IsActiveChanged"/> event is raised.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">A <see cref="BooleanPropertyChangedRoutedEventArgs"/> that contains the event data.</param>
    
    private static void OnIsActiveChangedEvent(object sender, BooleanPropertyChangedRoutedEventArgs e) {
      ContextualTabGroup control = (ContextualTabGroup)sender;
      control.OnIsActiveChanged(e);
    }

    /// <summary>
    /// Invalidates the layout of the owner ribbon's tab strip.
    /// </summary>
    /// <param name="d">The sender.</param>
    /// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> object that contains the event data.</param>
    
    private static void OnIsSelectedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      ContextualTabGroup contextualTabGroup = (ContextualTabGroup)d;
      if (contextualTabGroup.IsVisible == false) return;
      Ribbon ribbon = contextualTabGroup.Parent as Ribbon;
      if (ribbon == null) return;
      contextualTabGroup.InvalidateMeasure();
      TabStrip tabStrip = ribbon.TabStrip;
      if (tabStrip != null) {
        tabStrip.InvalidateMeasure();
        tabStrip.UpdateLayout();
      }
      ribbon.UpdateTabsAndElementsSize(true);
    }
    
    /// <summary>
    /// Called after <see cref="IsActive"/> has changed.
    /// </summary>
    
    private void OnIsActiveChangedInternal() {
      Ribbon ribbon = Ribbon.GetAncestorRibbon(this);
      if (ribbon != null) ribbon.UpdateActiveTabs();
    }

    /// <summary>
    /// Gets the tab additional padding.
    /// </summary>
    /// <value>The tab additional padding.</value>

    internal Double TabAdditionalPadding {
      get {
        if (tabAdditionalPadding == -1) this.MeasureCore(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
        return this.tabAdditionalPadding;
      }
    }

    /// <summary>
    /// Updates the visual data.
    /// </summary>
    /// <param name="isGlowVisible"><c>true</c> if the label glow should be shown; otherwise, <c>false</c>.</param>
    /// <param name="useDarkGlow"><c>true</c> if the label glow should be dark; otherwise, <c>false</c>.</param>

    internal void UpdateVisualData(Boolean isGlowVisible, Boolean useDarkGlow) {
      if (this.LabelControl == null) return;

      OuterGlowBitmapEffect outerGlowBitmapEffect = this.LabelControl.BitmapEffect as OuterGlowBitmapEffect;
      if (isGlowVisible) {
        if (RibbonUtility.IsInDesignMode()) useDarkGlow = false;
        if (outerGlowBitmapEffect == null) {
          outerGlowBitmapEffect = new OuterGlowBitmapEffect();
          outerGlowBitmapEffect.GlowColor = useDarkGlow ? Colors.Black : Colors.White;
          outerGlowBitmapEffect.GlowSize = 7;
          outerGlowBitmapEffect.Opacity = 0.7;
          this.LabelControl.BitmapEffect = outerGlowBitmapEffect;
        }
        else
          outerGlowBitmapEffect.GlowColor = useDarkGlow ? Colors.Black : Colors.White;
      }
      else if (this.LabelControl.BitmapEffect != null) {
        this.LabelControl.BitmapEffect = null;
      }
    }

    /// <summary>
    /// Gets or sets the color for the group.
    /// </summary>
    /// <returns>The color.</returns>

    public Color Color {
      get {
        return (Color)this.GetValue(ColorProperty);
      }
      set {
        this.SetValue(ColorProperty, value);
      }
    }

    /// <summary>
    /// Gets or sets whether the contextual tab group is active.
    /// </summary>
    /// <value>A value indicating whether the contextual tab group is active.</value>

    public Boolean IsActive {
      get {
        return (Boolean)this.GetValue(IsActiveProperty);
      }
      set {
        this.SetValue(IsActiveProperty, value);
      }
    }

    /// <summary>
    /// Override this method to refresh the ideal size.
    /// </summary>
    /// <param name="availableSize">The available size.</param>
    /// <returns>The size of the control.</returns>

    protected override Size MeasureOverride(Size availableSize) {
      this.idealSize = base.MeasureOverride(new Size(Double.PositiveInfinity, Double.PositiveInfinity));

      Typeface typeface = new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch);

      String label = this.Label;
      if (label == null) label = String.Empty;
      FormattedText formattedText = FormattedTextHelper.Create(this, label, CultureInfo.CurrentCulture, this.FlowDirection, typeface, this.FontSize, Brushes.Black);
      this.idealSize = new Size(8 + formattedText.WidthIncludingTrailingWhitespace + 8, this.idealSize.Height);

      Double totalMaxWidth = 0;
      foreach (Tab tab in this.Items) {
        if (!(tab.IsMeasureValid)) tab.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
        totalMaxWidth += tab.IdealMaxWidth;
      }

      this.tabAdditionalPadding = Math.Max(0, this.idealSize.Width - totalMaxWidth);
      this.idealSize.Width = Math.Max(this.idealSize.Width, totalMaxWidth);
      return new Size(Math.Min(this.idealSize.Width, availableSize.Width), this.idealSize.Height);
    }
    
    /// <summary>
    /// Called when the <see cref="IsActiveChanged"/> event is raised.
    /// </summary>
    /// <param name="e">A <see cref="BooleanPropertyChangedRoutedEventArgs"/> that contains the event data.</param>

    protected virtual void OnIsActiveChanged(BooleanPropertyChangedRoutedEventArgs e) {
    }
    
    /// <summary>
    /// Raises the <see cref="M:ItemsControl.ItemsChanged"/> event.
    /// </summary>
    /// <param name="e">Arguments of the event being raised.</param>

    protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e) {
      base.OnItemsChanged(e);

      switch (e.Action) {
        case NotifyCollectionChangedAction.Add:
        case NotifyCollectionChangedAction.Replace:
          foreach (Object obj in e.NewItems) {
            IVariantControl variantControl = obj as IVariantControl;
            if (variantControl == null) variantControl = this.ItemContainerGenerator.ContainerFromItem(obj) as IVariantControl;
            if (variantControl != null) variantControl.Context = ControlContext.RibbonTab;
          }
          break;

        case NotifyCollectionChangedAction.Reset:
          foreach (Object item in this.Items) {
            IVariantControl variantControl = item as IVariantControl;
            if (variantControl == null) variantControl = this.ItemContainerGenerator.ContainerFromItem(item) as IVariantControl;
            if (variantControl != null) variantControl.Context = ControlContext.RibbonTab;
          }
          break;
      }

      this.InvalidateMeasure();
      this.OnIsActiveChangedInternal();
    }

    /// <summary>
    /// Called when the left mouse button is released while the mouse pointer is over this item.
    /// </summary>
    /// <param name="e">The event data.</param>

    protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
      if (this.Items.Count > 0) {
        Tab tab = (Tab)this.Items[0];
        this.RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.Mouse));
        tab.RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.Mouse));
      }
      
      base.OnMouseLeftButtonUp(e);
    }

    /// <summary>
    /// Called when the items are being validated.
    /// </summary>
    /// <param name="items">The items.</param>

    protected override void OnValidateItems(IList items) {
      foreach (Object item in items) {
        if (!(item is Tab)) throw new ArgumentException(RibbonUtility.GetResourceManager().GetString("ExceptionContextualTabGroupContentType"));
      }
    }

    /// <summary>
    /// Returns a <see cref="System.String"/> representing this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> representing this instance.
    /// </returns>

    public override String ToString() {
      return this.GetType().Name + " (" + this.Label + ")";
    }

    /// <summary>
    /// Updates the can execute value of the control.
    /// </summary>

    protected override void UpdateCanExecute() {
      base.UpdateCanExecute();
      if (this.Command != null) this.IsEnabled = RibbonCommand.CanExecuteCommandSource(this);
    }

  }

}
