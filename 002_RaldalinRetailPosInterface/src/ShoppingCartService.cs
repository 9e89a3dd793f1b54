/*
 * Keeps a point-of-sale cart as two lists of lines: ShoppingCartItemRequestModels holds the lines
 * the calculation service last accepted, and ShoppingCartItems is a working copy that each edit
 * changes. The add methods rebuild the working list from copies of the accepted lines and then
 * apply their change. SaleOrder posts the working list to the calculation endpoint. If the result
 * has data, it keeps only the lines the server returned as the new accepted lines; if not, it
 * rolls the working list back. Held orders are snapshots of the accepted lines and the current
 * member and guide, kept in memory in HistoricalListModels until they are taken back or deleted.
 * Settlement and the give/repurchase lookup read the accepted lines and the last calculated order,
 * so they only see edits after SaleOrder has run.
 */
namespace Raldalin.RetailPos.Interface
{
    using Raldalin.RetailPos.Common;
    using Raldalin.RetailPos.Common.Enums;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// 购物车信息数据服务
    /// </summary>
    public class ShoppingCartService : IShoppingCartService
    {
        /// <summary>
        /// 会员信息
        /// </summary>
        public FindMemberByIdResponseModel CurrentMemberInfo { get; set; } = null;

        /// <summary>
        /// 导购员信息
        /// </summary>
        public ShoppingGuideListResponseModel CurrentGuideInfo { get; set; } = null;

        /// <summary>
        /// 下单购物车商品信息
        /// </summary>
        public List<ShoppingCartItemRequestModel> ShoppingCartItemRequestModels { get; set; } = new List<ShoppingCartItemRequestModel>();

        /// <summary>
        /// 商品列表
        /// </summary>
        public List<ShoppingCartItemRequestModel> ShoppingCartItems { get; set; } = new List<ShoppingCartItemRequestModel>();

        /// <summary>
        /// 上次计算的订单信息
        /// </summary>
        public SaleOrderInfoModel LastSaleOrderInfo { get; set; } = new SaleOrderInfoModel();

        /// <summary>
        /// 挂单集合
        /// </summary>
        public List<HistoricalListModel> HistoricalListModels { get; set; } = new List<HistoricalListModel>();

        /// <summary>
        /// 可赠送商品列表
        /// </summary>
        public List<CreatePromotionDto> GivePromotionProductList { get; set; }

        /// <summary>
        /// 可换购商品列表
        /// </summary>
        public List<CreatePromotionDto> ChangePromotionProductList { get; set; }

        /// <summary>
        /// 获取条码查询到的信息
        /// </summary>
        /// <param name="getSkuProductRequestModel"></param>
        /// <returns></returns>
        public OperateResult<List<ProductSkuListModel>> GetProductByBarCode(GetSkuProductRequestModel getSkuProductRequestModel)
        {
            try
            {
                // The store always comes from the logged-in user, and the member level is sent
                // only when a member is set and the level is positive, so a level of 0 leaves the
                // request's own value in place.
                getSkuProductRequestModel.StoreId = Api.LoginService.CurrentLoginUserInfo.Store.Id;
                if (CurrentMemberInfo != null)
                {
                    if (CurrentMemberInfo.MemberLevelId > 0)
                    {
                        getSkuProductRequestModel.MemberLevelId = CurrentMemberInfo.MemberLevelId;
                    }
                }

                POSRestClient client = new POSRestClient();
                var dict = ObjectToDictionaryHelper.ToDictionary(getSkuProductRequestModel);
                // The request object is flattened into query parameters: each property becomes a
                // string, and a null value is sent as an empty string rather than dropped.
                var requestBody = dict.ToDictionary(k => k.Key, k => k.Value == null ? "" : k.Value.ToString());

                // The client's result is returned unchanged, success or failure, and nothing in
                // the cart is modified by a lookup.
                OperateResult<List<ProductSkuListModel>> response = client.Get<List<ProductSkuListModel>>(UrlHelper.UrlGetSkuProduct, requestBody);
                return response;
            }
            catch (Exception e)
            {
                // Any exception, including a missing logged-in user or store, becomes a failed
                // result carrying the exception message.
                return OperateResult<List<ProductSkuListModel>>.Fail("查询商品信息异常" + e.Message);
            }
        }

        /// <summary>
        /// 添加单个商品到购物车列表
        /// </summary>
        /// <param name="shoppingCartItemRequestModel">商品信息</param>
        /// <returns></returns>
        public OperateResult AddShoppingCartItem(ShoppingCartItemRequestModel shoppingCartItemRequestModel)
        {
            try
            {
                //克隆一份记录
                this.ShoppingCartItems = new List<ShoppingCartItemRequestModel>();
                // The working list is rebuilt from field-by-field copies of the accepted lines, so
                // edits made here never touch ShoppingCartItemRequestModels until SaleOrder
                // accepts them.
                foreach (var item in this.ShoppingCartItemRequestModels)
                {
                    ShoppingCartItemRequestModel itemClone = new ShoppingCartItemRequestModel();
                    itemClone.Sort = item.Sort;
                    itemClone.ProductType = item.ProductType;
                    itemClone.PromotionId = item.PromotionId;
                    itemClone.ProductSkuId = item.ProductSkuId;
                    itemClone.BarCode = item.BarCode;
                    itemClone.ChangePrice = item.ChangePrice;
                    itemClone.Num = item.Num;
                    itemClone.BatchNo = item.BatchNo;
                    itemClone.ProductionDate = item.ProductionDate;
                    itemClone.ExpiryDate = item.ExpiryDate;

                    this.ShoppingCartItems.Add(itemClone);
                }

                // A line is identified by both SKU and product type, so the same SKU as a normal
                // line and as a gift line are separate entries.
                var goodsModel = this.ShoppingCartItems.Where(o => o.ProductSkuId == shoppingCartItemRequestModel.ProductSkuId 
                && o.ProductType == shoppingCartItemRequestModel.ProductType).FirstOrDefault();
                if (goodsModel != null)
                {
                    // A supplied ChangePrice replaces both quantity and price; for example, an
                    // existing quantity of 2 with a request of Num 3 and a price becomes quantity
                    // 3 at the new price.
                    if (shoppingCartItemRequestModel.ChangePrice.HasValue)
                    {
                        goodsModel.Num = shoppingCartItemRequestModel.Num;
                        goodsModel.ChangePrice = shoppingCartItemRequestModel.ChangePrice;
                    }
                    else
                    {
                        // Without a price change, IsFromChange sets the quantity outright (2
                        // becomes 3), and otherwise the request adds to it (2 plus 3 becomes 5).
                        if (shoppingCartItemRequestModel.IsFromChange)
                        {
                            //改数量
                            goodsModel.Num = shoppingCartItemRequestModel.Num;
                        }
                        else
                        {
                            //增加数量
                            goodsModel.Num = goodsModel.Num + shoppingCartItemRequestModel.Num;
                        }
                    }
                }
                else
                {
                    // A new line is added as the caller's own object, not a copy, so later changes
                    // the caller makes to it show up in the working list.
                    this.ShoppingCartItems.Add(shoppingCartItemRequestModel);
                }

                return OperateResult.Success();
            }
            catch (Exception e)
            {
                return OperateResult.Fail(e.Message);
            }
        }

        /// <summary>
        /// 批量添加到购物车列表
        /// </summary>
        /// <param name="shoppingCartItemRequestModels"></param>
        /// <param name="isGive">true 赠送，false 换购</param>
        /// <returns></returns>
        public OperateResult AddShoppingCartItem(List<ShoppingCartItemRequestModel> shoppingCartItemRequestModels, bool isGive)
        {
            try
            {
                //克隆一份记录
                this.ShoppingCartItems = new List<ShoppingCartItemRequestModel>();
                // Accepted lines of the batch's own kind are left out, so the new batch replaces
                // them: a gift batch drops existing Give lines, and a repurchase batch drops
                // existing Repurchase lines. All other lines are copied.
                foreach (var item in this.ShoppingCartItemRequestModels)
                {
                    if (isGive && item.ProductType == EOrderProductType.Give)
                    {
                        continue;
                    }
                    if (!isGive && item.ProductType == EOrderProductType.Repurchase)
                    {
                        continue;
                    }

                    ShoppingCartItemRequestModel itemClone = new ShoppingCartItemRequestModel();
                    itemClone.Sort = item.Sort;
                    itemClone.ProductType = item.ProductType;
                    itemClone.PromotionId = item.PromotionId;
                    itemClone.ProductSkuId = item.ProductSkuId;
                    itemClone.BarCode = item.BarCode;
                    itemClone.ChangePrice = item.ChangePrice;
                    itemClone.Num = item.Num;
                    itemClone.BatchNo = item.BatchNo;
                    itemClone.ProductionDate = item.ProductionDate;
                    itemClone.ExpiryDate = item.ExpiryDate;

                    this.ShoppingCartItems.Add(itemClone);
                }

                // The batch lines are appended as given, without merging them with lines that have
                // the same SKU.
                foreach (var item in shoppingCartItemRequestModels)
                {
                    this.ShoppingCartItems.Add(item);
                }
                return OperateResult.Success();
            }
            catch (Exception e)
            {
                return OperateResult.Fail(e.Message);
            }
        }

        /// <summary>
        /// 调用POS收银计算公共库接口
        /// </summary>
        public OperateResult<SaleOrderInfoModel> SaleOrder(decimal discountAmount = 0m)
        {
            try
            {
                // The member is sent only by id, and no member object is sent when no member is
                // selected.
                OrderMemberInfo orderMemberInfo = null;
                if (CurrentMemberInfo != null)
                {
                    orderMemberInfo = new OrderMemberInfo { MemberId = CurrentMemberInfo.Id };
                }

                CreateRetailOrderModel createRetailOrderModel = new CreateRetailOrderModel
                {
                    Member = orderMemberInfo,
                    IsCalculation = true,
                    GuiderUid = CurrentGuideInfo?.Id,
                    Products = this.ShoppingCartItems
                };

                // A discount of zero or less leaves ChangedAmount unset, so only a positive amount
                // overrides the calculation.
                if (discountAmount > 0)
                {
                    createRetailOrderModel.ChangedAmount = discountAmount;
                }

                POSRestClient client = new POSRestClient();
                var response = client.Post<CreateRetailOrderModel, SaleOrderInfoModel>(UrlHelper.UrlSaleOrder, createRetailOrderModel);

                // The null guard makes sure LastSaleOrderInfo is never null after this call, even
                // when the request fails.
                if (this.LastSaleOrderInfo == null)
                {
                    this.LastSaleOrderInfo = new SaleOrderInfoModel();
                }
                // Success is judged by Data alone, so a result that is marked failed but still
                // carries data is still applied.
                if (response != null && response.Data != null)
                {
                    this.ShoppingCartItemRequestModels = new List<ShoppingCartItemRequestModel>();
                    List<ShoppingCartItemRequestModel> removeList = new List<ShoppingCartItemRequestModel>();

                    foreach (var item in this.ShoppingCartItems)
                    {
                        // A working line survives only if the server's detail list has a line with
                        // the same SKU and product type. For example, a gift the server no longer
                        // grants is dropped from both lists.
                        var isReturned = response.Data.Details.Exists(o => o.ProductSkuId == item.ProductSkuId && o.ProductType == item.ProductType);
                        if (isReturned)
                        {
                            ShoppingCartItemRequestModel shoppingCartItem = new ShoppingCartItemRequestModel();
                            shoppingCartItem.Sort = item.Sort;
                            shoppingCartItem.ProductType = item.ProductType;
                            shoppingCartItem.PromotionId = item.PromotionId;
                            shoppingCartItem.ProductSkuId = item.ProductSkuId;
                            shoppingCartItem.BarCode = item.BarCode;
                            shoppingCartItem.ChangePrice = item.ChangePrice;
                            shoppingCartItem.Num = item.Num;
                            shoppingCartItem.BatchNo = item.BatchNo;
                            shoppingCartItem.ProductionDate = item.ProductionDate;
                            shoppingCartItem.ExpiryDate = item.ExpiryDate;

                            this.ShoppingCartItemRequestModels.Add(shoppingCartItem);
                        }
                        else
                        {
                            // Dropped lines are collected and removed after the loop, because
                            // removing from ShoppingCartItems while iterating it would throw.
                            removeList.Add(item);
                        }
                    }

                    foreach (var item in removeList)
                    {
                        this.ShoppingCartItems.Remove(item);
                    }

                    // The calculated order becomes the reference for holding the order and for the
                    // give/repurchase lookup.
                    LastSaleOrderInfo = response.Data;
                }
                else
                {
                    //计算接口失败，则不保存数据
                    this.ShoppingCartItems = new List<ShoppingCartItemRequestModel>();
                    // When there is no data, the working list is rebuilt from the unchanged
                    // accepted lines, which undoes the edit that was just tried.
                    foreach (var item in this.ShoppingCartItemRequestModels)
                    {
                        ShoppingCartItemRequestModel itemClone = new ShoppingCartItemRequestModel();
                        itemClone.Sort = item.Sort;
                        itemClone.ProductType = item.ProductType;
                        itemClone.PromotionId = item.PromotionId;
                        itemClone.ProductSkuId = item.ProductSkuId;
                        itemClone.BarCode = item.BarCode;
                        itemClone.ChangePrice = item.ChangePrice;
                        itemClone.Num = item.Num;
                        itemClone.BatchNo = item.BatchNo;
                        itemClone.ProductionDate = item.ProductionDate;
                        itemClone.ExpiryDate = item.ExpiryDate;

                        this.ShoppingCartItems.Add(itemClone);
                    }
                }

                // The raw response is returned so that callers can show the server's message or
                // the calculated totals.
                return response;
            }
            catch (Exception e)
            {
                return OperateResult<SaleOrderInfoModel>.Fail(e.Message);
            }
        }

        /// <summary>
        /// 改变商品数量
        /// </summary>
        /// <param name="cartItemType"></param>
        /// <param name="productSkuId"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        public OperateResult ChangeShoppingCartItemNum(CartItemType cartItemType, long productSkuId, decimal num)
        {
            try
            {
                // The UI categories map to order product types: Gift maps to Give, Repurchase maps
                // to Repurchase, Give maps to ManualGive, and everything else maps to Normal. The
                // lookup below depends on this mapping.
                EOrderProductType productType = EOrderProductType.Normal;
                switch (cartItemType)
                {
                    case CartItemType.Gift:
                        productType = EOrderProductType.Give;
                        break;
                    case CartItemType.Repurchase:
                        productType = EOrderProductType.Repurchase;
                        break;
                    case CartItemType.Give:
                        productType = EOrderProductType.ManualGive;
                        break;
                    default:
                        productType = EOrderProductType.Normal;
                        break;
                }
                var goodsModel = this.ShoppingCartItems.Where(o => o.ProductSkuId == productSkuId && o.ProductType == productType).FirstOrDefault();
                if (goodsModel != null)
                {
                    // num is a signed delta, and a result that is not positive is ignored. For
                    // example, 2 plus -1 gives 1, while 2 plus -2 gives 0 and leaves the quantity
                    // at 2.
                    var tempNum = goodsModel.Num + num;
                    if (tempNum > 0)
                    {
                        goodsModel.Num = tempNum;
                    }
                }
                // Success is returned even when no matching line exists, and the change only
                // affects the working list until SaleOrder runs.
                return OperateResult.Success();
            }
            catch (Exception e)
            {
                return OperateResult.Fail(e.Message);
            }
        }

        /// <summary>
        /// 删除商品信息
        /// </summary>
        /// <param name="cartItemType"></param>
        /// <param name="productSkuId"></param>
        /// <param name="qty"></param>
        /// <returns></returns>
        public OperateResult DeleteShoppingCartItem(CartItemType cartItemType, long productSkuId, decimal qty)
        {
            try
            {
                EOrderProductType productType = EOrderProductType.Normal;

                switch (cartItemType)
                {
                    case CartItemType.Gift:
                        productType = EOrderProductType.Give;
                        break;
                    case CartItemType.Repurchase:
                        productType = EOrderProductType.Repurchase;
                        break;
                    case CartItemType.Give:
                        productType = EOrderProductType.ManualGive;
                        break;
                    default:
                        productType = EOrderProductType.Normal;
                        break;
                }
                var goodsModel = this.ShoppingCartItems.Where(o => o.ProductSkuId == productSkuId && o.ProductType == productType).FirstOrDefault();
                if (goodsModel != null)
                {
                    // When qty equals the whole quantity, the line is removed; otherwise qty is
                    // subtracted, so a quantity of 3 minus 1 leaves 2.
                    if (goodsModel.Num == qty)
                    {
                        this.ShoppingCartItems.Remove(goodsModel);
                        return OperateResult.Success();
                    }
                    else
                    {
                        var tempModel = this.ShoppingCartItems.Where(o => o.ProductSkuId == productSkuId && o.ProductType == productType).FirstOrDefault();
                        tempModel.Num = tempModel.Num - qty;
                        return OperateResult.Success();
                    }
                }
                else
                {
                    // A missing SKU and type pair is the only case that reports a failure instead
                    // of success.
                    return OperateResult.Fail("删除失败");
                }
            }
            catch (Exception e)
            {
                return OperateResult.Fail(e.Message);
            }
        }

        /// <summary>
        /// 设置或取消赠品
        /// </summary>
        /// <param name="cartItemType"></param>
        /// <param name="productSkuId"></param>
        /// <param name="isGive"></param>
        /// <returns></returns>
        public OperateResult GiveShoppingCartItem(CartItemType cartItemType, long productSkuId, bool isGive)
        {
            try
            {
                EOrderProductType productType = EOrderProductType.Normal;

                switch (cartItemType)
                {
                    case CartItemType.Gift:
                        productType = EOrderProductType.Give;
                        break;
                    case CartItemType.Repurchase:
                        productType = EOrderProductType.Repurchase;
                        break;
                    case CartItemType.Give:
                        productType = EOrderProductType.ManualGive;
                        break;
                    default:
                        productType = EOrderProductType.Normal;
                        break;
                }
                var goodsModel = this.ShoppingCartItems.Where(o => o.ProductSkuId == productSkuId && o.ProductType == productType).FirstOrDefault();
                if (goodsModel != null)
                {
                    // Marking a line as a gift turns it into ManualGive, and unmarking always
                    // returns it to Normal. The line then sits under a different type key for
                    // later lookups.
                    if(isGive)
                    {
                        goodsModel.ProductType = EOrderProductType.ManualGive;
                    }
                    else
                    {
                        goodsModel.ProductType = EOrderProductType.Normal;
                    }

                    return OperateResult.Success();
                }
                else
                {
                    return OperateResult.Fail("赠送失败，找不到商品。");
                }
            }
            catch (Exception e)
            {
                return OperateResult.Fail(e.Message);
            }
        }

        /// <summary>
        /// 挂单
        /// </summary>
        /// <param name="memo"></param>
        /// <returns></returns>
        public OperateResult Guadan(string memo)
        {
            try
            {
                // An order is held only after at least one successful calculation with lines. If
                // Details is null, the resulting exception is returned as a failure.
                if (LastSaleOrderInfo != null && LastSaleOrderInfo.Details.Count > 0)
                {
                    HistoricalListModel historicalListModel = new HistoricalListModel();
                    // The hold id is built from the current local time.
                    historicalListModel.Id = DateTime.Now.ToString("yyyyMMddHHmmsssfff");
                    // Member and guide are stored as clones, because the live fields are cleared
                    // right after the order is held.
                    historicalListModel.CurrentGuideInfo = CurrentGuideInfo != null ? CurrentGuideInfo.Clone() : null;
                    historicalListModel.CurrentMemberInfo = CurrentMemberInfo != null ? CurrentMemberInfo.Clone() : null;
                    historicalListModel.TotalMoney = LastSaleOrderInfo.OrderAmount;
                    historicalListModel.TotalNum = LastSaleOrderInfo.ProductTotalNum;
                    historicalListModel.ListTime = DateTime.Now;
                    historicalListModel.ShoppingCartItemRequestModels = new List<ShoppingCartItemRequestModel>();
                    // The accepted lines are copied into a new list, but the line objects
                    // themselves are shared with the cart.
                    historicalListModel.ShoppingCartItemRequestModels.AddRange(this.ShoppingCartItemRequestModels);
                    historicalListModel.ShoppingCartLists = new List<ShoppingCartListModel>();
                    historicalListModel.Memo = memo;

                    // The display rows come from the server's calculated details, with names and
                    // retail prices, instead of from the request lines.
                    foreach (var item in LastSaleOrderInfo.Details)
                    {
                        ShoppingCartListModel shoppingCartList = new ShoppingCartListModel
                        {
                            GoodName = item.ProductName,
                            BarCode = item.BarCode,
                            Num = item.TotalNum,
                            Price = item.RetailPrice
                        };

                        historicalListModel.ShoppingCartLists.Add(shoppingCartList);
                    }

                    this.HistoricalListModels.Add(historicalListModel);

                    //挂单将会员、导购信息清空
                    this.CurrentMemberInfo = null;
                    // The cart lists and LastSaleOrderInfo are not cleared here.
                    this.CurrentGuideInfo = null;
                }

                return OperateResult.Success();
            }
            catch (Exception e)
            {
                return OperateResult.Fail(e.Message);
            }
        }

        /// <summary>
        /// 获取所有挂单信息
        /// </summary>
        /// <returns></returns>
        public OperateResult<List<HistoricalListModel>> GetGudanList()
        {
            try
            {
                // A non-empty result is the service's own list, so changes the caller makes to it
                // change the held orders.
                if (this.HistoricalListModels != null && this.HistoricalListModels.Count() > 0)
                {
                    return OperateResult<List<HistoricalListModel>>.Success(null, "Success", this.HistoricalListModels);
                }
                return OperateResult<List<HistoricalListModel>>.Success(null, "Success", new List<HistoricalListModel>() { });
            }
            catch (Exception e)
            {
                return OperateResult<List<HistoricalListModel>>.Fail(e.Message);
            }
        }

        /// <summary>
        /// 删除挂单信息
        /// </summary>
        /// <param name="historicalListModel"></param>
        /// <returns></returns>
        public OperateResult DeleteGudan(HistoricalListModel historicalListModel)
        {
            try
            {
                if (this.HistoricalListModels != null && this.HistoricalListModels.Count() > 0)
                {
                    // The held order is removed by List.Remove's equality check, and success is
                    // returned even when nothing matched.
                    this.HistoricalListModels.Remove(historicalListModel);
                }
                return OperateResult.Success();
            }
            catch (Exception e)
            {
                return OperateResult.Fail(e.Message);
            }
        }

        /// <summary>
        /// 取单
        /// </summary>
        /// <returns></returns>
        public OperateResult QuDan(HistoricalListModel historicalListModel)
        {
            try
            {                
                // The member and guide clones taken when the order was held become the live
                // values.
                this.CurrentMemberInfo = historicalListModel.CurrentMemberInfo;
                this.CurrentGuideInfo = historicalListModel.CurrentGuideInfo;
                // The working cart gets its own copies of the confirmed lines.
                this.ShoppingCartItemRequestModels = historicalListModel.ShoppingCartItemRequestModels;
                this.ShoppingCartItems = historicalListModel.ShoppingCartItemRequestModels.Select(item => new ShoppingCartItemRequestModel
                {
                    Sort = item.Sort,
                    ProductType = item.ProductType,
                    PromotionId = item.PromotionId,
                    ProductSkuId = item.ProductSkuId,
                    BarCode = item.BarCode,
                    ChangePrice = item.ChangePrice,
                    Num = item.Num,
                    BatchNo = item.BatchNo,
                    ProductionDate = item.ProductionDate,
                    ExpiryDate = item.ExpiryDate
                }).ToList();
                // The taken order leaves the held list, so it can't be taken twice. Any exception,
                // such as a null argument, gives a failure without a message.
                this.HistoricalListModels.Remove(historicalListModel);                
                return OperateResult.Success();
            }
            catch (Exception)
            {
                return OperateResult.Fail();
            }
        }

        /// <summary>
        /// 结算
        /// </summary>
        /// <returns></returns>
        public OperateResult Settlement(decimal discountAmount)
        {
            try
            {
                ShoppingCartInfoModel shoppingCartInfoModel = new ShoppingCartInfoModel();
                shoppingCartInfoModel.CurrentMemberInfo = this.CurrentMemberInfo;
                shoppingCartInfoModel.CurrentGuideInfo = this.CurrentGuideInfo;
                // Only the accepted lines are passed on, so working-list edits that SaleOrder has
                // not yet confirmed are not settled.
                shoppingCartInfoModel.ShoppingCartItemRequestModels = this.ShoppingCartItemRequestModels;
                if (discountAmount > 0)
                {
                    shoppingCartInfoModel.DiscountAmount = discountAmount;
                }
                // The cart's member, guide and line list are handed over by reference to the order
                // service.
                Api.OrderService.SetOrderInfo(shoppingCartInfoModel);
                return OperateResult.Success();
            }
            catch (Exception e)
            {
                return OperateResult.Fail(e.Message);
            }
        }

        /// <summary>
        /// 获取赠送或可换购商品
        /// </summary>
        /// <param name="isGive">true 赠送，false 换购</param>
        /// <returns></returns>
        public OperateResult<List<CreatePromotionDto>> GetGiveOrChangeMarketing(bool isGive)
        {
            try
            {
                // Both cached lists are reset on every call, so asking for gifts also clears an
                // earlier repurchase list, and a failed call leaves both null.
                this.GivePromotionProductList = null;
                this.ChangePromotionProductList = null;
                if (this.LastSaleOrderInfo != null && this.LastSaleOrderInfo.Details != null && this.LastSaleOrderInfo.Details.Count > 0)
                {
                    GiveOrChangeRequestModel requestModel = new GiveOrChangeRequestModel();
                    requestModel.IsGive = isGive;
                    // The member level is added under the same rule as the barcode lookup: a
                    // member must be set and the level must be positive.
                    if ((this.CurrentMemberInfo != null) && (this.CurrentMemberInfo.MemberLevelId > 0))
                    {
                        requestModel.MemberLevelId = this.CurrentMemberInfo.MemberLevelId;
                    }
                    List<GiveOrChangeProductDto> details = new List<GiveOrChangeProductDto>();
                    // The request is built from the calculated order details, with type, quantity
                    // and price-difference figures, not from the cart request lines.
                    foreach (var item in this.LastSaleOrderInfo.Details)
                    {
                        GiveOrChangeProductDto dto = new GiveOrChangeProductDto();
                        dto.ProductType = item.ProductType;
                        dto.TotalNum = item.TotalNum;
                        dto.BetweenThePrice = item.BetweenThePrice;
                        dto.BetweenTheDiffAmount = item.BetweenTheDiffAmount;
                        dto.ProductSkuId = item.ProductSkuId;
                        details.Add(dto);
                    }

                    requestModel.Details = details;
                    POSRestClient client = new POSRestClient();
                    OperateResult<List<CreatePromotionDto>> response = client.Post<GiveOrChangeRequestModel, List<CreatePromotionDto>>(UrlHelper.UrlGetGiveOrChange, requestModel);

                    // The list is cached only when the result reports success, but the response is
                    // returned either way.
                    if(response != null && response.Successed)
                    {
                        if(isGive)
                        {
                            this.GivePromotionProductList = response.Data;
                        }
                        else
                        {
                            this.ChangePromotionProductList = response.Data;
                        }
                    }
                    return response;
                }
                // Without any calculated lines, no request is sent and a failure is returned.
                return OperateResult<List<CreatePromotionDto>>.Fail("请先添加商品信息");
            }
            catch (Exception e)
            {
                return OperateResult<List<CreatePromotionDto>>.Fail(e.Message);
            }
        }
    }
}
