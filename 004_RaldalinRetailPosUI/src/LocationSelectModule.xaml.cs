/*
 * Three-level province, city and county picker shown in a popup. On each Loaded, Reset rebuilds
 * the province buttons from Api.LocationService and empties the other two columns. Picking a
 * province fills the cities, picking a city fills the counties, and picking a county sets Location
 * and closes the popup. Each close of the popup raises LocationUpdated, which is how owners learn
 * the new Provice, City and County.
 */
using System;
using Raldalin.RetailPos.Interface;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// LocationSelectModule.xaml 的交互逻辑
    /// </summary>
    public partial class LocationSelectModule : UserControl
    {
        public static DependencyProperty LocationProperty = DependencyProperty.Register("Location", typeof(string), typeof(LocationSelectModule), new PropertyMetadata(""));

        public string Location
        {
            get { return (string)GetValue(LocationProperty); }
            set { SetValue(LocationProperty, value); }
        }

        public ObservableCollection<string> Provices { get; set; }

        public ObservableCollection<string> Citys { get; set; }

        public ObservableCollection<string> Countys { get; set; }

        public string Provice { get; set; }
        public string City { get; set; }
        public string County { get; set; }

        public LocationSelectModule()
        {
            InitializeComponent();
            this.Loaded += (s, e) => Reset();
        }

        /// <summary>
        /// BtnOn.Tag holds the toggle state as the strings Normal and Checked. It must be set
        /// before the first click, because Equals is called on it.
        /// </summary>
        private void BtnOn_Click(object sender, RoutedEventArgs e)
        {
            if (BtnOn.Tag.Equals("Normal"))
            {
                BtnOn.Tag = "Checked";
                PopLocation.IsOpen = true;
            }
            else
            {
                BtnOn.Tag = "Normal";
                PopLocation.IsOpen = false;
            }
        }

        private void PopLocation_Closed(object sender, EventArgs e)
        {
            // When the popup closes for any reason other than a press on BtnOn, the tag goes back
            // to Normal so the next click reopens it. When BtnOn is pressed, BtnOn_Click does the
            // toggling itself.
            if (!BtnOn.IsPressed)
            {
                BtnOn.Tag = "Normal";
            }
            // Raised on every close, including when no county was picked, with a null sender and
            // null arguments.
            LocationUpdated?.Invoke(null, null);
        }

        private void GetProvinces()
        {
            Provices = Api.LocationService.Provices;
            StackProvince.Children.Clear();
            foreach (var item in Provices)
            {
                var btn = new LocationItem()
                {
                    Txt = item,
                    Group = "Provinces",
                    ToolTip = item,
                };
                // Picking a province fills the city column and empties the county column until
                // a city is picked.
                btn.Click += (s, e) =>
                {
                    GetCitys(btn.Txt);
                    StackCountys.Children.Clear();
                    Provice = btn.Txt;
                };
                StackProvince.Children.Add(btn);
            }
        }

        private void GetCitys(string value)
        {
            // Rebuilds the city column from scratch for the given province name.
            Citys = Api.LocationService.GetCitysByProvinces(value);
            StackCitys.Children.Clear();
            foreach (var item in Citys)
            {
                var btn = new LocationItem()
                {
                    Txt = item,
                    Group = "Citys",
                    ToolTip = item,
                };
                btn.Click += (s, e) =>
                {
                    GetCountys(btn.Txt);
                    City = btn.Txt;
                };
                StackCitys.Children.Add(btn);
            }
        }

        private void GetCountys(string value)
        {
            Countys = Api.LocationService.GetCountyByCity(value);
            StackCountys.Children.Clear();
            foreach (var item in Countys)
            {
                var btn = new LocationItem()
                {
                    Txt = item,
                    Group = "Countys",
                    ToolTip = item,
                };
                btn.Click += (s, e) =>
                {
                    County = btn.Txt;
                    // The three names are joined with no separator. Closing the popup then raises
                    // LocationUpdated through PopLocation_Closed.
                    Location = Provice + City + County;
                    PopLocation.IsOpen = false;
                };
                StackCountys.Children.Add(btn);
            }
        }

        public event EventHandler LocationUpdated;
        private void Reset()
        {
            GetProvinces();
            StackCitys.Children.Clear();
            StackCountys.Children.Clear();
        }
    }
}
