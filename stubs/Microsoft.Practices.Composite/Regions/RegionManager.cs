// Stand-in for Prism 2's regions (Microsoft.Practices.Composite.Regions): an element marked with the
// attached property RegionName becomes the region of that name; a view added to a content control
// region becomes its content.
namespace Microsoft.Practices.Composite.Regions
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;

    public interface IRegion
    {
        string Name { get; }

        void Add(object view);

        void Remove(object view);
    }

    public interface IRegionManager
    {
        IRegion this[string regionName] { get; }
    }

    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        private static readonly Dictionary<string, DependencyObject> RegionElements = new Dictionary<string, DependencyObject>();

        public IRegion this[string regionName]
        {
            get
            {
                DependencyObject element;
                if (!RegionElements.TryGetValue(regionName, out element))
                {
                    throw new KeyNotFoundException("The region '" + regionName + "' is not known.");
                }

                return new ContentControlRegion(regionName, element);
            }
        }

        public static void SetRegionName(DependencyObject element, string regionName)
        {
            element.SetValue(RegionNameProperty, regionName);
        }

        public static string GetRegionName(DependencyObject element)
        {
            return (string)element.GetValue(RegionNameProperty);
        }

        private static void OnRegionNameChanged(DependencyObject element, DependencyPropertyChangedEventArgs e)
        {
            // Only ContentControl elements become regions here, whereas Prism also adapts Selector
            // and ItemsControl elements through region adapters.
            if (element is ContentControl && e.NewValue != null)
            {
                RegionElements[(string)e.NewValue] = element;
            }
        }

        private class ContentControlRegion : IRegion
        {
            private readonly DependencyObject element;

            public ContentControlRegion(string name, DependencyObject element)
            {
                this.Name = name;
                this.element = element;
            }

            public string Name { get; private set; }

            public void Add(object view)
            {
                ((ContentControl)this.element).Content = view;
            }

            /// <summary>
            /// A view that is not the content is ignored here; Prism's Region.Remove throws
            /// ArgumentException for a view the region lacks.
            /// </summary>
            public void Remove(object view)
            {
                var control = (ContentControl)this.element;
                if (control.Content == view)
                {
                    control.Content = null;
                }
            }
        }
    }
}
