/*
 * Holds the province, city and county tree fetched once from the server and answers cascading
 * lookups: the province list, then a province's cities, then a city's counties.
 * GetCitysByProvinces stores the chosen province in Citys, which GetCountyByCity reads, so those
 * calls must run in that order.
 */
using Raldalin.RetailPos.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;

namespace Raldalin.RetailPos.Interface
{
    public class LocationService : ILocationService
    {
        public List<AreaDto> AreaDtos { get; set; }
        public ObservableCollection<string> Provices { get; set; }

        public AreaDto Citys { get; set; }

        public LocationService()
        {
            OperateResult<List<AreaDto>> result = Api.CommonService.GetAreaData();
            // On a failed or null result, AreaDtos and Provices stay null.
            if (result != null && result.Successed)
            {
                AreaDtos = result.Data;
                GetProvinces();
            }
        }

        public void GetProvinces()
        {
            // Builds the list once; later calls keep the first one.
            if (Provices != null)
                return;
            Provices = new ObservableCollection<string>();
            foreach (var area in AreaDtos)
            {
                Provices.Add(area.AreaName);
            }
        }

        public ObservableCollection<string> GetCitysByProvinces(string value)
        {
            // Strips 省, so for example 广东省 matches the stored name 广东.
            var province = value.Replace("省", "");
            ObservableCollection<string> citys = new ObservableCollection<string>();

            try
            {
                // First throws when no name matches; the catch logs it and returns an empty list,
                // leaving Citys at its previous value.
                var provinceArea = AreaDtos.First(t => t.AreaName == province);
                if (provinceArea != null)
                {
                    foreach (AreaDto area in provinceArea.ChildItems)
                    {
                        // These three child names are left out of the returned list.
                        if (area.AreaName != "香港" && area.AreaName != "台湾" && area.AreaName != "澳门")
                            citys.Add(area.AreaName);
                    }
                    Citys = provinceArea;
                }
            }
            catch
            {
                LogHelper.LogError("未找到" + value + "的地址");
            }

            return citys;
        }

        public ObservableCollection<string> GetCountyByCity(string value)
        {
            ObservableCollection<string> countys = new ObservableCollection<string>();

            // Read outside the try, so Citys must already be set by an earlier successful
            // GetCitysByProvinces call.
            List<AreaDto> childs = this.Citys.ChildItems;
            try
            {
                var cityArea = childs.First(t => t.AreaName == value);
                if (cityArea != null)
                {
                    foreach (AreaDto area in cityArea.ChildItems)
                    {
                        countys.Add(area.AreaName);
                    }
                }
            }
            catch
            {
                LogHelper.LogError("未找到" + value + "的地址");
            }

            return countys;
        }
    }
}
