/*
 * Province, city and county lists for address pickers, each step keyed by the name chosen before.
 */
using System.Collections.ObjectModel;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 省市区服务
    /// </summary>
    public interface ILocationService
    {
        ObservableCollection<string> Provices { get; set; }
        ObservableCollection<string> GetCitysByProvinces(string value);
        ObservableCollection<string> GetCountyByCity(string value);
    }
}
