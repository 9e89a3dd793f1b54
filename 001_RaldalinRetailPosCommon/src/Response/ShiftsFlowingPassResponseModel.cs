/*
 * Declares nothing of its own; results are read from the inherited envelope.
 */
namespace Raldalin.RetailPos.Common.Response
{
    public class ShiftsFlowingPassResponseModel : BaseResponseModel
    {

    }

}
