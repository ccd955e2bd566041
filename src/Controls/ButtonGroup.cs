using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.Themes;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>
	/// Represents a group of variant controls.
	/// </summary>
	public class ButtonGroup : Primitives.ItemsControlBase {
	
		// Property keys
		private static readonly DependencyPropertyKey itemVariantSizePropertyKey = DependencyProperty.RegisterReadOnly("ItemVariantSize", typeof(VariantSize), typeof(ButtonGroup), new FrameworkPropertyMetadata(VariantSize.Small, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange, new PropertyChangedCallback(OnItemVariantSizeChanged)));

		// Property definitions
		/// <summary>Identifies the <see cref="HasBorder"/> dependency property.</summary>
		public static readonly DependencyProperty HasBorderProperty = DependencyProperty.Register("HasBorder", typeof(bool), typeof(ButtonGroup), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsRender));
		/// <summary>Identifies the <see cref="ItemVariantSize"/> dependency property.</summary>
		public static readonly DependencyProperty ItemVariantSizeProperty = itemVariantSizePropertyKey.DependencyProperty;
		
		/// <summary>
		/// Initializes the <see cref="ButtonGroup"/> class type.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ButtonGroup() {
			Control.IsTabStopProperty.OverrideMetadata(typeof(ButtonGroup), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ButtonGroup), new FrameworkPropertyMetadata(typeof(ButtonGroup)));
			Primitives.ItemsControlBase.VariantSizeProperty.OverrideMetadata(typeof(ButtonGroup), new FrameworkPropertyMetadata(VariantSize.Small, new PropertyChangedCallback(OnVariantSizeChanged)));
		}
		
		/// <summary>
		/// Called when the value of the <see cref="ItemVariantSizeProperty"/> property changes.
		/// </summary>
		/// <param name="d">The affected <see cref="DependencyObject"/>.</param>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		private static void OnItemVariantSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ButtonGroup target = (ButtonGroup)d;
			foreach (object item in target.Items) target.OnItemAdded(item);
		}
		
		/// <summary>
		/// Called when the value of the <see cref="ButtonGroup.VariantSizeProperty"/> property changes.
		/// </summary>
		/// <param name="d">The affected <see cref="DependencyObject"/>.</param>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		private static void OnVariantSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ButtonGroup target = (ButtonGroup)d;
			target.ItemVariantSize = target.VariantSize;
		}
		
		/// <summary>
		/// Called when the user interface for the specified item needs to be created or updated.
		/// </summary>
		/// <param name="item">The item for which to create or update the user interface.</param>
		private void OnItemAdded(object item) {
			Primitives.IVariantControl? control = item as Primitives.IVariantControl;
			if (control == null) return;
			
			// Only update the ItemVariantSize if the control's size is not already locally set
			DependencyObject? dependencyObject = item as DependencyObject;
			if (dependencyObject != null) {
				ValueSource valueSource = DependencyPropertyHelper.GetValueSource(dependencyObject, RibbonControlService.VariantSizeProperty);
				if (valueSource.BaseValueSource == BaseValueSource.Local) return;
			}

			control.VariantSize = ItemVariantSize;
		}

		/// <summary>
		/// Creates or identifies the element that is used to display the given item.
		/// </summary>
		/// <returns>The element that is used to display the given item.</returns>
		protected override DependencyObject GetContainerForItemOverride() {
			return new ButtonGroupItem();
		}
		
		/// <summary>
		/// Determines whether the specified item is (or is eligible to be) its own container.
		/// </summary>
		/// <param name="item">The <see cref="Object"/> to check.</param>
		/// <returns>
		/// <c>true</c> if the item is (or is eligible to be) its own container; otherwise, <c>false</c>.
		/// </returns>
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return (item is ButtonGroupItem);
		}

		/// <summary>
		/// Gets or sets a value indicating whether to display a border around the buttons.
		/// </summary>
		/// <value><see langword="true"/> to display border around the buttons; otherwise, <see langword="false"/>. The default is <see langword="true"/>.</value>
		public bool HasBorder {
			get { return (bool)GetValue(HasBorderProperty); }
			set { SetValue(HasBorderProperty, value); }
		}
		
		/// <summary>
		/// Gets a value indicating the item variant size of the current instance.
		/// </summary>
		/// <value>The item variant size of the current instance. The default is <see cref="VariantSize.Small"/>.</value>
		public VariantSize ItemVariantSize {
			get { return (VariantSize)GetValue(ItemVariantSizeProperty); }
			private set { SetValue(itemVariantSizePropertyKey, value); }
		}

		/// <summary>
		/// Called when the context of this control changes.
		/// </summary>
		/// <param name="oldContext">The old value.</param>
		/// <param name="newContext">The new value.</param>
		protected override void OnContextChanged(ControlContext oldContext, ControlContext newContext) {
			base.OnContextChanged(oldContext, newContext);
			
			foreach (object item in Items) {
				Primitives.IVariantControl? variantControl = item as Primitives.IVariantControl;
				if (variantControl != null) variantControl.Context = Context;
			}
		}
		
		/// <summary>
		/// Returns class-specific automation objects for this element.
		/// </summary>
		/// <returns>The automation object for this element.</returns>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new RibbonControlAutomationPeer(this, AutomationControlType.Group);
		}
		
		/// <summary>
		/// This method is invoked when the <see cref="ItemsControl.Items" /> property changes.
		/// </summary>
		/// <param name="e">Information about the change.</param>
		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e) {
			base.OnItemsChanged(e);
			switch (e.Action) {
				case NotifyCollectionChangedAction.Add:
				case NotifyCollectionChangedAction.Replace:
					foreach (object item in e.NewItems) {
						Primitives.IVariantControl? control = item as Primitives.IVariantControl;
						if (control == null) control = ItemContainerGenerator.ContainerFromItem(item) as Primitives.IVariantControl;
						if (control != null) {
							control.Context = Context;
							OnItemAdded(control);
						}
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					// Nothing to do
					break;
				case NotifyCollectionChangedAction.Reset:
					foreach (object item in Items) {
						Primitives.IVariantControl? control = item as Primitives.IVariantControl;
						if (control == null) control = ItemContainerGenerator.ContainerFromItem(item) as Primitives.IVariantControl;
						if (control != null) {
							control.Context = Context;
							OnItemAdded(control);
						}
					}
					break;
			}
		}
		
		/// <summary>
		/// Called when an item is being validated for addition in the collection.
		/// </summary>
		/// <param name="items">The items that were added.</param>
		/// <exception cref="ArgumentException">The item being added is not allowed to be in the collection.</exception>
		protected override void OnValidateItems(IList items) {
			Type[] unsupportedControls = new Type[] {
				typeof(ApplicationMenu),
				typeof(ButtonGroup),
				typeof(ContextualTabGroup),
				typeof(Group),
				typeof(Menu),
				typeof(Ribbon),
				typeof(RowPanel),
				typeof(StackPanel),
				typeof(Tab)
			};

			// Verify that each item can be added
			foreach (object item in items) {
				if (Array.IndexOf<Type?>(unsupportedControls, item.GetType()) != -1) {
					throw new ArgumentException("The ButtonGroup element cannot contain an instance of the requested type.");
				}
			}
		}

		/// <summary>
		/// Represents an internal container for a <see cref="ButtonGroup"/>.
		/// </summary>
		private class ButtonGroupItem : ContentControl {

			/// <summary>
			/// Initializes the <see cref="ButtonGroupItem"/> class type.
			/// </summary>
			[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
			static ButtonGroupItem() {
				Control.IsTabStopProperty.OverrideMetadata(typeof(ButtonGroupItem), new FrameworkPropertyMetadata(false));
			}
			
			/// <summary>
			/// When overridden in a derived class, participates in rendering operations that are directed by the layout system.
			/// </summary>
			/// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
			protected override void OnRender(DrawingContext drawingContext) {
				base.OnRender(drawingContext);
				
				ButtonGroup? buttonGroup = VisualTreeHelperExtended.GetAncestor(this, typeof(ButtonGroup)) as ButtonGroup;
				if (buttonGroup == null) return;
				if (!buttonGroup.HasBorder) return;

				Brush? lineBrush = (Brush?)FindResource(RibbonCommonDictionary.ButtonGroupBorderBrushKey);
				
				drawingContext.PushOpacity(0.25);
				drawingContext.DrawRectangle(lineBrush, null, new Rect(0, 1, 1, Math.Max(0, RenderSize.Height - 2)));
				drawingContext.Pop();
				drawingContext.DrawRectangle(new SolidColorBrush(Color.FromArgb(64, 255, 255, 255)), null, new Rect(RenderSize.Width - 1, 1, 1, Math.Max(0, RenderSize.Height - 2)));
			}
		}
	}
}
