/*
 * Wraps the point-of-sale backend's member endpoints: creating members, checking mobiles, sending
 * validation codes, looking members up, listing their recharge orders, coupons, cards and sale
 * orders, binding cards and creating recharge orders. Every method builds a fresh POSRestClient,
 * sends the request to a URL taken from UrlHelper and hands back the client's OperateResult
 * unchanged. Any exception thrown along the way is caught and turned into a failed result carrying
 * the exception message, so callers check Successed rather than catching. The only shared state is
 * CurrentMemberInfo, which FindMemberById refreshes on a successful lookup.
 */
using Raldalin.RetailPos.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Raldalin.RetailPos.Interface
{
    public class MemberService : IMemberService
    {
        /// <summary>
        /// Posts the model as it is; the string in the result is whatever the create endpoint
        /// returns, and no field is checked locally first.
        /// </summary>
        public OperateResult<string> CreateMember(MemberCreateRequestModel memberCreateRequestModel)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                // The result is returned without inspection, so a server-side failure arrives as
                // the client reported it, not as an exception.
                var operateResult = pOSRestClient.Post<MemberCreateRequestModel, string>(UrlHelper.UrlCreateMember, memberCreateRequestModel);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<string>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// Relays the server's boolean answer about the mobile number; a false answer and a failed
        /// call must be told apart through Successed, not through Data alone.
        /// </summary>
        public OperateResult<bool> CheckMemberMobile(CheckMemberMobileRequestModel checkMemberMobileRequestModel)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                var operateResult = pOSRestClient.Post<CheckMemberMobileRequestModel, bool>(UrlHelper.UrlCheckMemberMobile, checkMemberMobileRequestModel);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<bool>.Fail(ex.Message);
            }
        }
                
        /// <summary>
        /// Requests a validation code for the mobile in the model; this method only relays the
        /// endpoint's string reply.
        /// </summary>
        public OperateResult<string> SendValidateCode(MobileVerificationRequestModel mobileVerificationRequestModel)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                var operateResult = pOSRestClient.Post<MobileVerificationRequestModel, string>(UrlHelper.UrlSendValidateCode, mobileVerificationRequestModel);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<string>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// Fetches one page of members with paging and filter values in the posted body, unlike the
        /// sale-order list below, which sends its filters as a query string.
        /// </summary>
        public OperateResult<PageInfoResponseModel<GetMemberListResponseModel>> GetMemberList(GetMemberListRequestModel getMemberListRequestModel)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                var operateResult = pOSRestClient.Post<GetMemberListRequestModel, PageInfoResponseModel<GetMemberListResponseModel>>(UrlHelper.UrlMemberList, getMemberListRequestModel);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<PageInfoResponseModel<GetMemberListResponseModel>>.Fail(ex.Message);
            }
        }
        /// <summary>
        /// 当前会员信息
        /// </summary>
        public FindMemberByIdResponseModel CurrentMemberInfo { get; set; }

        public OperateResult<FindMemberByIdResponseModel> FindMemberById(long MemberId)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                // The bare id is posted as the request body rather than being wrapped in a model.
                var operateResult = pOSRestClient.Post<Int64, FindMemberByIdResponseModel>(UrlHelper.UrlFindMemberById, MemberId);

                // Only a usable answer is cached: a failed call or empty Data leaves the
                // previously cached member in place instead of clearing it.
                if (operateResult.Successed && operateResult.Data != null)
                {
                    //赋值给单例
                    this.CurrentMemberInfo = operateResult.Data;
                }
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<FindMemberByIdResponseModel>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// Returns the same response model as FindMemberById but never touches CurrentMemberInfo,
        /// which keeps whatever FindMemberById last stored.
        /// </summary>
        public OperateResult<FindMemberByIdResponseModel> FindMemberByKeyWord(FindMemberByKeyWordRequestModel findMemberByKeyWordRequestModel)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                var operateResult = pOSRestClient.Post<FindMemberByKeyWordRequestModel, FindMemberByIdResponseModel>(UrlHelper.UrlFindMemberByKeyWord, findMemberByKeyWordRequestModel);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<FindMemberByIdResponseModel>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// Pages through recharge orders with the filter posted in the body, using the same
        /// PageInfoResponseModel wrapper as the other list calls.
        /// </summary>
        public OperateResult<PageInfoResponseModel<GetRechargeOrderListResponseModel>> GetRechargeOrderList(GetRechargeOrderListRequestModel rechargeOrderListRequestModel)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                var operateResult = pOSRestClient.Post<GetRechargeOrderListRequestModel, PageInfoResponseModel<GetRechargeOrderListResponseModel>>(UrlHelper.UrlGetRechargeOrderList, rechargeOrderListRequestModel);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<PageInfoResponseModel<GetRechargeOrderListResponseModel>>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// Posts the coupon filter and returns the page of coupons exactly as the client produced
        /// it.
        /// </summary>
        public OperateResult<PageInfoResponseModel<GetMemberCouponListResponseModelcs>> GetMemberCouponList(GetMemberCouponListRequestModel memberCouponListRequestModel)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                var operateResult = pOSRestClient.Post<GetMemberCouponListRequestModel, PageInfoResponseModel<GetMemberCouponListResponseModelcs>>(UrlHelper.UrlGetMemberCouponList, memberCouponListRequestModel);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<PageInfoResponseModel<GetMemberCouponListResponseModelcs>>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// Pages through membership cards; compare GetMemberCardList below, which returns an
        /// unpaged list.
        /// </summary>
        public OperateResult<PageInfoResponseModel<GetMemberShipCardListResponseModel>> GetMemberShipCardList(GetMemberShipCardListRequestModel getMemberShipCardListRequestModel)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                var operateResult = pOSRestClient.Post<GetMemberShipCardListRequestModel, PageInfoResponseModel<GetMemberShipCardListResponseModel>>(UrlHelper.UrlGetMemberShipCardList, getMemberShipCardListRequestModel);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<PageInfoResponseModel<GetMemberShipCardListResponseModel>>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// Lists a member's sale orders over HTTP GET, so the request model must first be flattened
        /// into string query parameters.
        /// </summary>
        public OperateResult<PageInfoResponseModel<GetMemberSaleOrderListResponseModel>> GetMemberSaleOrderList(GetMemberSaleOrderListRequestModel getMemberSaleOrderListRequestModel)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                // ObjectToDictionaryHelper turns the model into name/value pairs, keyed as that
                // helper names them.
                IDictionary<string, object> dictionary = ObjectToDictionaryHelper.ToDictionary(getMemberSaleOrderListRequestModel);
                // Each value is stringified with ToString, and a null property becomes an empty
                // string so its key stays in the dictionary; for example PageIndex = 2 and Keyword
                // = null give PageIndex "2" and Keyword "".
                Dictionary<string, string> query = dictionary.ToDictionary(k => k.Key, k => (k.Value == null ? "" : k.Value.ToString()));

                // Get takes the query dictionary in place of a body; the URL itself carries no
                // parameters.
                var operateResult = pOSRestClient.Get<PageInfoResponseModel<GetMemberSaleOrderListResponseModel>>(UrlHelper.UrlGetMemberSaleOrderList, query);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<PageInfoResponseModel<GetMemberSaleOrderListResponseModel>>.Fail(ex.Message);
            }
        }


        /// <summary>
        /// Posts the raw member id and returns the pay settings the server holds for it.
        /// </summary>
        public OperateResult<GetMemberPaySettingModel> GetMemberPaySetting(long id)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                var operateResult = pOSRestClient.Post<long,GetMemberPaySettingModel>(UrlHelper.UrlGetMemberPaySetting,id);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<GetMemberPaySettingModel>.Fail(ex.Message);
            }
        }


        /// <summary>
        /// Looks up a card by number within the logged-in user's company, so login must have
        /// completed before this is called.
        /// </summary>
        public OperateResult<MemberShipCardModel> FindMemberShipCardByCardNo(string CardNo)
        {
            try
            {
                FindCardByCardNoRequestModel findCardByCardNoRequestModel = new FindCardByCardNoRequestModel();
                // If the login service has no current user, the NullReferenceException raised here
                // is caught below and returned as a failed result with its message.
                findCardByCardNoRequestModel.CompanyId = Api.LoginService.CurrentLoginUserInfo.CompanyId;
                findCardByCardNoRequestModel.CardNo = CardNo;

                POSRestClient pOSRestClient = new POSRestClient();
                var operateResult = pOSRestClient.Post<FindCardByCardNoRequestModel, MemberShipCardModel>(UrlHelper.UrlFindMemberShipCardByCardNo, findCardByCardNoRequestModel);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<MemberShipCardModel>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// 绑定会员卡
        /// </summary>
        /// <param name="bindingMemberShipCardRequestModel"></param>
        /// <returns></returns>
        public OperateResult<string> BindingMemberShipCard(BindingMemberShipCardRequestModel bindingMemberShipCardRequestModel)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                // Binds the card described in the request model; the string result is relayed
                // unchanged.
                var operateResult = pOSRestClient.Post<BindingMemberShipCardRequestModel, string>(UrlHelper.UrlBindingMemberShipCard, bindingMemberShipCardRequestModel);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<string>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// Unlike the other list calls, this returns a plain List with no paging wrapper, and its
        /// request type comes from the Common.Request namespace.
        /// </summary>
        public OperateResult<List<MemberShipCardModel>> GetMemberCardList(Common.Request.GetMemberCardListRequestModel getMemberCardListRequestModel)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                var operateResult = pOSRestClient.Post<Common.Request.GetMemberCardListRequestModel, List<MemberShipCardModel>>(UrlHelper.UrlGetMemberCardList, getMemberCardListRequestModel);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<List<MemberShipCardModel>>.Fail(ex.Message);
            }
        }

        /// <summary>
        /// Creates a recharge order and returns the RechargeOrderModel the server builds; this
        /// class keeps no copy of it.
        /// </summary>
        public OperateResult<RechargeOrderModel> CreateRechargeOrder(CreateRechargeOrderRequestModel createMemberRechargeModel)
        {
            try
            {
                POSRestClient pOSRestClient = new POSRestClient();
                var operateResult = pOSRestClient.Post<CreateRechargeOrderRequestModel, RechargeOrderModel>(UrlHelper.UrlCreateRechargeOrder, createMemberRechargeModel);
                return operateResult;
            }
            catch (Exception ex)
            {
                return OperateResult<RechargeOrderModel>.Fail(ex.Message);
            }
        }
    }
}
