using System;
using System.Windows;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.UI
{
	/// <summary>
	/// Provides an attached property implementation and utility methods that support cloning behavior.  This class cannot be inherited.
	/// </summary>
	public static class CloneService
	{
		// Fields
		private static readonly DependencyPropertyKey clonedSourceReferenceKey;
		private static readonly DependencyProperty clonedSourceReferenceProperty;
		private static Dictionary<WeakReference, List<WeakReference>> clones = new Dictionary<WeakReference, List<WeakReference>>();

		/// <summary>
		/// Occurs when a clone is about to be created.
		/// </summary>
		public static readonly RoutedEvent CloneCreatingEvent = EventManager.RegisterRoutedEvent("CloneCreating", RoutingStrategy.Bubble, typeof(EventHandler<DependencyObjectItemRoutedEventArgs>), typeof(CloneService));

		/// <summary>
		/// Occurs when a clone has been created.
		/// </summary>
		public static readonly RoutedEvent CloneCreatedEvent = EventManager.RegisterRoutedEvent("CloneCreated", RoutingStrategy.Bubble, typeof(EventHandler<DependencyObjectItemRoutedEventArgs>), typeof(CloneService));

		/// <summary>
		/// Occurs when a clone has been disposed.
		/// </summary>
		public static readonly RoutedEvent CloneDisposedEvent = EventManager.RegisterRoutedEvent("CloneDisposed", RoutingStrategy.Bubble, typeof(EventHandler<DependencyObjectItemRoutedEventArgs>), typeof(CloneService));

		/// <summary>
		/// Identifies the <c>CanCloneToQuickAccessToolBar</c> attached dependency property.
		/// </summary>
		public static readonly DependencyProperty CanCloneToQuickAccessToolBarProperty;

		static CloneService()
		{
			clonedSourceReferenceKey = DependencyProperty.RegisterAttachedReadOnly("ClonedSourceReference", typeof(WeakReference), typeof(CloneService), new FrameworkPropertyMetadata(null));
			CanCloneToQuickAccessToolBarProperty = DependencyProperty.RegisterAttached("CanCloneToQuickAccessToolBar", typeof(bool), typeof(CloneService), new FrameworkPropertyMetadata(false));
			clonedSourceReferenceProperty = clonedSourceReferenceKey.DependencyProperty;
		}

		internal static bool CanCloneToQuickAccessToolBarSafe(DependencyObject d)
		{
			return GetCanCloneToQuickAccessToolBar(d)
				&& CanClone(d);
		}

		// Methods
		private static object CloneCore(DependencyObject source, Hashtable clonedObjects)
		{
			// Check if already cloned
			if (clonedObjects.ContainsKey(source))
				return clonedObjects[source];

			// If the object is cloneable, clone it and quit
			ICloneable cloneableSource = source as ICloneable;
			if (cloneableSource != null)
			{
				object clone = cloneableSource.Clone();
				clonedObjects[source] = clone;
				return clone;
			}

			// Otherwise, create a clone manually
			object target = Activator.CreateInstance(source.GetType());
			if (target == null)
				return target;

			DependencyObject targetAsDO = target as DependencyObject;
			clonedObjects[source] = target;

			// Iterate through its properties
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(source);
			if (properties == null)
				return target;

			foreach (PropertyDescriptor sourceProp in properties)
			{
				DependencyPropertyDescriptor descriptor = DependencyPropertyDescriptor.FromProperty(sourceProp);
				if (descriptor != null)
				{
					if (targetAsDO == null)
						continue;

					// Only clone values set locally on the source
					ValueSource sourceValueSource = DependencyPropertyHelper.GetValueSource(source, descriptor.DependencyProperty);
					if (sourceValueSource.BaseValueSource != BaseValueSource.Local)
						continue;

					if (descriptor.IsReadOnly)
						continue;

					object sourceValue = descriptor.GetValue(source);
					if (sourceValue != null)
					{
						if (descriptor.DependencyProperty == ItemsControl.ItemsSourceProperty)
						{
							// Don't clone if categorized
							PopupGallery sourceAsGallery = source as PopupGallery;
							if ((sourceAsGallery != null) && sourceAsGallery.IsCategorized)
								continue;
						}

						if (descriptor.DependencyProperty == FrameworkElement.ContextMenuProperty)
						{
							// Don't clone the context menu when the source flags it
							IRibbonControl sourceAsRibbonControl = source as IRibbonControl;
							if ((sourceAsRibbonControl != null) && sourceAsRibbonControl.Flags.Contains(RibbonControlService.ControlFlags.DynamicContextMenuContainerSet))
								continue;
						}
					}

					object value = CloneChild(source, sourceValue, clonedObjects);
					if (value != null)
						targetAsDO.SetValue(descriptor.DependencyProperty, value);
				}
				else if (sourceProp.IsReadOnly && typeof(IList).IsAssignableFrom(sourceProp.PropertyType))
				{
					// Don't clone the items if the items source is set
					ItemsControl sourceAsItemsControl = source as ItemsControl;
					if (typeof(ItemCollection).IsAssignableFrom(sourceProp.PropertyType)
						&& (sourceAsItemsControl != null) && (sourceAsItemsControl.ItemsSource != null))
						continue;

					IList sourceList = sourceProp.GetValue(source) as IList;
					IList targetList = sourceProp.GetValue(target) as IList;
					if ((sourceList == null) || (targetList == null))
						continue;

					foreach (object sourceChild in sourceList)
					{
						object targetChild = CloneChild(source, sourceChild, clonedObjects);
						if (targetChild != null)
							targetList.Add(targetChild);
					}
				}
			}

			return target;
		}

		private static DependencyObject Clone(DependencyObject source, Hashtable clonedObjects)
		{
			// Raise a creating event
			DependencyObjectItemRoutedEventArgs eventArgs = new DependencyObjectItemRoutedEventArgs(null);
			eventArgs.RoutedEvent = CloneService.CloneCreatingEvent;
			eventArgs.Source = source;
			UIElement sourceAsUI = source as UIElement;
			if (sourceAsUI != null)
				sourceAsUI.RaiseEvent(eventArgs);

			// Clone unless a handler already supplied the clone
			if (eventArgs.Item == null)
				eventArgs.Item = CloneCore(source, clonedObjects) as DependencyObject;

			// Raise created event
			eventArgs.RoutedEvent = CloneService.CloneCreatedEvent;
			eventArgs.Source = source;
			if (sourceAsUI != null)
				sourceAsUI.RaiseEvent(eventArgs);

			if (eventArgs.Item == null)
				return null;

			// Store reference to source
			WeakReference sourceReference = CloneService.GetClonedSourceReference(source);
			if (sourceReference == null)
			{
				sourceReference = new WeakReference(source);
				CloneService.SetClonedSourceReference(source, sourceReference);
			}

			// Maintain the clone
			List<WeakReference> sourceClones = null;
			CloneService.clones.TryGetValue(sourceReference, out sourceClones);
			if (sourceClones == null)
			{
				sourceClones = new List<WeakReference>();
				CloneService.clones[sourceReference] = sourceClones;
			}

			sourceClones.Add(new WeakReference(eventArgs.Item));
			CloneService.SetClonedSourceReference(eventArgs.Item, sourceReference);

			return eventArgs.Item;
		}

		/// <summary>
		/// Gets the weak reference to the source that was used to clone the specified <see cref="DependencyObject"/>
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> to get the weak reference to the source from.</param>
		/// <returns>The weak reference to the source, if any.</returns>
		public static WeakReference GetClonedSourceReference(DependencyObject obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");

			return (WeakReference)obj.GetValue(clonedSourceReferenceProperty);
		}

		/// <summary>
		/// Sets the weak reference to the source that was used to clone the specified <see cref="DependencyObject"/>
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> to set the weak reference on.</param>
		/// <param name="value">The weak reference to the source.</param>
		public static void SetClonedSourceReference(DependencyObject obj, WeakReference value)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");

			obj.SetValue(clonedSourceReferenceKey, value);
		}

		private static object CloneChild(object parent, object child, Hashtable clonedObjects)
		{
			if (child == null)
				return null;

			// Only clone logical children of the parent
			DependencyObject childAsDependencyObject = child as DependencyObject;
			if ((childAsDependencyObject == null) || (LogicalTreeHelper.GetParent(childAsDependencyObject) != parent))
				return child;

			if (!CanClone(childAsDependencyObject))
				return null;

			return CloneService.Clone(childAsDependencyObject, clonedObjects);
		}

		internal static UIElement FindCloneForQuickAccessBar(Ribbon ribbon, UIElement item)
		{
			foreach (UIElement itemToTest in ribbon.QuickAccessToolBarItems)
			{
				// Check the clone source
				if (CloneService.GetCloneSource(itemToTest) == item)
					return itemToTest;

				// Check the Id and Type (which may indicate the same logical object)
				if ((itemToTest.GetType() != item.GetType())
					|| (RibbonControlService.GetId(item) == null)
					|| (RibbonControlService.GetId(itemToTest) != RibbonControlService.GetId(item)))
					continue;

				return itemToTest;
			}
			return null;
		}


		/// <summary>
		/// Gets whether a <see cref="DependencyObject"/> may be cloned.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> to test.</param>
		/// <returns>
		/// <c>true</c> if the <see cref="DependencyObject"/> is cloneable; otherwise false.
		/// </returns>
		public static bool CanClone(DependencyObject obj)
		{
			if (IsAClone(obj))
				return false;

			if (obj is ICloneable)
				return true;

			return obj.GetType().GetConstructor( BindingFlags.Instance | BindingFlags.Public, null, Type.EmptyTypes, null) != null;
		}
		public static bool GetCanCloneToQuickAccessToolBar(DependencyObject obj)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			return (bool)obj.GetValue(CanCloneToQuickAccessToolBarProperty);
		}
		public static void SetCanCloneToQuickAccessToolBar(DependencyObject obj, bool value)
		{
			if (obj == null)
			{
				throw new ArgumentNullException("obj");
			}
			obj.SetValue(CanCloneToQuickAccessToolBarProperty, value);
		}

		/// <summary>
		/// Gets a cloned instance of a source <see cref="DependencyObject"/>.
		/// </summary>
		/// <param name="source">The source <see cref="DependencyObject"/>.</param>
		/// <returns>A cloned instance of the source <see cref="DependencyObject"/>.</returns>
		public static DependencyObject CreateClone(DependencyObject source)
		{
			// Test for cloneability
			if (!CloneService.CanClone(source))
				throw new ArgumentException("Source cannot be cloned.");

			return CloneService.Clone(source, new Hashtable());
		}

		/// <summary>
		/// Disposes a clone.
		/// </summary>
		/// <param name="clone">The clone to dispose.</param>
		public static void DisposeClone(DependencyObject clone)
		{
			// Dispose children first
			foreach (object child in LogicalTreeHelper.GetChildren(clone))
			{
				DependencyObject childAsDependencyObject = child as DependencyObject;
				if (childAsDependencyObject != null)
					DisposeClone(childAsDependencyObject);
			}

			// Check for being a true clone
			if (!IsAClone(clone))
				return;

			// Get the source
			WeakReference cloneSourceReference = GetClonedSourceReference(clone);
			DependencyObject source = cloneSourceReference.IsAlive ? cloneSourceReference.Target as DependencyObject : null;

			List<WeakReference> sourceClones = null;
			if (CloneService.clones.TryGetValue(cloneSourceReference, out sourceClones) && (sourceClones != null))
			{
				// Remove invalid clones and the clone itself
				for (int index = sourceClones.Count - 1; index >= 0; index--)
				{
					if ((!sourceClones[index].IsAlive) || (sourceClones[index].Target == clone))
						sourceClones.RemoveAt(index);
				}

				// Remove the dictionary entry if appropriate
				if (sourceClones.Count == 0)
				{
					CloneService.clones.Remove(cloneSourceReference);

					// Clear the cloned source reference
					if (cloneSourceReference.IsAlive)
						((DependencyObject)cloneSourceReference.Target).ClearValue(clonedSourceReferenceKey);
				}
			}

			// Raise disposal event to its source
			UIElement sourceAsUI = source as UIElement;
			if (sourceAsUI != null)
			{
				DependencyObjectItemRoutedEventArgs eventArgs = new DependencyObjectItemRoutedEventArgs(source);
				eventArgs.RoutedEvent = CloneService.CloneDisposedEvent;
				eventArgs.Source = source;
				eventArgs.Item = clone;
				sourceAsUI.RaiseEvent(eventArgs);
			}
		}

		/// <summary>
		/// Gets the source <see cref="DependencyObject"/> from an <see cref="DependencyObject"/> that is a clone.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> to get the source from.</param>
		/// <returns>The source <see cref="DependencyObject"/> from which the specified object was cloned.</returns>
		public static DependencyObject GetCloneSource(DependencyObject obj)
		{
			WeakReference cloneSourceReference = GetClonedSourceReference(obj);

			// If we have active reference to itself, then it's not a clone
			if ((cloneSourceReference != null) && (cloneSourceReference.Target == obj))
				return null;

			if ((cloneSourceReference == null) || (!cloneSourceReference.IsAlive))
				return null;

			return (DependencyObject)cloneSourceReference.Target;
		}

		/// <summary>
		/// Gets the clones of an <see cref="DependencyObject"/>.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> to get clones from.</param>
		/// <returns>The clones.</returns>
		public static ICollection<DependencyObject> GetClones(DependencyObject obj)
		{
			WeakReference weakRef = CloneService.GetClonedSourceReference(obj);

			List<DependencyObject> result = new List<DependencyObject>();
			if ((weakRef == null) || (!weakRef.IsAlive) || (weakRef.Target != obj))
				return result;

			List<WeakReference> weakRefs = null;
			if ((!CloneService.clones.TryGetValue(weakRef, out weakRefs)) || (weakRefs == null))
				return result;

			// Remove invalid clones
			for (int index = weakRefs.Count - 1; index >= 0; index--)
			{
				if (!weakRefs[index].IsAlive)
				{
					weakRefs.RemoveAt(index);
				}
			}

			// Remove from cache if no clones remain
			if (weakRefs.Count == 0)
			{
				CloneService.clones.Remove(weakRef);
				obj.ClearValue(clonedSourceReferenceKey);
			}

			foreach (WeakReference clone in weakRefs)
				result.Add((DependencyObject)clone.Target);

			return result;
		}

		/// <summary>
		/// Determines whether a <see cref="DependencyObject"/> has clones.
		/// </summary>
		/// <param name="obj">The object to test.</param>
		/// <returns>
		///   <c>true</c> if the <see cref="DependencyObject"/> has clones; otherwise, <c>false</c>.
		/// </returns>
		public static bool HasClones(DependencyObject obj)
		{
			return CloneService.GetClones(obj).Count > 0;
		}

		/// <summary>
		/// Gets whether a <see cref="DependencyObject"/> is a clone.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> to test.</param>
		/// <returns>
		/// <c>true</c> if an object has a reference to a source <see cref="DependencyObject"/> other than itself, or to a source that is no longer alive; otherwise false.
		/// </returns>
		public static bool IsAClone(DependencyObject obj)
		{
			WeakReference weakRef = CloneService.GetClonedSourceReference(obj);
			if (weakRef != null)
			{
				if (!weakRef.IsAlive)
					return true;

				return weakRef.Target != obj;
			}

			return false;
		}

	}

}
