namespace QuaneniaSoftware.Windows.Controls.Ribbon.Customization {
  using System;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.Windows;
  using QuaneniaSoftware.Windows;
  using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
  using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
  using QuaneniaSoftware.Products.Ribbon;
  using System.Diagnostics.CodeAnalysis;

  /// <summary>
  /// Represents a UI category for customizing the ribbon, such as the application menu, a tab, or a contextual tab's tab.
  /// </summary>
  public class RibbonControlCustomizationCategory : DependencyObject {

    private UIElement sourceLocation;

    /// <summary>
    /// Identifies the <see cref="Label"/> property.
    /// </summary>
    public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(@"Label", typeof(string), typeof(RibbonControlCustomizationCategory), new FrameworkPropertyMetadata(null));

    /// <summary>
    /// Initializes a new instance of the <see cref="RibbonControlCustomizationCategory"/> class.
    /// </summary>
    /// <param name="sourceLocation">The UI element that represents a location in the ribbon.</param>
    public RibbonControlCustomizationCategory(UIElement sourceLocation) {
      // Store the element for recursing
      this.sourceLocation = sourceLocation;

      Tab tab = sourceLocation as Tab;
      if (tab != null) {
        string tabLabelPrefix = string.Empty;
        ContextualTabGroup contextualTabGroup = tab.Parent as ContextualTabGroup;
        if (contextualTabGroup != null)
          tabLabelPrefix = contextualTabGroup.Label + SR.BullCharString + " ";

        this.Label = tabLabelPrefix + tab.Label + " " + SR.GetString(SRName.UICustomizeQatTabText);
      }
      else if (sourceLocation is ApplicationMenu)
        this.Label = SR.GetString(SRName.UICustomizeQatApplicationMenuText);
      else if (sourceLocation != null)
        throw new ArgumentException("Unexpected control type.", "sourceLocation");
    }

    /// <summary>
    /// Recursive function to find all clonable descendants for the given panel/control.
    /// </summary>
    /// <param name="current">The current panel/control.</param>
    /// <param name="clonableDescendants">A list of <see cref="RibbonControlReference"/> objects to populate.</param>
    /// <param name="visitedIDs">A collection of control IDs that have been encountered.</param>
    private void FindClonableDescendants(DependencyObject current, List<RibbonControlReference> clonableDescendants, StringCollection visitedIDs) {
      foreach (object childObject in LogicalTreeHelper.GetChildren(current)) {
        DependencyObject childDependencyObject = childObject as DependencyObject;
        if (childDependencyObject == null)
          continue;

        // Check if the item can be cloned
        UIElement currentElement = childDependencyObject as UIElement;
        if ((currentElement != null) && (CloneService.GetCanCloneToQuickAccessToolBar(childDependencyObject)) && (RibbonControlService.GetLabel(childDependencyObject) != null)) {
          // Initially consider the control "unique" enough to be cloned
          bool containsMatchingControl = false;
          string currentControlID = RibbonControlService.GetId(childDependencyObject);

          // Only need to check existing ones if an ID has been set
          if (currentControlID != null) {
            if (visitedIDs.Contains(currentControlID) == false) {
              // Store the visited ID
              visitedIDs.Add(currentControlID);
            }
            else {
              // Check all other reference clones to ensure there isn't another of the same type with the same ID
              foreach (RibbonControlReference controlReference in clonableDescendants) {
                if ((RibbonControlService.GetId(controlReference.Control) == currentControlID) && (controlReference.Control.GetType() == childDependencyObject.GetType())) {
                  // Found a matching control, break
                  containsMatchingControl = true;
                  break;
                }
              }
            }
          }

          // Add the reference to the collection
          if (containsMatchingControl == false)
            clonableDescendants.Add(new RibbonControlReference(currentElement));
        }

        FindClonableDescendants(childDependencyObject, clonableDescendants, visitedIDs);
      }
    }

    /// <summary>
    /// Disposes any unused clone in the specified <see cref="DeferrableObservableCollection{T}"/> collection.
    /// </summary>
    /// <param name="ribbon">The ribbon.</param>
    /// <param name="items">A <see cref="DeferrableObservableCollection{T}"/> collection.</param>
    public static void DisposeUnusedClones(Ribbon ribbon, DeferrableObservableCollection<RibbonControlReference> items) {
      if (items != null) {
        foreach (RibbonControlReference controlReference in items) {
          if (ribbon.QuickAccessToolBarItems.Contains(controlReference.Control) == false)
            CloneService.DisposeClone(controlReference.Control);
        }
      }
    }

    /// <summary>
    /// Gets the ribbon customization categories from a ribbon.
    /// </summary>
    /// <param name="ribbon">The ribbon.</param>
    /// <returns>A <see cref="DeferrableObservableCollection{T}"/> collection.</returns>
    public static DeferrableObservableCollection<RibbonControlCustomizationCategory> GetCategories(Ribbon ribbon) {
      DeferrableObservableCollection<RibbonControlCustomizationCategory> result = new DeferrableObservableCollection<RibbonControlCustomizationCategory>();

      // Add the application button
      if (ribbon.ApplicationMenu != null)
        result.Add(new RibbonControlCustomizationCategory(ribbon.ApplicationMenu));

      // Add tabs
      foreach (Tab tab in ribbon.Tabs)
        result.Add(new RibbonControlCustomizationCategory(tab));

      // Add the contextual-enabled tabs
      foreach (ContextualTabGroup contextualTabGroup in ribbon.ContextualTabGroups)
        foreach (object contextualTab in contextualTabGroup.Items)
          if (contextualTab is Tab)
            result.Add(new RibbonControlCustomizationCategory((Tab)contextualTab));

      return result;
    }

#if CODE_ANALYSIS
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
#endif
    /// <summary>
    /// Gets the <see cref="RibbonControlReference"/> instances for the category.
    /// </summary>
    /// <returns>A <see cref="DeferrableObservableCollection{T}"/> collection.</returns>
    /// <remarks>This method should not be placed within the property getter because a clonable descendant might be found that's within a hidden state or is otherwise not accessible, possibly introducing breaking changes by having duplicate instances contained in the result set and the <see cref="RibbonControlCustomizationCategory.GetQuickAccessToolBarItems"/> function.</remarks>
    public virtual DeferrableObservableCollection<RibbonControlReference> GetControls() {
      // Collect clonable descendants
      List<RibbonControlReference> clonableDescendants = new List<RibbonControlReference>();

      // Add a separator which is not a clonable descendant
      clonableDescendants.Add(new RibbonControlReference(new Separator()));

      // Find clonable dependents of the source element
      if (this.sourceLocation != null)
        FindClonableDescendants(sourceLocation, clonableDescendants, new StringCollection());

      // Sort descendants
      clonableDescendants.Sort();

      // Populate the result set
      DeferrableObservableCollection<RibbonControlReference> result = new DeferrableObservableCollection<RibbonControlReference>();
      foreach (RibbonControlReference controlReference in clonableDescendants)
        result.Add(controlReference);

      // Return the results
      return result;
    }

    /// <summary>
    /// Gets the current quick access toolbar items as <see cref="RibbonControlReference"/> instances.
    /// </summary>
    /// <param name="ribbon">The ribbon.</param>
    /// <returns>A <see cref="DeferrableObservableCollection{T}"/> collection.</returns>
    public static DeferrableObservableCollection<RibbonControlReference> GetQuickAccessToolBarItems(Ribbon ribbon) {
      DeferrableObservableCollection<RibbonControlReference> result = new DeferrableObservableCollection<RibbonControlReference>();

      // Add the current QAT items
      foreach (UIElement currentElement in ribbon.QuickAccessToolBarItems)
        result.Add(new RibbonControlReference(currentElement));

      return result;
    }

    /// <summary>
    /// Gets or sets the label.
    /// </summary>
    /// <value>The label.</value>
    public string Label {
      get { return (string)this.GetValue(LabelProperty); }
      set { this.SetValue(LabelProperty, value); }
    }

    /// <summary>
    /// Sets the specified <see cref="DeferrableObservableCollection{T}"/> collection as the items in the ribbon's QAT.
    /// </summary>
    /// <param name="ribbon">The ribbon.</param>
    /// <param name="items">A <see cref="DeferrableObservableCollection{T}"/> collection.</param>
    public static void SetQuickAccessToolBarItems(Ribbon ribbon, DeferrableObservableCollection<RibbonControlReference> items) {
      ribbon.QuickAccessToolBarItems.BeginUpdate();
      try {
        // Dispose all clones in the ribbon and remove them from the QAT
        for (int index = ribbon.QuickAccessToolBarItems.Count - 1; index >= 0; index--) {
          CloneService.DisposeClone(ribbon.QuickAccessToolBarItems[index]);
          ribbon.QuickAccessToolBarItems.RemoveAt(index);
        }

        // Add given references back to toolbar
        if (items != null)
          foreach (RibbonControlReference controlReference in items)
            ribbon.QuickAccessToolBarItems.Add(controlReference.Control);
      }
      finally {
        ribbon.QuickAccessToolBarItems.EndUpdate();
      }
    }
  }
}
