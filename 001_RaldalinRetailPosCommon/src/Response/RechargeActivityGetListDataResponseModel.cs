/*
 * An empty class with no members, so it holds no parsed data.
 */
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    public class RechargeActivityGetListDataResponseModel
    {

    }
}
