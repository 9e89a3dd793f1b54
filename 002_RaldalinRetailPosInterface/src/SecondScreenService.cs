/*
 * Keeps the customer second-screen settings in memory and in the XML file at
 * PathHelper.PathScreenInfo: whether the screen is on, the ad period and the content type. The
 * constructor loads the file if it exists. Otherwise the screen stays off, with a period of 0 and
 * the enum's default type. SaveScreenInfo writes the file and then updates the properties.
 */
using System.IO;
using Raldalin.RetailPos.Common.Enums;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Xml;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 副屏服务
    /// </summary>
    public class SecondScreenService : ISecondScreenService
    {
        /// <summary>
        /// 是否开启副屏
        /// </summary>
        public bool IsOn { get; set; } = false;
        /// <summary>
        /// 当前绑定信息
        /// </summary>
        public SecondInfo Info { get; set; } = new SecondInfo();
        /// <summary>
        /// 副屏内容
        /// </summary>
        public CustomerScreenType ScreenType { get; set; }

        /// <summary>
        /// 播放广告
        /// </summary>
        public int AdPeriod { get; set; }

        /// <summary>
        /// 构造函数，初始化副屏配置信息
        /// </summary>
        public SecondScreenService()
        {
            GetScreenInfo();
        }

        /// <summary>
        /// 加载配置文件
        /// </summary>
        public void GetScreenInfo()
        {
            if (File.Exists(PathHelper.PathScreenInfo))
            {
                var model = XmlHelper.LoadFileToModel<CustomerScreenInfo>(PathHelper.PathScreenInfo);
                IsOn = model.IsOn;
                // A stored period of 0 is read as 5, so an unset value in the file gives five.
                AdPeriod = model.AdPeriod == 0 ? 5 : model.AdPeriod;
                ScreenType = model.ScreenType;
            }
        }


        /// <summary>
        /// 保存设置
        /// </summary>
        /// <param name="info"></param>
        public void SaveScreenInfo(CustomerScreenInfo info)
        {
            // The file is written before the properties change. AdPeriod is kept exactly as given,
            // so saving 0 leaves it at 0 until the next load turns it into 5.
            string xml = XmlHelper.ModelToXml(info);
            XmlHelper.SaveXml(xml, PathHelper.PathScreenInfo);
            IsOn = info.IsOn;
            AdPeriod = info.AdPeriod;
            ScreenType = info.ScreenType;
        }
    }

}
