/*
 * Runs a slideshow of local advertising images on the customer-facing second screen. When that
 * screen is on, GetLocalImages loads the .png, .jpg and .jpeg files under the ad folder into
 * ImageList and starts Timer, or shows ImgRaldalin when there are none. Each Timer call shows the
 * next image on the UI thread, then schedules its own next call on a background task, so the cycle
 * never stops.
 */
using Raldalin.RetailPos.Interface;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;

namespace Raldalin.RetailPos.UI
{
    /// <summary>
    /// Carousel.xaml 的交互逻辑
    /// </summary>
    public partial class Carousel : UserControl
    {
        public IEnumerable<ImageSource> Images { get; set; } = new ImageSource[0];
        public int ImagesCount => Images.Count();
        public int CurrentImageIndex { get; set; } = 0;
        public ObservableCollection<ImageSource> ImageList = new ObservableCollection<ImageSource>();
        public Carousel()
        {
            InitializeComponent();
            if (Api.SecondScreenService.IsOn && Api.SecondScreenService.ScreenType == Common.Enums.CustomerScreenType.SecondScreenForCustomer)
            {
                GetLocalImages();
            }
        }

        /// <summary>
        /// Each call shows the image at CurrentImageIndex and advances it, wrapping to 0 once it
        /// passes the end. With a single image, that image is shown once, and later calls break out
        /// without changing anything.
        /// </summary>
        public void Timer(int interval)
        {
            if (Images != null)
            {
                var images = ImageList.ToList();
                while (true)
                {
                    if (CurrentImageIndex < images.Count)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            var image = images[CurrentImageIndex];
                            var animation = new DoubleAnimation(1, 0, new Duration(TimeSpan.FromSeconds(1)));
                            imgControl.BeginAnimation(OpacityProperty, animation);
                            imgControl.Source = image;
                            // This BeginAnimation replaces the fade-out started above, so the new
                            // image fades in from 0 to 1 over one second.
                            animation = new DoubleAnimation(0, 1, new Duration(TimeSpan.FromSeconds(1)));
                            imgControl.BeginAnimation(OpacityProperty, animation);
                            CurrentImageIndex++;
                        });
                        break;
                    }
                    if (images.Count <= 1)
                    {
                        break;
                    }
                    CurrentImageIndex = 0;
                }
            }

            Task.Factory.StartNew(() =>
            {
                Thread.Sleep(interval);
                Timer(interval);
            });
        }

        public void GetLocalImages()
        {
            ImageList = new ObservableCollection<ImageSource>() { };
            // The extension match is case-sensitive, so a name ending in .PNG is skipped.
            var files = Directory.GetFiles(PathHelper.AdFolder, ".", SearchOption.AllDirectories).Where(s => s.EndsWith(".png") || s.EndsWith(".jpg") || s.EndsWith(".jpeg"));
            if (files != null)
            {
                foreach (var item in files)
                {
                    ImageList.Add(GetBitmapImage(item));
                }
                if (ImageList.Count > 0)
                {
                    // Timer expects milliseconds, so an AdPeriod of 5 gives a 5000 ms wait between
                    // images.
                    Timer(1000 * Api.SecondScreenService.AdPeriod);
                }
                else
                {
                    ImgRaldalin.Visibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Reading the bytes into memory with OnLoad leaves no handle open on the file once the
        /// stream is disposed, and Freeze lets the image be used on the UI thread. A missing file
        /// yields an empty, uninitialized BitmapImage.
        /// </summary>
        public BitmapImage GetBitmapImage(string filename)
        {
            BitmapImage bitmap = new BitmapImage();
            if (File.Exists(filename))
            {
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                using (Stream ms = new MemoryStream(File.ReadAllBytes(filename)))
                {
                    bitmap.StreamSource = ms;
                    bitmap.EndInit();
                    bitmap.Freeze();
                }
            }
            return bitmap;
        }
    }
}
