
/*
 * IsOk holds only when the response code equals "200".
 */
namespace Raldalin.RetailPos.Common.Response
{
    public class StockTakingAuditResponseModel : BaseResponseModel
    {
        public bool IsOk => code == "200" ? true : false;
    }
}
