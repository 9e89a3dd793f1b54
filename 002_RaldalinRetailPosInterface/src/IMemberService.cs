/*
 * Member work: registering members, checking a mobile number and sending a verification code,
 * finding members by id or keyword, paging members, recharge orders, coupons and cards, binding a
 * card and creating a recharge order.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Response;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 会员服务
    /// </summary>
    public interface IMemberService
    {
        /// <summary>
        /// 当前会员
        /// </summary>
        FindMemberByIdResponseModel CurrentMemberInfo { get; set; }
        /// <summary>
        /// Returns a string result rather than the new member's model.
        /// </summary>
        OperateResult<string> CreateMember(MemberCreateRequestModel memberCreateRequestModel);
        OperateResult<bool> CheckMemberMobile(CheckMemberMobileRequestModel checkMemberMobileRequestModel);
        OperateResult<string> SendValidateCode(MobileVerificationRequestModel mobileVerificationRequestModel);
        /// <summary>
        /// Paged, like the recharge order, coupon and membership card lists below.
        /// </summary>
        OperateResult<PageInfoResponseModel<GetMemberListResponseModel>> GetMemberList(GetMemberListRequestModel getMemberListRequestModel);
        /// <summary>
        /// Returns the same response type as FindMemberByKeyWord, so either lookup can fill
        /// CurrentMemberInfo.
        /// </summary>
        OperateResult<FindMemberByIdResponseModel> FindMemberById(long MemberId);
        OperateResult<FindMemberByIdResponseModel> FindMemberByKeyWord(FindMemberByKeyWordRequestModel findMemberByKeyWordRequestModel);
        OperateResult<PageInfoResponseModel<GetRechargeOrderListResponseModel>> GetRechargeOrderList(GetRechargeOrderListRequestModel getRechargeOrderListRequestModel);
        OperateResult<PageInfoResponseModel<GetMemberCouponListResponseModelcs>> GetMemberCouponList(GetMemberCouponListRequestModel getMemberCouponListRequestModel);
        OperateResult<PageInfoResponseModel<GetMemberShipCardListResponseModel>> GetMemberShipCardList(GetMemberShipCardListRequestModel getMemberShipCardListRequestModel);
        OperateResult<GetMemberPaySettingModel> GetMemberPaySetting(long id);
        OperateResult<MemberShipCardModel> FindMemberShipCardByCardNo(string CardNo);
        OperateResult<string> BindingMemberShipCard(BindingMemberShipCardRequestModel bindingMemberShipCardRequestModel);
        /// <summary>
        /// Unlike GetMemberShipCardList, returns the whole list unpaged, and its request type is
        /// named through Common.Request.
        /// </summary>
        OperateResult<List<MemberShipCardModel>> GetMemberCardList(Common.Request.GetMemberCardListRequestModel getMemberCardListRequestModel);
        OperateResult<RechargeOrderModel> CreateRechargeOrder(CreateRechargeOrderRequestModel createRechargeOrderRequestModel);
    }
}
