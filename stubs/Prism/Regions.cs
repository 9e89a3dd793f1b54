// Stand-in for the Prism library's regions (Prism is not served by the package registry):
// only the members this program calls. A ContentControl becomes a region when XAML sets
// RegionManager.RegionName on it; the region shows its active view as the control's content.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Prism.Regions
{
    public interface IRegion
    {
        string Name { get; }
        IEnumerable<object> Views { get; }
        IEnumerable<object> ActiveViews { get; }
        void Add(object view);
        void Add(object view, string viewName);
        object GetView(string viewName);
        void Activate(object view);
        void Deactivate(object view);
    }

    public interface IRegionCollection : IEnumerable<IRegion>, INotifyCollectionChanged
    {
        IRegion this[string regionName] { get; }
        bool ContainsRegionWithName(string regionName);
    }

    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
    }

    public class Region : IRegion
    {
        private readonly ContentControl host;
        private readonly List<object> views = new List<object>();
        private readonly Dictionary<string, object> named = new Dictionary<string, object>();
        private readonly List<object> active = new List<object>();

        public Region(string name, ContentControl host)
        {
            Name = name;
            this.host = host;
        }

        public string Name { get; }
        // Copies, so that callers may activate or deactivate while they enumerate.
        public IEnumerable<object> Views => views.ToList();
        public IEnumerable<object> ActiveViews => active.ToList();

        public void Add(object view)
        {
            if (!views.Contains(view)) views.Add(view);
        }

        public void Add(object view, string viewName)
        {
            if (named.ContainsKey(viewName))
                throw new InvalidOperationException($"Region {Name} already holds a view named {viewName}.");
            Add(view);
            named[viewName] = view;
        }

        public object GetView(string viewName) => named.TryGetValue(viewName, out var view) ? view : null;

        /// <summary>A content control shows one view: activating one deactivates the others.</summary>
        public void Activate(object view)
        {
            Add(view);
            active.Clear();
            active.Add(view);
            if (host != null && !ReferenceEquals(host.Content, view)) host.Content = view;
        }

        public void Deactivate(object view)
        {
            active.Remove(view);
            if (host != null && ReferenceEquals(host.Content, view)) host.Content = null;
        }
    }

    public class RegionCollection : IRegionCollection
    {
        private readonly Dictionary<string, IRegion> regions = new Dictionary<string, IRegion>();

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public IRegion this[string regionName] => regions.TryGetValue(regionName, out var region)
            ? region : throw new KeyNotFoundException($"No region named {regionName}.");

        public bool ContainsRegionWithName(string regionName) => regions.ContainsKey(regionName);

        /// <summary>Registers a region; a region of the same name that a new host declares replaces the old one.</summary>
        public void Add(IRegion region)
        {
            regions[region.Name] = region;
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, region));
        }

        public IEnumerator<IRegion> GetEnumerator() => regions.Values.GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class RegionManager : IRegionManager
    {
        /// <summary>The region manager that regions declared in XAML join: the one the program created.</summary>
        private static RegionManager current;

        public RegionManager()
        {
            current = this;
        }

        public IRegionCollection Regions { get; } = new RegionCollection();

        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(null, OnRegionNameChanged));

        public static string GetRegionName(DependencyObject element) => (string)element.GetValue(RegionNameProperty);

        public static void SetRegionName(DependencyObject element, string value) => element.SetValue(RegionNameProperty, value);

        private static void OnRegionNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (current == null || !(d is ContentControl host) || !(e.NewValue is string name)) return;
            ((RegionCollection)current.Regions).Add(new Region(name, host));
        }
    }
}
