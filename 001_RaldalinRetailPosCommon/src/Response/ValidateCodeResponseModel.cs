/*
 * Exposes data as text: null becomes an empty string, and anything else its ToString result, with
 * no JSON parsing.
 */
using Newtonsoft.Json;

namespace Raldalin.RetailPos.Common.Response
{
    public class ValidateCodeResponseModel : BaseResponseModel
    {
        //收银尾号
        public string ValidateCode
        {
            get
            {
                if (data == null)
                    return "";
                return data.ToString();
            }

        }

    }
}
