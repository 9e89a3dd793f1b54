/*
 * Declares no members beyond the inherited envelope, so data stays untyped.
 */
namespace Raldalin.RetailPos.Common.Response
{
    public class RechargeActivityGetListResponseModel:BaseResponseModel
    {

    }
}
