// Stand-in for Prism's Composite Application Library: regions (IRegion, IRegionManager, Region,
// RegionManager with the XAML attached property RegionManager.RegionName).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Microsoft.Practices.Composite.Regions
{
    /// <summary>A named place in the shell that holds views; one of them is shown (active) at a time.</summary>
    public interface IRegion
    {
        string Name { get; set; }
        ReadOnlyObservableCollection<object> Views { get; }
        ReadOnlyObservableCollection<object> ActiveViews { get; }
        IRegionManager RegionManager { get; set; }
        IRegionManager Add(object view);
        IRegionManager Add(object view, string viewName);
        void Remove(object view);
        void Activate(object view);
        void Deactivate(object view);
        object GetView(string viewName);
    }

    public interface IRegionCollection : IEnumerable<IRegion>
    {
        IRegion this[string regionName] { get; }
        void Add(IRegion region);
        bool Remove(string regionName);
        bool ContainsRegionWithName(string regionName);
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
    }
}

namespace Microsoft.Practices.Composite.Presentation.Regions
{
    using System.Windows.Controls;
    using Microsoft.Practices.Composite.Regions;

    /// <summary>
    /// Holds views, optionally under a name. Activating a view deactivates the view active before
    /// (a single-active region, as the shell's content controls are); views that are IActiveAware
    /// get IsActive set as they are activated and deactivated.
    /// </summary>
    public class Region : IRegion
    {
        private readonly ObservableCollection<object> _views = new ObservableCollection<object>();
        private readonly ObservableCollection<object> _activeViews = new ObservableCollection<object>();
        private readonly Dictionary<object, string> _viewNames = new Dictionary<object, string>();

        public Region()
        {
            Views = new ReadOnlyObservableCollection<object>(_views);
            ActiveViews = new ReadOnlyObservableCollection<object>(_activeViews);
        }

        public string Name { get; set; }

        public ReadOnlyObservableCollection<object> Views { get; private set; }

        public ReadOnlyObservableCollection<object> ActiveViews { get; private set; }

        public IRegionManager RegionManager { get; set; }

        public IRegionManager Add(object view)
        {
            return Add(view, null);
        }

        public IRegionManager Add(object view, string viewName)
        {
            if (view == null) throw new ArgumentNullException("view");
            if (_views.Contains(view)) throw new InvalidOperationException("The view is already in region " + Name + ".");
            // A null name adds the view unnamed, and an empty name is kept as a name in this stub.
            // Prism's Add(view, viewName) throws ArgumentException for both.
            if (viewName != null)
            {
                if (GetView(viewName) != null)
                    throw new InvalidOperationException(string.Format("Region {0} already holds a view named {1}.", Name, viewName));
                _viewNames[view] = viewName;
            }
            _views.Add(view);
            return RegionManager;
        }

        public void Remove(object view)
        {
            if (!_views.Contains(view)) throw new ArgumentException("The view is not in region " + Name + ".");
            Deactivate(view);
            _views.Remove(view);
            _viewNames.Remove(view);
        }

        public void Activate(object view)
        {
            if (!_views.Contains(view)) throw new ArgumentException("The view is not in region " + Name + "; add it first.");
            if (_activeViews.Contains(view)) return;
            // Prism's base Region keeps every activated view active, and only its
            // SingleActiveRegion deactivates the others. This stub's Region always does.
            foreach (var active in _activeViews.ToList())
            {
                Deactivate(active);
            }
            _activeViews.Add(view);
            SetIsActive(view, true);
        }

        public void Deactivate(object view)
        {
            if (_activeViews.Remove(view))
            {
                SetIsActive(view, false);
            }
        }

        public object GetView(string viewName)
        {
            if (viewName == null) throw new ArgumentNullException("viewName");
            foreach (var pair in _viewNames)
            {
                if (pair.Value == viewName) return pair.Key;
            }
            return null;
        }

        private static void SetIsActive(object view, bool isActive)
        {
            var activeAware = view as IActiveAware;
            if (activeAware != null) activeAware.IsActive = isActive;
        }
    }

    public class RegionCollection : IRegionCollection
    {
        private readonly IRegionManager _regionManager;
        private readonly List<IRegion> _regions = new List<IRegion>();

        public RegionCollection(IRegionManager regionManager)
        {
            _regionManager = regionManager;
        }

        public IRegion this[string regionName]
        {
            get
            {
                var region = _regions.FirstOrDefault(r => r.Name == regionName);
                if (region == null)
                    throw new KeyNotFoundException(string.Format("The region manager does not contain the {0} region.", regionName));
                return region;
            }
        }

        public void Add(IRegion region)
        {
            if (region.Name == null) throw new InvalidOperationException("A region needs a name to be added to a region manager.");
            if (ContainsRegionWithName(region.Name))
                throw new ArgumentException(string.Format("Region {0} is already registered.", region.Name));
            _regions.Add(region);
            region.RegionManager = _regionManager;
        }

        public bool Remove(string regionName)
        {
            return _regions.RemoveAll(r => r.Name == regionName) > 0;
        }

        public bool ContainsRegionWithName(string regionName)
        {
            return _regions.Any(r => r.Name == regionName);
        }

        public IEnumerator<IRegion> GetEnumerator() { return _regions.GetEnumerator(); }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// Holds the application's regions. In XAML, RegionManager.RegionName on a ContentControl (or
    /// ItemsControl) makes a region of that control: the control shows the region's active view
    /// (or all its views). The bootstrapper sets RegionManager.RegionManager on the shell and calls
    /// UpdateRegions, which registers every named region inside the shell with that manager.
    /// </summary>
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty =
            DependencyProperty.RegisterAttached("RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        public static readonly DependencyProperty RegionManagerProperty =
            DependencyProperty.RegisterAttached("RegionManager", typeof(IRegionManager), typeof(RegionManager), new PropertyMetadata(null));

        private static readonly DependencyProperty RegionProperty =
            DependencyProperty.RegisterAttached("Region", typeof(IRegion), typeof(RegionManager), new PropertyMetadata(null));

        private static readonly List<WeakReference> PendingElements = new List<WeakReference>();

        public RegionManager()
        {
            Regions = new RegionCollection(this);
        }

        public IRegionCollection Regions { get; private set; }

        public static void SetRegionName(DependencyObject element, string regionName) { element.SetValue(RegionNameProperty, regionName); }

        public static string GetRegionName(DependencyObject element) { return (string)element.GetValue(RegionNameProperty); }

        public static void SetRegionManager(DependencyObject target, IRegionManager value) { target.SetValue(RegionManagerProperty, value); }

        public static IRegionManager GetRegionManager(DependencyObject target) { return (IRegionManager)target.GetValue(RegionManagerProperty); }

        /// <summary>Registers each region declared in XAML with the region manager set on one of its ancestors.</summary>
        public static void UpdateRegions()
        {
            lock (PendingElements)
            {
                foreach (var reference in PendingElements.ToList())
                {
                    var element = reference.Target as DependencyObject;
                    if (element == null)
                    {
                        PendingElements.Remove(reference);
                        continue;
                    }
                    var manager = RegionAdapters.FindRegionManager(element);
                    if (manager != null)
                    {
                        manager.Regions.Add((IRegion)element.GetValue(RegionProperty));
                        PendingElements.Remove(reference);
                    }
                }
            }
        }

        private static void OnRegionNameChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            var name = e.NewValue as string;
            if (string.IsNullOrEmpty(name) || element.GetValue(RegionProperty) != null) return;
            var region = new Region { Name = name };
            RegionAdapters.Adapt(element, region);
            element.SetValue(RegionProperty, region);
            lock (PendingElements)
            {
                PendingElements.Add(new WeakReference(element));
            }
        }

        /// <summary>The WPF half: joins a region to its control and finds a control's region manager.</summary>
        private static class RegionAdapters
        {
            public static void Adapt(DependencyObject element, IRegion region)
            {
                var contentControl = element as ContentControl;
                // Adding a view here shows nothing until it is activated. Prism's ContentControl
                // adapter activates the first view added while the region has no active view.
                if (contentControl != null)
                {
                    ((System.Collections.Specialized.INotifyCollectionChanged)region.ActiveViews).CollectionChanged +=
                        (s, e) => contentControl.Content = region.ActiveViews.FirstOrDefault();
                    return;
                }
                var itemsControl = element as ItemsControl;
                if (itemsControl != null)
                {
                    itemsControl.ItemsSource = region.Views;
                    return;
                }
                throw new InvalidOperationException("No region adapter for " + element.GetType().FullName + ".");
            }

            public static IRegionManager FindRegionManager(DependencyObject element)
            {
                for (var current = element; current != null;)
                {
                    var manager = GetRegionManager(current);
                    if (manager != null) return manager;
                    current = LogicalTreeHelper.GetParent(current) ?? (current is System.Windows.Media.Visual ? System.Windows.Media.VisualTreeHelper.GetParent(current) : null);
                }
                return null;
            }
        }
    }
}
