/*
 * Loads five background images from the running WPF application's resources on first access, then
 * keeps returning the same cached list.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Raldalin.RetailPos.Common
{
    /// <summary>
    /// 数据类
    /// </summary>
    public class BackgroundDatas
    {
        /// <summary>
        /// 数据1
        /// </summary>
        public static List<BitmapImage> List1
        {
            get
            {
                // A missing key makes FindResource throw, and a resource of another type makes the
                // cast throw. Images added before the failure stay in the list, and a non-empty
                // list is never refilled.
                if (list1.Count == 0)
                {
                    list1.Add((BitmapImage)Application.Current.FindResource("Images.Background.1"));
                    list1.Add((BitmapImage)Application.Current.FindResource("Images.Background.2"));
                    list1.Add((BitmapImage)Application.Current.FindResource("Images.Background.3"));
                    list1.Add((BitmapImage)Application.Current.FindResource("Images.Background.4"));
                    list1.Add((BitmapImage)Application.Current.FindResource("Images.Background.5"));
                }
                return list1;
            }
        }

        private static List<BitmapImage> list1 = new List<BitmapImage>();
    }
}
