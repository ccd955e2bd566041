using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.Collections;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using ButtonBase = System.Windows.Controls.Primitives.ButtonBase;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>
	/// Represents an ordered collection of <see cref="Primitives.IRibbonControl"/> instances that are considered a related group in the <see cref="Ribbon"/> context.
	/// </summary>
	[TemplatePart(Name = PART_DialogLauncherButton, Type = typeof(System.Windows.Controls.Button))]
	[TemplatePart(Name = PART_Popup, Type = typeof(Popup))]
	[TemplatePart(Name = PART_ResizeGrip, Type = typeof(Thumb))]
	public class Group : ItemsControlBase, ICommandSource, IPopupAnchor {
		
		private class FlagManager {
			internal bool Get(Flags flag) => ((this.flags & flag) == flag);
			internal void Set(Flags flag, bool value) {
				if (value)
					this.flags = this.flags | flag;
				else
					this.flags = this.flags & ~flag;
			}

			private Flags flags;
		}

		private FlagManager flagManager = new FlagManager();
		private GroupVariantCollection variants = new GroupVariantCollection();

		// Constants
		private const string PART_DialogLauncherButton = "PART_DialogLauncherButton";
		private const string PART_Popup = "PART_Popup";
		private const string PART_ResizeGrip = "PART_ResizeGrip";

		private PopupCloseReason lastCloseReason;
		private int variantInnerIndex;
		private double[][] variantInnerWidths;

		// Events
		/// <summary>
		/// Occurs when the value of the <see cref="IsPopupOpen"/> property changes.
		/// </summary>
		[Description("Occurs when the value of the IsPopupOpen property changes.")]
		public event RoutedEventHandler PopupClosed { add { AddHandler(PopupClosedEvent, value); } remove { RemoveHandler(PopupClosedEvent, value); } }
		/// <summary>
		/// Identifies the <see cref="PopupClosed"/> routed event.
		/// </summary>
		public static readonly RoutedEvent PopupClosedEvent = PopupControlService.PopupClosedEvent.AddOwner(typeof(Group));

		/// <summary>
		/// Occurs when the value of the <see cref="IsPopupOpen"/> property changes.
		/// </summary>
		[Description("Occurs when the value of the IsPopupOpen property changes.")]
		public event RoutedEventHandler PopupOpened { add { AddHandler(PopupOpenedEvent, value); } remove { RemoveHandler(PopupOpenedEvent, value); } }
		/// <summary>
		/// Identifies the <see cref="PopupOpened"/> routed event.
		/// </summary>
		public static readonly RoutedEvent PopupOpenedEvent = PopupControlService.PopupOpenedEvent.AddOwner(typeof(Group));

		/// <summary>
		/// Occurs before the value of the <see cref="IsPopupOpen"/> property changes.
		/// </summary>
		[Description("Occurs before the value of the IsPopupOpen property changes.")]
		public event EventHandler<QuaneniaSoftware.Windows.CancelRoutedEventArgs> PopupOpening { add { AddHandler(PopupOpeningEvent, value); } remove { RemoveHandler(PopupOpeningEvent, value); } }
		/// <summary>
		/// Identifies the <see cref="PopupOpening"/> routed event.
		/// </summary>
		public static readonly RoutedEvent PopupOpeningEvent = PopupControlService.PopupOpeningEvent.AddOwner(typeof(Group));

		// Dependency Properties
		private static readonly DependencyPropertyKey IsLabelCollapsiblePropertyKey = DependencyProperty.RegisterReadOnly(
			"IsLabelCollapsible",
			typeof(bool),
			typeof(Group),
			new FrameworkPropertyMetadata(true)
			);

		/// <summary>
		/// Identifies the <see cref="DialogLauncherKeyTipAccessText"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DialogLauncherKeyTipAccessTextProperty = DependencyProperty.Register(
			"DialogLauncherKeyTipAccessText",
			typeof(string),
			typeof(Group),
			new FrameworkPropertyMetadata(null)
			);

		/// <summary>
		/// Identifies the <see cref="IsCollapsible"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsCollapsibleProperty = DependencyProperty.Register(
			"IsCollapsible",
			typeof(bool),
			typeof(Group),
			new FrameworkPropertyMetadata(true)
			);

		/// <summary>
		/// Identifies the <see cref="IsLabelCollapsible"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsLabelCollapsibleProperty = IsLabelCollapsiblePropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="IsPopupOpen"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsPopupOpenProperty = PopupControlService.IsPopupOpenProperty.AddOwner(typeof(Group), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));
		
		/// <summary>
		/// Initializes the <see cref="Group"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static Group() {
			Control.IsTabStopProperty.OverrideMetadata(typeof(Group), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(Group), new FrameworkPropertyMetadata(typeof(Group)));
			ItemsControlBase.VariantSizeProperty.OverrideMetadata(typeof(Group), new FrameworkPropertyMetadata(VariantSize.Large, new PropertyChangedCallback(OnVariantSizeChanged)));

			CloneService.CanCloneToQuickAccessToolBarProperty.OverrideMetadata(typeof(Group), new FrameworkPropertyMetadata(true));
			KeyTipService.IsKeyTipScopeProperty.OverrideMetadata(typeof(Group), new FrameworkPropertyMetadata(false, null, new CoerceValueCallback(IsKeyTipScope_CoerceValue)));
			ScreenTipService.ScreenTipIsEnabledProperty.OverrideMetadata(typeof(Group), new FrameworkPropertyMetadata(false));
			UIElement.FocusableProperty.OverrideMetadata(typeof(Group), new FrameworkPropertyMetadata(false));
		}
		
		bool IPopupAnchor.IgnoreNextLeftRelease { get { return this.flagManager.Get(Flags.IgnoreNextLeftRelease); } set { this.flagManager.Set(Flags.IgnoreNextLeftRelease, value); } }
		bool IPopupAnchor.IgnoreNextRightRelease { get { return this.flagManager.Get(Flags.IgnoreNextRightRelease); } set { this.flagManager.Set(Flags.IgnoreNextRightRelease, value); } }
		PopupCloseReason IPopupAnchor.LastCloseReason { get { return this.lastCloseReason; } set { this.lastCloseReason = value; } }
		void IPopupAnchor.OnPopupClosed() { this.OnPopupClosed(); }
		void IPopupAnchor.OnPopupOpened() { this.OnPopupOpened(); }
		bool IPopupAnchor.OnPopupOpening() { return this.OnPopupOpening(); }
		Popup IPopupAnchor.Popup { get { return (Popup)this.GetTemplateChild(Group.PART_Popup); } }
		bool IPopupAnchor.PopupOpenedWithMouse { get { return this.flagManager.Get(Flags.PopupOpenedWithMouse); } set { this.flagManager.Set(Flags.PopupOpenedWithMouse, value); } }
		Thumb IPopupAnchor.ResizeGrip { get { return (Thumb)this.GetTemplateChild(Group.PART_ResizeGrip); } }

		/// <summary>
		/// Coerces the key tip scope so that a collapsed <see cref="Group"/> is always a key tip scope.
		/// </summary>
		/// <param name="d">The <see cref="DependencyObject"/> whose value is coerced.</param>
		/// <param name="baseValue">The base value.</param>
		private static object IsKeyTipScope_CoerceValue(DependencyObject d, object baseValue) {
			Group group = d as Group;
			if (group != null) {
				if (group.VariantSize == VariantSize.Collapsed)
					return true;
			}
			return baseValue;
		}

		/// <summary>
		/// Gets the <see cref="System.Windows.Controls.Button"/> in the template.
		/// </summary>
		/// <value>The <see cref="System.Windows.Controls.Button"/> in the template.</value>
		private System.Windows.Controls.Button DialogLauncherButton {
			get => (System.Windows.Controls.Button)this.GetTemplateChild(Group.PART_DialogLauncherButton);
		}

		/// <summary>
		/// Gets the key tip screen location.
		/// </summary>
		/// <param name="keyTipSize">The <see cref="Size"/> of the key tip.</param>
		/// <param name="ownerElement">The owning <see cref="UIElement"/>.</param>
		/// <param name="point">The screen <see cref="Point"/> for the key tip targeting.</param>
		private static Point GetKeyTipScreenLocation(Size keyTipSize, UIElement ownerElement, Point point) {
			ButtonBase button = (ButtonBase)ownerElement;
			Group group = button.TemplatedParent as Group;
			if (group != null) {
				GeneralTransform transform = null;
				if (group.VariantSize == VariantSize.Collapsed) {
					// When collapsed, the button is located within the popup
					Popup popup = ((IPopupAnchor)group).Popup;
					if ((popup != null) && (popup.Child != null))
						transform = popup.Child.TransformToDescendant(button);
				}
				else
					transform = group.TransformToDescendant(button);

				if (transform != null) {
					Rect ownerRect = transform.TransformBounds(new Rect(new Point(0, 0), group.RenderSize));
					bool isCollapsed = (group.VariantSize == VariantSize.Collapsed);
					if ((!isCollapsed) && (BrowserInteropHelper.IsBrowserHosted))
						isCollapsed = group.IsOnMinimizedRibbonPopup;
					point.Y = KeyTipService.GetKeyTipTopOffsetForRow(ownerRect, keyTipSize, isCollapsed, 'D');
				}
			}
			return point;
		}

		/// <summary>
		/// Gets the number of inner steps of the specified variant size.
		/// </summary>
		/// <param name="size">The <see cref="VariantSize"/> to get the value from.</param>
		/// <returns>An <see cref="int"/>.</returns>
		internal int GetVariantInnerLength(VariantSize size) {
			return this.variantInnerWidths[(int)size].Length;
		}

		/// <summary>
		/// Gets the last variant, in priority order, whose priority does not exceed the specified level.
		/// </summary>
		internal GroupVariant GetVariantAtPriorityLevel(int priorityLevel) {
			GroupVariant result = new GroupVariant();
			GroupVariant[] variants = new GroupVariant[this.variants.Count];
			this.variants.CopyTo(variants, 0);
			Array.Sort(variants, new GroupVariant.PriorityComparer());
			foreach (GroupVariant gv in variants) {
				if (gv.Priority > priorityLevel)
					break;
				result = gv;
			}
			return result;
		}

		/// <summary>
		/// Gets the variant width at the step index.
		/// </summary>
		/// <param name="size">The desired <see cref="VariantSize"/>.</param>
		/// <param name="stepIndex">The zero-based step index in the returned variant.</param>
		/// <returns>A <see cref="Double"/>.</returns>
		internal double GetVariantInnerWidth(VariantSize size, int stepIndex) {
			if (this.variantInnerWidths == null)
				return 0;

			stepIndex = Math.Min(stepIndex, this.variantInnerWidths[(int)size].Length - 1);
			double result = this.variantInnerWidths[(int)size][stepIndex];
			if (double.IsNaN(result)) {
				// The size was not measured, so use the smallest width of the same or larger variants
				result = Math.Max(0, this.variantInnerWidths[(int)VariantSize.Large][stepIndex]);
				
				foreach (GroupVariant gv in this.variants) {
					if (gv.Size >= size) {
						result = Math.Max(0, Math.Min(result, this.variantInnerWidths[(int)gv.Size][stepIndex]));
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Invalidates the variant information for the <see cref="Group"/>.
		/// </summary>
		private void InvalidateVariants(bool forceUpdate) {
			this.flagManager.Set(Flags.AreVariantsValid, false);

			GroupPresenter groupPresenter = ItemsControl.ItemsControlFromItemContainer(this) as GroupPresenter;
			if (groupPresenter != null)
				groupPresenter.InvalidateVariants(forceUpdate);
		}

		/// <summary>
		/// Gets whether the <see cref="Group"/> is in the process of changing its <see cref="ItemsControlBase.VariantSize"/> property.
		/// </summary>
		internal bool IsChangingVariantSize { get { return this.flagManager.Get(Flags.IsChangingVariantSize); } }

		/// <summary>
		/// Gets whether the <see cref="Group"/> is on a <see cref="Ribbon"/> that is minimized and could cause the <see cref="Group"/> to be placed into the <see cref="VariantSize.Collapsed"/> size.
		/// </summary>
		internal bool IsOnMinimizedRibbonPopup {
			get {
				Ribbon ribbon = PopupControlService.GetRibbonPopupAnchor(this) as Ribbon;
				return ((ribbon != null) ? ribbon.IsMinimized : false);
			}
		}
		
		/// <summary>
		/// Analyzes the items in the group and measures the widths of its variants.
		/// </summary>
		/// <param name="useDefaultVariants">Whether the default variants should be measured instead of the <see cref="Variants"/>.</param>
		internal void ResetVariants(bool useDefaultVariants) {
			if (this.flagManager.Get(Flags.AreVariantsValid))
				return;

			this.flagManager.Set(Flags.IsResettingVariants, true); 
			try {
				VariantSize originalVariantSize = VariantSize;
				int originalVariantInnerIndex = variantInnerIndex;
				bool originalIsLabelCollapsible = IsLabelCollapsible;

				// Get the galleries that can change their width
				int mediumStepCount = 1;
				int largeStepCount = 2;
				List<RibbonGallery> residentGalleries = new List<RibbonGallery>();
				foreach (object item in Items) {
					RibbonGallery gallery = item as RibbonGallery;
					if ((gallery != null)
						&& ((gallery.MediumVariantColumnCount < gallery.LargeVariantColumnCount) || (gallery.CanAutoSize)))
						residentGalleries.Add(gallery);
				}

				// Generate factors
				foreach (RibbonGallery gallery in residentGalleries) {
					if (gallery.MediumVariantColumnCount < gallery.LargeVariantColumnCount)
						mediumStepCount = Math.Max(mediumStepCount, gallery.LargeVariantColumnCount - gallery.MediumVariantColumnCount + 1);
					if (gallery.CanAutoSize)
						largeStepCount = Math.Min(Math.Max(largeStepCount, gallery.Items.Count - gallery.LargeVariantColumnCount + 2), 20);
				}

				// Allocate the inner widths
				this.variantInnerWidths = new double[4][];
				for (int size = 0; size < variantInnerWidths.Length; size++) {
					// Determine the step count in the current variant
					int innerStepCount = 1;
					VariantSize currentSize = (VariantSize)size;
					switch (currentSize) {
						case VariantSize.Medium:
							innerStepCount = mediumStepCount;
							break;
						case VariantSize.Large:
							innerStepCount = largeStepCount;
							break;							
					}
					
					this.variantInnerWidths[size] = new double[innerStepCount];
					for (this.variantInnerIndex = 0; this.variantInnerIndex < innerStepCount; this.variantInnerIndex++)
						this.variantInnerWidths[size][this.variantInnerIndex] = double.NaN;
				}

				// Generate variants
				bool hasCollapsedVariant = false;
				GroupVariantCollection measureVariants = new GroupVariantCollection();
				measureVariants.Add(new GroupVariant(0, VariantSize.Large));
				if (useDefaultVariants) {
					measureVariants.Add(new GroupVariant(0, VariantSize.Medium));
					measureVariants.Add(new GroupVariant(0, VariantSize.Small));
				}
				else {
					foreach (GroupVariant variant in this.variants) {
						measureVariants.Add(variant);
						if (variant.Size == VariantSize.Collapsed)
							hasCollapsedVariant = true;
					}
				}

				// Add a collapsed variant if possible
				if ((!hasCollapsedVariant) && (this.IsCollapsible)) {
					measureVariants.Add(new GroupVariant(0, VariantSize.Collapsed));
				}

				// Compute the inner widths
				foreach (GroupVariant gv in measureVariants) {
					double desiredInnerWidth;
					switch (gv.Size) {
						case VariantSize.Medium:
							gv.StepCount = mediumStepCount;
							desiredInnerWidth = 20000;
							break;
						case VariantSize.Large:
							gv.StepCount = largeStepCount;
							desiredInnerWidth = 30000;
							break;
						default:
							gv.StepCount = 1;
							desiredInnerWidth = 10000;
							break;
					}

					// Measure the first step with a collapsible label
					SetVariantSize(gv.Size, 0, true);
					UpdateLayout();
					Measure(new Size(desiredInnerWidth, double.PositiveInfinity));
					variantInnerWidths[(int)gv.Size][0] = DesiredSize.Width;
					int stepIndex = 1;

					if (gv.Size == VariantSize.Large) {
						// Measure the second step with a label that is not collapsible
						SetVariantSize(gv.Size, stepIndex, false);
						UpdateLayout();
						Measure(new Size(desiredInnerWidth + 10000, double.PositiveInfinity));
						variantInnerWidths[(int)gv.Size][stepIndex++] = DesiredSize.Width;
					}

					// Estimate the remaining steps by widening the galleries
					while (stepIndex < gv.StepCount) {
						variantInnerWidths[(int)gv.Size][stepIndex] = variantInnerWidths[(int)gv.Size][stepIndex - 1];
						foreach (RibbonGallery gallery in residentGalleries) {
							if ((gv.Size != VariantSize.Large) || (gallery.Items.Count >= gallery.LargeVariantColumnCount + stepIndex - 1))
								variantInnerWidths[(int)gv.Size][stepIndex] += gallery.ItemSize.Width;
						}
						stepIndex++;
					}
				}

				this.flagManager.Set(Flags.AreVariantsValid, true);
				this.IsLabelCollapsible = originalIsLabelCollapsible;
				SetVariantSize(originalVariantSize, originalVariantInnerIndex, originalIsLabelCollapsible);
				UpdateLayout();
			}
			finally {
				this.flagManager.Set(Flags.IsResettingVariants, false);
			}
		}

		/// <summary>
		/// Gets the minimum size variant.
		/// </summary>
		internal VariantSize MinimumVariantSize {
			get {
				if (this.IsCollapsible)
					return VariantSize.Collapsed;
				if (this.variants.Count == 0)
					return VariantSize.Small;
				
				VariantSize result = VariantSize.Large;
				foreach (GroupVariant gv in this.variants) {
					if (gv.Size < result) {
						result = gv.Size;
					}
				}
				return result;
			}
		}

		/// <summary>
		/// Called when the value of the <see cref="ItemsControlBase.VariantSize"/> property of this instance changes.
		/// </summary>
		/// <param name="d">The <see cref="DependencyObject"/> that was changed.</param>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> instance containing information about the change.</param>
		private static void OnVariantSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			Group element = (Group)d;
			element.CoerceValue(KeyTipService.IsKeyTipScopeProperty);
		}

		/// <summary>
		/// Applies the variant size to the specified item.
		/// </summary>
		private void SetItemBindings(IVariantControl element) {
			if ((element is RibbonGallery) || (element is StackPanel) || (element is RowPanel)) {
				Binding variantSizeBinding = new Binding("VariantSize");
				variantSizeBinding.Source = this;
				variantSizeBinding.Converter = new GroupItemVariantSizeConverter();
				((FrameworkElement)element).SetBinding(ControlBase.VariantSizeProperty, variantSizeBinding);
			}
			else 
				element.VariantSize = VariantSize.Large;
		}

		/// <summary>
		/// Sets the variant size of the <see cref="Group"/>.
		/// </summary>
		/// <param name="isLabelCollapsible">Whether the <see cref="Group"/> can automatically collapse its label or reduce its size.</param>
		internal void SetVariantSize(VariantSize variantSize, int variantInnerIndex, bool isLabelCollapsible) {
			this.flagManager.Set(Flags.IsChangingVariantSize, true); 
			
			try {
				this.variantInnerIndex = variantInnerIndex;
				this.IsLabelCollapsible = isLabelCollapsible;
				this.VariantSize = variantSize;

				foreach (object item in this.Items) {
					RibbonGallery gallery = item as RibbonGallery;
					if (gallery != null) {
						switch (variantSize) {
							case VariantSize.Small:
								gallery.ColumnCount = gallery.MediumVariantColumnCount;
								break;
							case VariantSize.Large:
								gallery.ColumnCount = gallery.LargeVariantColumnCount + Math.Max(0, variantInnerIndex - 1);
								break;
							case VariantSize.Medium:
								gallery.ColumnCount = gallery.MediumVariantColumnCount + variantInnerIndex;
								break;
						}
					}
				}
			}
			finally {
				this.flagManager.Set(Flags.IsChangingVariantSize, false);
			}
		}

		// Visual Properties
		/// <summary>
		/// Gets or sets the access text for the <see cref="Key"/> to activate the dialog launcher button.
		/// </summary>
		/// <value>The access text for the <see cref="Key"/> to activate the dialog launcher button. The default is <see langword="null"/>.</value>
		/// <remarks>This property defines a text value that will be compared against the access text created using <see cref="KeyTipService.GetAccessText"/>.
		/// When the summary text values match, the button is activated.  Note that this comparison is case-sensitive.</remarks>
		[Localizability(LocalizationCategory.Text)]
		public string DialogLauncherKeyTipAccessText {
			get { return (string)this.GetValue(Group.DialogLauncherKeyTipAccessTextProperty); }
			set { this.SetValue(Group.DialogLauncherKeyTipAccessTextProperty, value); }
		}

		/// <summary>
		/// Invalidates the variant information for the <see cref="Group"/>.
		/// </summary>
		public void InvalidateVariants() {
			this.InvalidateVariants(true);
		}

		/// <summary>
		/// Gets or sets whether the <see cref="Group"/> may collapse. 
		/// </summary>
		/// <value>A <see cref="Boolean"/> indicating whether this instance is collapsible.</value>
		public bool IsCollapsible {
			get { return (bool)this.GetValue(Group.IsCollapsibleProperty); }
			set { this.SetValue(Group.IsCollapsibleProperty, value); }
		}
		
		/// <summary>
		/// Gets whether the label of the <see cref="Group"/> may be collapsed. 
		/// </summary>
		public bool IsLabelCollapsible {
			get { return (bool)this.GetValue(Group.IsLabelCollapsibleProperty); }
			private set { this.SetValue(Group.IsLabelCollapsiblePropertyKey, value); }
		}

		/// <summary>
		/// Gets or sets whether the <see cref="Group"/> has its popup open. 
		/// </summary>
		public bool IsPopupOpen {
			get { return (bool)this.GetValue(Group.IsPopupOpenProperty); }
			set { this.SetValue(Group.IsPopupOpenProperty, value); }
		}

		/// <summary>
		/// Measures the child elements of an instance in anticipation of arranging them during the <see cref="FrameworkElement.ArrangeOverride"/> pass.
		/// </summary>
		/// <param name="constraint">An upper limit <see cref="Size"/> that should not be exceeded.</param>
		/// <returns>The <see cref="Size"/> that this element determines it needs during layout, based on its calculations of child object allocated sizes.</returns>
		protected override Size MeasureOverride(Size constraint) {
			constraint = base.MeasureOverride(constraint);
			constraint = new Size(Math.Round(constraint.Width), constraint.Height);
			
			// Only check the measured width if the variants are valid and not being updated
			if ((this.flagManager.Get(Flags.AreVariantsValid))
				&& (!this.flagManager.Get(Flags.IsResettingVariants))
				&& (!this.flagManager.Get(Flags.IsChangingVariantSize))) {
				double desiredWidth = this.GetVariantInnerWidth(this.VariantSize, this.variantInnerIndex);
				if (desiredWidth != constraint.Width) {
					if ((this.variantInnerIndex <= 1) && (this.Items.Count > 0)) {
						this.InvalidateVariants(false);
					}
				}
			}

			return constraint;
		}

		/// <summary>
		/// Called when the template's tree has been generated.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			System.Windows.Controls.Button dialogLauncherButton = this.DialogLauncherButton;
			if (dialogLauncherButton != null) {
				// Set screen tip custom key tip location callback
				KeyTipService.SetCustomKeyTipPlacementCallback(dialogLauncherButton, new CustomKeyTipPlacementCallback(GetKeyTipScreenLocation));
				// Its screen tip falls back to the group's label, and a click closes the popups as its key tip does
				dialogLauncherButton.SetBinding(RibbonControlService.LabelProperty, new Binding("Label") { Source = this });
				dialogLauncherButton.Click += new RoutedEventHandler(this.OnDialogLauncherButtonClick);
			}
		}

		/// <summary>
		/// Occurs when the dialog launcher is clicked: closes the popups and raises the <see cref="ItemsControlBase.Click"/> event as its key tip does,
		/// before the launcher executes the command that it shares with the group.
		/// </summary>
		/// <param name="sender">The dialog launcher button.</param>
		/// <param name="e">A <see cref="RoutedEventArgs"/> that contains the event data.</param>
		private void OnDialogLauncherButtonClick(object sender, RoutedEventArgs e) {
			ExecuteRoutedEventArgs args = new ExecuteRoutedEventArgs(ExecuteReason.Mouse);
			this.OnPreviewClick(new ExecuteRoutedEventArgs(ExecuteReason.Mouse));
			args.RoutedEvent = ItemsControlBase.ClickEvent;
			this.RaiseEvent(args);
		}
		
		/// <summary>
		/// Returns class-specific <see cref="AutomationPeer"/> implementations for the WPF automation infrastructure.
		/// </summary>
		/// <returns>The class-specific subclass of <see cref="AutomationPeer"/>.</returns>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new RibbonControlAutomationPeer(this, AutomationControlType.Group);
		}

		/// <summary>
		/// Invoked when the <see cref="ItemsControl.Items"/> property changes.
		/// </summary>
		/// <param name="e">Information about the change.</param>
		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e) {
			base.OnItemsChanged(e);
			
			switch (e.Action) {
				case NotifyCollectionChangedAction.Add:
				case NotifyCollectionChangedAction.Replace:
					// Apply bindings
					foreach (object item in e.NewItems) {
						IVariantControl element = item as IVariantControl;
						if (element == null)
							element = ItemContainerGenerator.ContainerFromItem(item) as IVariantControl;
						if (element != null) {
							element.Context = ControlContext.RibbonTabGroupItem;
							this.SetItemBindings(element);
						}
					}
					break;
				case NotifyCollectionChangedAction.Reset:
					// Apply bindings
					foreach (object item in this.Items) {
						IVariantControl element = item as IVariantControl;
						if (element == null)
							element = ItemContainerGenerator.ContainerFromItem(item) as IVariantControl;
						if (element != null) {
							element.Context = ControlContext.RibbonTabGroupItem;
							this.SetItemBindings(element);
						}
					}
					break;
			}

			bool hadItems = this.flagManager.Get(Flags.HasItems);
			bool hasItems = (this.Items.Count > 0);
			this.flagManager.Set(Flags.HasItems, hasItems);

			if ((this.flagManager.Get(Flags.AreVariantsValid))
				&& (!this.flagManager.Get(Flags.IsResettingVariants))
				&& (!this.flagManager.Get(Flags.IsChangingVariantSize))
				&& (hadItems || hasItems)) {
				this.InvalidateVariants(false);
			}
		}

		/// <summary>
		/// Called when a <see cref="KeyTip"/> is accessed.
		/// </summary>
		/// <param name="keyTipAccessText">The matching key sequence access text.</param>
		protected override bool OnKeyTipAccessed(string keyTipAccessText) {
			if (this.DialogLauncherKeyTipAccessText == keyTipAccessText) {
				this.RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.KeyTip));
				return true;
			}
			else {
				this.IsPopupOpen = true;
				return false;
			}
		}

		/// <summary>
		/// Invoked when an unhandled <see cref="UIElement.MouseLeftButtonDown"/> routed event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
		/// </summary>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			bool isMouseDownInPopup = this.flagManager.Get(Flags.IsMouseDownInPopup);
			if (isMouseDownInPopup)
				this.flagManager.Set(Flags.IsMouseDownInPopup, false);

			if ((!e.Handled) && (this.VariantSize == VariantSize.Collapsed) && (this.IsMouseOver)) {
				e.Handled = true;
				if (!isMouseDownInPopup) {
					this.flagManager.Set(Flags.IsPopupOpenedByClick, true);
					this.IsPopupOpen = !this.IsPopupOpen;
				}
				return;
			}

			base.OnMouseLeftButtonDown(e);
		}

		/// <summary>
		/// Raises the <see cref="PopupClosed"/> routed event.
		/// </summary>
		protected virtual void OnPopupClosed() {
			this.RaiseEvent(new RoutedEventArgs(Group.PopupClosedEvent, this));
		}

		/// <summary>
		/// Raises the <see cref="PopupOpened"/> routed event.
		/// </summary>
		protected virtual void OnPopupOpened() {
			this.RaiseEvent(new RoutedEventArgs(Group.PopupOpenedEvent, this));
		}

		/// <summary>
		/// Raises the <see cref="PopupOpening"/> routed event.
		/// </summary>
		/// <returns><b>true</b> if the popup may open; otherwise, <b>false</b>.</returns>
		protected virtual bool OnPopupOpening() {
			QuaneniaSoftware.Windows.CancelRoutedEventArgs args = new QuaneniaSoftware.Windows.CancelRoutedEventArgs(Group.PopupOpeningEvent, this);
			this.RaiseEvent(args);
			return !args.Cancel;
		}

		/// <summary>
		/// Invoked when an unhandled <see cref="UIElement.PreviewMouseLeftButtonDown"/> routed event is raised on this element.
		/// Implement this method to add class handling for this event.
		/// </summary>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e) {
			Rect rect = new Rect(new Point(), this.RenderSize);
			bool contains = rect.Contains(e.GetPosition(this));
			
			this.flagManager.Set(Flags.IsMouseDownInPopup, (this.IsPopupOpen && !contains));
			base.OnPreviewMouseLeftButtonDown(e);
		}

		/// <summary>
		/// Invoked when an unhandled <see cref="UIElement.PreviewMouseLeftButtonUp"/> routed event is raised on this element.
		/// Implement this method to add class handling for this event.
		/// </summary>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnPreviewMouseLeftButtonUp(MouseButtonEventArgs e) {
			// If the popup was just opened by a click, mark the release over the group itself as handled
			if (this.flagManager.Get(Flags.IsPopupOpenedByClick)) {
				this.flagManager.Set(Flags.IsPopupOpenedByClick, false);
				if ((Mouse.DirectlyOver == null)
					|| (Mouse.DirectlyOver.GetType().Name == "Group"))
					e.Handled = true;
			}

			base.OnPreviewMouseLeftButtonUp(e);
		}

		/// <summary>
		/// Gets the <see cref="GroupVariantCollection"/> for the <see cref="Group"/>.
		/// </summary>
		/// <value>A <see cref="GroupVariantCollection"/> instance.</value>
		public GroupVariantCollection Variants { get { return this.variants; } }
		
		#region Flags

		[Flags]
		private enum Flags {
			IsMouseDownInPopup = 0x0001,
			IsPopupOpenedByClick = 0x0002,
			IsChangingVariantSize = 0x0004,
			IsResettingVariants = 0x0008,
			AreVariantsValid = 0x0010,
			IgnoreNextLeftRelease = 0x0020,
			IgnoreNextRightRelease = 0x0040,
			PopupOpenedWithMouse = 0x0080,
			HasItems = 0x0100,
		}

		#endregion

	}

}
