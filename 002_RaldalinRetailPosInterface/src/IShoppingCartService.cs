/*
 * Defines the shopping cart contract. It keeps the current member, guide, last sale order and cart
 * lines in settable properties. Around that state it offers barcode lookup, adding, changing,
 * deleting and gifting cart lines, hanging and restoring carts, settlement, and gift or exchange
 * promotion lookup. Lines are identified by the pair of CartItemType and productSkuId, not by SKU
 * id alone.
 */
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Common.Enums;
using System.Collections.Generic;

namespace Raldalin.RetailPos.Interface {
  public interface IShoppingCartService {

    FindMemberByIdResponseModel CurrentMemberInfo { get; set; }

    ShoppingGuideListResponseModel CurrentGuideInfo { get; set; }

    /// <summary>
    /// ShoppingCartItemRequestModels and ShoppingCartItems are two separate properties of the same
    /// type.
    /// </summary>
    List<ShoppingCartItemRequestModel> ShoppingCartItemRequestModels { get; set; }

    List<ShoppingCartItemRequestModel> ShoppingCartItems { get; set; }

    SaleOrderInfoModel LastSaleOrderInfo { get; set; }
    OperateResult<List<ProductSkuListModel>> GetProductByBarCode(GetSkuProductRequestModel getSkuProductRequestModel);

    /// <summary>
    /// discountAmount defaults to 0, so a bare call sells with no discount amount.
    /// </summary>
    OperateResult<SaleOrderInfoModel> SaleOrder(decimal discountAmount = 0);

    OperateResult AddShoppingCartItem(ShoppingCartItemRequestModel shoppingCartItemRequestModel);

    /// <summary>
    /// A single isGive value applies to every line in the list.
    /// </summary>
    OperateResult AddShoppingCartItem(List<ShoppingCartItemRequestModel> shoppingCartItemRequestModels, bool isGive);

    /// <summary>
    /// Adds num (negative to take off) to the quantity of one cart line, found by item type and SKU id.
    /// </summary>
    OperateResult ChangeShoppingCartItemNum(CartItemType cartItemType, long productSkuId, decimal num);

    /// <summary>
    /// Takes a quantity as well as the line key, so a call can remove part of a line.
    /// </summary>
    OperateResult DeleteShoppingCartItem(CartItemType cartItemType, long productSkuId, decimal qty);

    OperateResult GiveShoppingCartItem(CartItemType cartItemType, long productSkuId, bool isGive);
    #region 挂单
    /// <summary>
    /// Filled by the hang list, and each entry is passed back whole to DeleteGudan or QuDan.
    /// </summary>
    List<HistoricalListModel> HistoricalListModels { get; set; }
    OperateResult Guadan(string memo);

    OperateResult<List<HistoricalListModel>> GetGudanList();

    OperateResult DeleteGudan(HistoricalListModel historicalListModel);

    OperateResult QuDan(HistoricalListModel historicalListModel);
    #endregion
    /// <summary>
    /// Unlike SaleOrder, discountAmount has no default here and must always be given.
    /// </summary>
    OperateResult Settlement(decimal discountAmount);
    #region 赠品 || 换赠

    /// <summary>
    /// 赠品 购物车品项需要赠送的赠品集合
    /// </summary>
    List<CreatePromotionDto> GivePromotionProductList { get; set; }

    /// <summary>
    /// 换赠 购物车品项需要换赠的赠品集合
    /// </summary>
    List<CreatePromotionDto> ChangePromotionProductList { get; set; }

    /// <summary>
    /// 购物车赠送或者换赠查询
    /// </summary>
    /// <param name="isGive">是否是赠品</param>
    /// <returns></returns>
    OperateResult<List<CreatePromotionDto>> GetGiveOrChangeMarketing(bool isGive);
    #endregion

  }
}
