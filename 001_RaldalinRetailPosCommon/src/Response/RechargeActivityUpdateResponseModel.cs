/*
 * Adds no members; success, code, message and data come from the base response.
 */
namespace Raldalin.RetailPos.Common.Response
{
    public class RechargeActivityUpdateResponseModel:BaseResponseModel
    {

    }
}
