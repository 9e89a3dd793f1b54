/*
 * Adds no members to BaseResponseModel, giving this response its own type.
 */
namespace Raldalin.RetailPos.Common.Response
{
    public class StockTakingCreateResponseModel : BaseResponseModel
    {
    }
}
