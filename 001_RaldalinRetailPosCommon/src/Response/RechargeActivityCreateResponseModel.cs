/*
 * Adds nothing to the base response; callers read its inherited fields.
 */
namespace Raldalin.RetailPos.Common.Response
{
    public class RechargeActivityCreateResponseModel: BaseResponseModel   {


    }
}
