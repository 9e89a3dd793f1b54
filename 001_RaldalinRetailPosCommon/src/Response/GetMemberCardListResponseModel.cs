/*
 * Reads the base response's data as a list of membership cards, passing data through
 * Formater.GetJsonArrayString before the JSON parse.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Common.Response
{
    public class GetMemberCardListResponseModel:BaseResponseModel
    {
        //会员卡list
        public List<MemberShipCardModel> MemberCardList
        {
            get
            {
                List<MemberShipCardModel> memberCardList = new List<MemberShipCardModel>();

                // Null data returns an empty list before the helper is ever called.
                if (data == null)
                    return memberCardList;
                string jsonArrayStr = Formater.GetJsonArrayString(data);
                return JsonConvert.DeserializeObject<List<MemberShipCardModel>>(jsonArrayStr);
            }
        }

    }
}
