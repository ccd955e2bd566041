using System;
using System.Collections.Generic;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Customization
{
    /// <summary>
    /// Represents a collection of <see cref="RibbonControlPath"/> instances.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public class RibbonControlPathList : List<RibbonControlPath>
    {
        #region Methods

        #region LoadFromString
        
        /// <summary>
        /// Loads the collection from the string.
        /// </summary>
        /// <param name="xml">The string.</param>
        internal void LoadFromString(string xml)
        {
            this.Clear();
            
            RibbonControlPathList list = new QuaneniaSoftware.Windows.Serialization.XamlSerializer().LoadFromString(xml) as RibbonControlPathList;
            
            if (list != null)
                this.AddRange(list);
        }

        #endregion

        #region SaveToString

        /// <summary>
        /// Saves the collection to a string.
        /// </summary>
        /// <returns>The string.</returns>
        internal string SaveToString()
        {
            return new QuaneniaSoftware.Windows.Serialization.XamlSerializer().SaveToString(this);
        }

        #endregion
        
        #endregion
    }

    /// <summary>
    /// Represents a path to get to a ribbon-specific control.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
    public class RibbonControlPath : List<RibbonControlPathItem>
    {
        #region Fields

        private RibbonControlPathSourceLocation sourceLocation;

        #endregion
        
        #region Methods

        #region GetControl

        /// <summary>
        /// Gets the control represented by the path.
        /// </summary>
        /// <param name="ribbon">The <see cref="Ribbon"/> the search is occurring within.</param>
        /// <returns>A control that matches the condition, or <c>null</c>.</returns>
        public DependencyObject GetControl(Ribbon ribbon)
        {
            if ((this.Count == 1) && (this[0].Instance != null))
                // This is the original instance for a top-level gallery, so return it
                return this[0].Instance;
            else if ((ribbon != null) && (this.Count > 0))
            {
                switch (this.SourceLocation)
                {
                    case RibbonControlPathSourceLocation.ApplicationMenuFooterButtons:
                        if (ribbon.ApplicationMenu != null)
                            return Search(ribbon.ApplicationMenu.FooterButtons);
                        break;

                    case RibbonControlPathSourceLocation.RibbonTabPanelItems:
                        return Search(ribbon.TabPanelItems);

                    case RibbonControlPathSourceLocation.RibbonQuickAccessToolBarCommonItems:
                        return Search(ribbon.QuickAccessToolBarCommonItems);

                    default:
                        return Search(ribbon, 0);
                }
            }
            
            return null;
        }
        #endregion

        #region GetPath
        /// <summary>
        /// Returns the path to an <see cref="Ribbon"/> control.
        /// </summary>
        /// <param name="target">The control to create the path to.</param>
        /// <returns>A <see cref="RibbonControlPath"/>, or <c>null</c> if the control is does not support customization.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public static RibbonControlPath GetPath(DependencyObject target)
        {
            RibbonControlPath path = new RibbonControlPath();
            path.Add(new RibbonControlPathItem(target));

            bool foundRibbon = false;

            DependencyObject parent = LogicalTreeHelper.GetParent(target);
            UIElement targetElement = target as UIElement;

            while (parent != null)
            {
                // Move from the application button to the ribbon that owns it
                QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.ApplicationButton appButton = parent as QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.ApplicationButton;
                if (appButton != null)
                {
                    parent = appButton.TemplatedParent as Ribbon;
                    continue;
                }

                Ribbon ribbon = parent as Ribbon;
                if (ribbon != null)
                {
                    foundRibbon = true;

                    if (path.Count == 1)
                    {
                        // Check to see if this is in the tab panel or in the common QAT items
                        if ((targetElement != null) && (ribbon.TabPanelItems.Contains(targetElement)))
                            path.SourceLocation = RibbonControlPathSourceLocation.RibbonTabPanelItems;
                        else if ((targetElement != null) && (ribbon.QuickAccessToolBarCommonItems.Contains(targetElement)))
                            path.SourceLocation = RibbonControlPathSourceLocation.RibbonQuickAccessToolBarCommonItems;
                        else
                            return null;
                    }
                    break;
                }

                // Check to see if this is a footer button
                QuaneniaSoftware.Windows.Controls.Ribbon.Controls.ApplicationMenu applicationMenu = parent as QuaneniaSoftware.Windows.Controls.Ribbon.Controls.ApplicationMenu;
                if ((applicationMenu != null) && (path.Count == 1) && (targetElement != null) && (applicationMenu.FooterButtons.Contains(targetElement)))
                    path.SourceLocation = RibbonControlPathSourceLocation.ApplicationMenuFooterButtons;

                // Insert at the beginning
                path.Insert(0, new RibbonControlPathItem(parent));

                parent = LogicalTreeHelper.GetParent(parent);
            }
            
            if (foundRibbon)
                return path;
            else
                return null;
        }
        #endregion

        #region Search

        /// <summary>
        /// Searches a collection of elements by path.
        /// </summary>
        /// <param name="elements">The collection to search.</param>
        /// <returns>The object found, or <c>null</c>.</returns>
        private DependencyObject Search(System.Collections.ICollection elements)
        {
            // Footer button paths start with the application menu
            int level = (this.SourceLocation == RibbonControlPathSourceLocation.ApplicationMenuFooterButtons ? 1 : 0);

            foreach (object item in elements)
            {
                DependencyObject element = item as DependencyObject;
                
                if (
                    (element != null) &&
                    (element.GetType() == this[level].Type) &&
                    (
                        ((this[level].Id == null) && (RibbonControlService.GetId(element) == null)) ||
                        (this[level].Id == RibbonControlService.GetId(element))
                    ) &&
                    (
                        ((this[level].Label == null) && (RibbonControlService.GetLabel(element) == null)) ||
                        (this[level].Label == RibbonControlService.GetLabel(element))
                    ) &&
                    (this[level].Label != null)
                )
                    return element;
            }

            return null;
        }

        /// <summary>
        /// Searches the children of an element for a matching element.
        /// </summary>
        /// <param name="element">The current element.</param>
        /// <param name="level">The current level within <see langword="this"/> collection.</param>
        /// <returns>The object found, or <c>null</c>.</returns>
        private DependencyObject Search(DependencyObject element, int level)
        {
            if ((element == null) || (level >= this.Count))
                return null;

            // Go directly to the application menu when the path continues there
            Ribbon ribbon = element as Ribbon;
            if ((ribbon != null) && (typeof(QuaneniaSoftware.Windows.Controls.Ribbon.Controls.ApplicationMenu).IsAssignableFrom(this[level].Type)))
                return Search(ribbon.ApplicationMenu, level + 1);

            System.Collections.IEnumerable children = LogicalTreeHelper.GetChildren(element);
            foreach (object item in children)
            {
                DependencyObject child = item as DependencyObject;
                if (
                    (child != null) &&
                    (child.GetType() == this[level].Type) &&
                    (
                        ((this[level].Id == null) && (RibbonControlService.GetId(child) == null)) ||
                        (this[level].Id == RibbonControlService.GetId(child))
                    ) &&
                    (
                        ((this[level].Label == null) && (RibbonControlService.GetLabel(child) == null)) ||
                        (this[level].Label == RibbonControlService.GetLabel(child))
                    )
                )
                {
                    if (level == this.Count - 1)
                    {
                        if (this[level].Label != null)
                            return child;
                    }
                    else
                    {
                        DependencyObject found = Search(child, level + 1);
                        if (found != null)
                            return found;
                    }
                }
            }
            
            return null;
        }

        #endregion
        
        #endregion

        #region Properties

        #region IsPathToCloneSource

        /// <summary>
        /// Gets whether the path does not represent a top-level gallery clone source.
        /// </summary>
        /// <value><c>false</c> if the path represents a top-level gallery clone source; otherwise, <c>true</c>.</value>
        public bool IsPathToCloneSource
            { get { return ((this.Count != 1) || (this[0].Instance == null)); } }

        #endregion

        #region SourceLocation

        /// <summary>
        /// Gets or sets the source location control this path represents.
        /// </summary>
        /// <value>The source location control this path represents.</value>
        [System.ComponentModel.DefaultValue(RibbonControlPathSourceLocation.Default)]
        public RibbonControlPathSourceLocation SourceLocation
        {
            get { return sourceLocation; }
            set { sourceLocation = value; }
        }
        #endregion
        
        #endregion
    }

    /// <summary>
    /// Represents an element along a <see cref="RibbonControlPath"/>.
    /// </summary>
    public class RibbonControlPathItem : DependencyObject
    {
        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="Id"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IdProperty = DependencyProperty.Register(
            "Id",
            typeof(string),
            typeof(RibbonControlPathItem),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Instance"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InstanceProperty = DependencyProperty.Register(
            "Instance",
            typeof(DependencyObject),
            typeof(RibbonControlPathItem),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Label"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty LabelProperty = DependencyProperty.Register(
            "Label",
            typeof(string),
            typeof(RibbonControlPathItem),
            new FrameworkPropertyMetadata(null));
        
        /// <summary>
        /// Identifies the <see cref="Type"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register(
            "Type",
            typeof(Type),
            typeof(RibbonControlPathItem),
            new FrameworkPropertyMetadata(null));

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonControlPathItem"/> class.
        /// </summary>
        /// <param name="obj">The element to build the item from.</param>
        public RibbonControlPathItem(DependencyObject obj)
            : this()
        {
            this.Type = obj.GetType();
            this.Id = RibbonControlService.GetId(obj);
            this.Label = RibbonControlService.GetLabel(obj);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonControlPathItem"/> class.
        /// </summary>
        public RibbonControlPathItem()
        {
        }
        #endregion

        #region Properties

        #region Id

        /// <summary>
        /// Gets or sets the ID assigned to the control.
        /// </summary>
        /// <value>The ID assigned to the control.</value>
        [System.ComponentModel.DefaultValue(null)]
        public string Id
        {
            get { return (string)GetValue(RibbonControlPathItem.IdProperty); }
            set { SetValue(RibbonControlPathItem.IdProperty, value); }
        }
        #endregion

        #region Instance

        /// <summary>
        /// Gets or sets the control instance that the path item maps to.
        /// </summary>
        /// <value>The control instance that the path item maps to.</value>
        /// <remarks>
        /// This property may be used by controls to track a specific instance when the path
        /// is being used to lookup a clone source.  In that case, the <see cref="Instance"/>
        /// is the clone source.
        /// </remarks>
        [System.ComponentModel.DefaultValue(null)]
        public DependencyObject Instance
        {
            get { return (DependencyObject)GetValue(RibbonControlPathItem.InstanceProperty); }
            set { SetValue(RibbonControlPathItem.InstanceProperty, value); }
        }
        #endregion

        #region Label

        /// <summary>
        /// Gets or sets the label assigned to the control.
        /// </summary>
        /// <value>The label assigned to the control.</value>
        [System.ComponentModel.DefaultValue(null)]
        public string Label
        {
            get { return (string)GetValue(RibbonControlPathItem.LabelProperty); }
            set { SetValue(RibbonControlPathItem.LabelProperty, value); }
        }
        #endregion

        #region Type
        /// <summary>
        /// Gets or sets the <see cref="Type"/> of item.
        /// </summary>
        /// <value>The <see cref="Type"/> of item.</value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
        [System.ComponentModel.DefaultValue(null)]
        public Type Type
        {
            get { return (Type)GetValue(RibbonControlPathItem.TypeProperty); }
            set { SetValue(RibbonControlPathItem.TypeProperty, value); }
        }
        #endregion
        
        #endregion
    }
}
