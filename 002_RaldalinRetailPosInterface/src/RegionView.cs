/*
 * Pairs a region name with a screen URI; the generic subclass ties the pair to a FrameworkElement
 * view type and sets both values in its constructor.
 */
using System;
using System.Windows;

namespace Raldalin.RetailPos.Interface
{
    public class RegionView
    {
        public string RegionName { get; set; }
        public string ScreenUri { get; set; }
    }

    public class RegionView<TView> : RegionView where TView : FrameworkElement
    {
        public RegionView(String regionName, string screenUri)
        {
            this.RegionName = regionName;
            this.ScreenUri = screenUri;
        }
    }
}
