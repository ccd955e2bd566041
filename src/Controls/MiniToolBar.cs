using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using QuaneniaSoftware.Windows.Data;
using QuaneniaSoftware.Windows.Media;
using ButtonBase = QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.ButtonBase;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {

	/// <summary>Represents a control that displays a list of related button links in a bar.</summary>
	/// <remarks>The mini toolbar's items should preferably be commands or actions, including buttons, split buttons, toggle buttons, radio buttons, etc.</remarks>
	public class MiniToolBar : ItemsControlBase {
		
		/// <summary>Identifies the <see cref="ItemVariantSize"/> dependency property.</summary>
		public static readonly DependencyProperty ItemVariantSizeProperty;

		/// <summary>Identifies the <see cref="HasDropShadow"/> dependency property.</summary>
		public static readonly DependencyProperty HasDropShadowProperty = DependencyProperty.Register("HasDropShadow", typeof(bool), typeof(MiniToolBar), new FrameworkPropertyMetadata(false));

		/// <summary>Identifies the <see cref="InitialOpacity"/> dependency property.</summary>
		public static readonly DependencyProperty InitialOpacityProperty = DependencyProperty.Register("InitialOpacity", typeof(double), typeof(MiniToolBar), new FrameworkPropertyMetadata(0.25d), new ValidateValueCallback(ValidationHelper.ValidateDoubleIsPercentage));

		private static readonly DependencyPropertyKey ItemVariantSizePropertyKey = DependencyProperty.RegisterReadOnly("ItemVariantSize", typeof(VariantSize), typeof(MiniToolBar), new FrameworkPropertyMetadata(VariantSize.Small, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange, new PropertyChangedCallback(OnItemVariantSizeChanged)));

		/// <summary>Initializes the <see cref="MiniToolBar"/> type</summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static MiniToolBar() {
			ItemVariantSizeProperty = ItemVariantSizePropertyKey.DependencyProperty;

			IsTabStopProperty.OverrideMetadata(typeof(MiniToolBar), new FrameworkPropertyMetadata(false));
			FocusManager.IsFocusScopeProperty.OverrideMetadata(typeof(MiniToolBar), new FrameworkPropertyMetadata(true));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MiniToolBar), new FrameworkPropertyMetadata(typeof(MiniToolBar)));
			ItemsControl.ItemsPanelProperty.OverrideMetadata(typeof(MiniToolBar), new FrameworkPropertyMetadata(new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)))));

			ItemsControlBase.ContextProperty.OverrideMetadata(typeof(MiniToolBar), new FrameworkPropertyMetadata(ControlContext.MiniToolBarItem));
			ItemsControlBase.VariantSizeProperty.OverrideMetadata(typeof(MiniToolBar), new FrameworkPropertyMetadata(VariantSize.Small, new PropertyChangedCallback(OnVariantSizeChanged)));

			UIElement.FocusableProperty.OverrideMetadata(typeof(MiniToolBar), new FrameworkPropertyMetadata(false));

			EventManager.RegisterClassHandler(typeof(MiniToolBar), ButtonBase.ClickEvent, new RoutedEventHandler(OnChildButtonClick));
			EventManager.RegisterClassHandler(typeof(MiniToolBar), RibbonControlService.PreviewClickEvent, new RoutedEventHandler(OnChildControlPreviewClick));
		}
		
		// Closing hides the bar once the click has run its command (OnClick runs at Render priority), so that the command
		// still routes from the bar's control before the bar leaves its popup
		private static void OnChildButtonClick(object sender, RoutedEventArgs e) {
			((MiniToolBar)sender).Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(MiniToolBarService.Hide));
		}
		
		private static void OnChildControlPreviewClick(object sender, RoutedEventArgs e) {
			((MiniToolBar)sender).Dispatcher.BeginInvoke(DispatcherPriority.Input, new Action(MiniToolBarService.Hide));
		}

		private static void OnItemVariantSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			MiniToolBar miniToolBar = (MiniToolBar)d;
			foreach (object childItem in miniToolBar.Items) {
				IVariantControl child = childItem as IVariantControl;
				if (child != null) {
					child.VariantSize = miniToolBar.ItemVariantSize;
				}
			}
		}

		private static void OnVariantSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			MiniToolBar miniToolBar = (MiniToolBar)d;
			miniToolBar.ItemVariantSize = miniToolBar.VariantSize;
		}

		/// <summary>Gets or sets a value indicating whether a drop shadow effect should appear under the control.</summary>
		public bool HasDropShadow {
			get { return (bool)this.GetValue(HasDropShadowProperty); }
			set { this.SetValue(HasDropShadowProperty, value); }
		}

		/// <summary>Gets or sets the initial opacity of the control.</summary>
		/// <value>A value between 0 (transparent) and 1 (opaque) that indicates how opaque/transparent the control appears (in most themes).</value>
		/// <remarks>This is used when displaying a control such as a mini-toolbar that appears next to other text and usually needs to appear
		/// less apparent until the user explicitly interacts with it.</remarks>
		/// <exception cref="ArgumentOutOfRangeException">
		/// The specified value is outside the appropriate range.
		/// </exception>
		public double InitialOpacity {
			get { return (double)this.GetValue(InitialOpacityProperty); }
			set { this.SetValue(InitialOpacityProperty, value); }
		}
		
		/// <summary>Gets the size of the mini-toolbar items.</summary>
		/// <value>A <see cref="VariantSize"/> value.</value>
		public VariantSize ItemVariantSize {
	        get { return (VariantSize)this.GetValue(MiniToolBar.ItemVariantSizeProperty); }
	        private set { this.SetValue(MiniToolBar.ItemVariantSizePropertyKey, value); }
	    }

		/// <summary>Called when the child items of the control changed.</summary>
		/// <param name="e">A <see cref="NotifyCollectionChangedEventArgs"/> that contains the event data.</param>
		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e) {
			base.OnItemsChanged(e);

			switch (e.Action) {
				case NotifyCollectionChangedAction.Add:
				case NotifyCollectionChangedAction.Replace:
					foreach (object childItem in e.NewItems) {
						IVariantControl child = childItem as IVariantControl;
						if (child == null)
							child = this.ItemContainerGenerator.ContainerFromItem(childItem) as IVariantControl;
						if (child != null) {
							child.Context = this.Context;
							child.VariantSize = this.ItemVariantSize;
						}
					}
					break;
				case NotifyCollectionChangedAction.Reset:
					foreach (object childItem in this.Items) {
						IVariantControl child = childItem as IVariantControl;
						if (child == null)
							child = this.ItemContainerGenerator.ContainerFromItem(childItem) as IVariantControl;
						if (child != null) {
							child.Context = this.Context;
							child.VariantSize = this.ItemVariantSize;
						}
					}
					break;
			}
		}

		/// <summary>Occurs when any part of the system generates a <see cref="UIElement.PreviewMouseDownEvent"/> on this element.</summary>
		/// <param name="e">The <see cref="MouseButtonEventArgs"/> object that contains event data.</param>
		protected override void OnPreviewMouseDown(MouseButtonEventArgs e) {
			base.OnPreviewMouseDown (e);
			
			ContextMenu contextMenu = (ContextMenu)VisualTreeHelperExtended.GetAncestor(this, typeof(ContextMenu));
			if (contextMenu != null)
				MiniToolBarService.Current.ProcessContextMenuOpen(contextMenu);
		}

		/// <summary>Verifies that the items are valid as items for the control.</summary>
		/// <param name="items">The items to validate.</param>
		/// <exception cref="ArgumentException">
		/// The specified items are not valid for the control.
		/// </exception>
		protected override void OnValidateItems(IList items) {
			Type[] disallowedTypes = new Type[] {
				typeof(ApplicationMenu),
				typeof(ContextualTabGroup),
				typeof(Group),
				typeof(Menu),
				typeof(Ribbon),
				typeof(RowPanel),
				typeof(StackPanel),
				typeof(Tab),
			};
			foreach (object item in items) {
				if (Array.IndexOf(disallowedTypes, item.GetType()) != -1)
					throw new ArgumentException("MiniToolBar items do not support containers.");
			}
		}

	}
}
