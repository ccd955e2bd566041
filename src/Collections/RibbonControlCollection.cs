using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using QuaneniaSoftware.Windows;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Collections {
  /// <summary>
  /// Represents a generic collection of items for the <b>Ribbon</b> control.
  /// </summary>
  /// <typeparam name="T">The type of item in the collection.</typeparam>
  
  public class RibbonControlCollection<T> : DeferrableObservableCollection<T> where T : DependencyObject {

    // Fields
    private ControlContext context;
    private Nullable<VariantSize> itemVariantSize;
    private Object owner;
    
    /// <summary>
    /// Initializes a new instance of the <see cref="RibbonControlCollection{T}"/> class.
    /// </summary>
    public RibbonControlCollection() {
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="RibbonControlCollection{T}"/> class.
    /// </summary>
    /// <param name="owner">The owner.</param>
    /// <param name="context">The context.</param>
    
    public RibbonControlCollection(Object owner, ControlContext context) : this() {
      this.owner = owner;
      this.context = context;
    }
        
    /// <summary>
    /// Initializes a new instance of the <see cref="RibbonControlCollection{T}"/> class.
    /// </summary>
    /// <param name="owner">The owner.</param>
    /// <param name="context">The context.</param>
    /// <param name="itemVariantSize">The variant size for the items.</param>
    
    public RibbonControlCollection(Object owner, ControlContext context, Nullable<VariantSize> itemVariantSize) : this(owner, context) {
      this.itemVariantSize = itemVariantSize;
    }
    
    /// <summary>
    /// Removes the logical children.
    /// </summary>
    /// <param name="items">Items to remove.</param>
    
    private void RemoveLogicalChildren(IEnumerable items) {
      if (items == null) return;
      ILogicalParent logicalParent = owner as ILogicalParent;
      if (logicalParent != null) {
        foreach (Object item in items)
          logicalParent.RemoveLogicalChild(item);
      }
    }

    /// <summary>
    /// Adds the range of items.
    /// </summary>
    /// <param name="items">Items to add.</param>
    
    public void AddRange(T[] items) {
      for (Int32 i = 0; i < items.Length; i++) {
        Add(items[i]);
      }
    }

    /// <summary>
    /// Clears this instance.
    /// </summary>
    
    protected override void ClearItems() {
      T[] itemsArray = new T[base.Count];
      base.Items.CopyTo(itemsArray, 0);
      base.ClearItems();
      RemoveLogicalChildren(itemsArray);
    }
    
    /// <summary>
    /// Determines whether this collection contains a control with the specified label.
    /// </summary>
    /// <param name="label">The label.</param>
    /// <returns>
    /// 	<c>true</c> if this collection contains a control with the specified label; otherwise, <c>false</c>.
    /// </returns>
    
    public Boolean Contains(String label) {
      return !(this.IndexOf(label) == -1);
    }

    /// <summary>
    /// Gets the collection context.
    /// </summary>
    /// <value>The collection context.</value>
    
    public ControlContext Context {
      get { return context; }
    }

    /// <summary>
    /// Searches for the specified label and returns the zero-based index of the first occurrence within the entire <b>Collection</b>;
    /// otherwise, –1.
    /// </summary>
    /// <param name="label">The caption to locate in the <b>Collection</b>.</param>
    /// <returns>The zero-based index of the first occurrence of <i>label</i> within the entire <b>Collection</b>, if found; otherwise, –1.</returns>
    
    public Int32 IndexOf(String label) {
      for (Int32 i = 0; i < this.Count; i++) {
        if (RibbonControlService.GetLabel(this[i]) == label)
          return i;
      }
      return -1;
    }
    
    /// <summary>
    /// Raises the <b>CollectionChanged</b> event.
    /// </summary>
    /// <param name="e">The event data.</param>

    protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e) {
      ILogicalParent logicalParent = owner as ILogicalParent;
      switch (e.Action) {
        case NotifyCollectionChangedAction.Add:
        case NotifyCollectionChangedAction.Replace:
          foreach (Object item in e.NewItems) {
            IVariantControl variantControl = item as IVariantControl;
            if (variantControl != null) {
              if (context != ControlContext.None)
                variantControl.Context = context;
              if (itemVariantSize.HasValue) {
                if ((context == ControlContext.QuickAccessToolBarItem) && (item is Group))
                  variantControl.VariantSize = VariantSize.Collapsed;
                else
                  variantControl.VariantSize = itemVariantSize.Value;
              }
            }
            if (logicalParent != null) logicalParent.AddLogicalChild(item);
          }
          break;
      }

      switch (e.Action) {
        case NotifyCollectionChangedAction.Remove:
        case NotifyCollectionChangedAction.Replace:
          RemoveLogicalChildren(e.OldItems);
          break;
      }

      try {
        base.OnCollectionChanged(e);
      }
      catch (ArgumentOutOfRangeException) {
      }
    }

    /// <summary>
    /// Gets the owner.
    /// </summary>
    /// <value>The owner.</value>
    
    public Object Owner {
      get { return owner; }
    }
    
    /// <summary>
    /// Gets the <b>T</b> with the specified label.
    /// </summary>
    /// <returns>A control with the specified label.</returns>
    
    public T this[String label] {
      get {
        Int32 index = IndexOf(label);
        return (index != -1) ? this[index] : null;
      }
    }

  }

}
