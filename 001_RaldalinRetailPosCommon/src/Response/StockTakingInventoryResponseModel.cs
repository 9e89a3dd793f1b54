/*
 * Turns the inherited response code into a flag that is true only when the code equals 200.
 */
namespace Raldalin.RetailPos.Common.Response
{
    public class StockTakingInventoryResponseModel : BaseResponseModel
    {
        /// <summary>
        /// 确认结果
        /// </summary>
        public bool IsOk
        {
            get { return code == "200" ? true : false; }
        }

    }
}
