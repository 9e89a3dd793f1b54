namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// URL助手
    /// </summary>
    public class UrlHelper
    {
        /// <summary>
        /// Api URL前缀
        /// </summary>
        private const string UrlPrefix = "api/";

        /// <summary>
        /// Api服务器地址
        /// </summary>
        public static string UrlApiServer = "pos-api.example";

        public static string UrlServer => UrlSchema + "://" + UrlApiServer + ":" + UrlPort + "/" + UrlPrefix;

        /// <summary>
        /// Scheme and port of the API server; every request, UrlServer's included, is built from them.
        /// </summary>
        public static string UrlSchema = "https";
        /// <summary>
        /// 443 is the standard port for https.
        /// </summary>
        public static int UrlPort = 443;

        /// <summary>
        /// 获取地区数据
        /// </summary>
        private const string GetAreaData = "Area/FindAnyAll";
        /// <summary>
        /// 获取地区数据
        /// </summary>
        public static string UrlGetAreaData { get { return UrlPrefix + GetAreaData; } }

        /// <summary>
        /// 根据组织代码获取系统参数
        /// </summary>
        private const string GetParameters = "Parameters/FindAny";

        /// <summary>
        /// 根据组织代码获取系统参数
        /// </summary>
        public static string UrlGetParameters { get { return UrlPrefix + GetParameters; } }

        /// <summary>
        /// 更新系统参数
        /// </summary>
        private const string UpdateParameters = "Parameters/Update";

        /// <summary>
        /// 更新系统参数
        /// </summary>
        public static string UrlUpdateParameters { get { return UrlPrefix + UpdateParameters; } }

        /// <summary>
        /// 用户登录，获取用户身份认证
        /// </summary>
        private const string LoginByAccount = "Users/LoginByAccount";
        /// <summary>
        /// 用户登录，获取用户身份认证
        /// </summary>
        public static string UrlLoginByAccount { get { return UrlPrefix + LoginByAccount; } }

        /// <summary>
        /// 门店注册
        /// </summary>
        private const string StoreRegister = "Users/StoreRegister";

        /// <summary>
        /// 门店注册
        /// </summary>
        public static string UrlStoreRegister { get { return UrlPrefix + StoreRegister; } }

        /// <summary>
        /// 验证终端机 是否已经注册
        /// </summary>
        private const string CheckBindStoresRegister = "Store/CheckBindStoresRegister";

        /// <summary>
        /// 验证终端机 是否已经注册
        /// </summary>
        public static string UrlCheckBindStoresRegister { get { return UrlPrefix + CheckBindStoresRegister; } }

        #region 会员相关API

        /// <summary>
        /// 新增会员
        /// </summary>
        private const string CreateMember = "Member/CreateMember";
        /// <summary>
        /// 新增会员
        /// </summary>
        public static string UrlCreateMember { get { return UrlPrefix + CreateMember; } }

        /// <summary>
        /// 验证手机号码是否存在已有会员号码
        /// </summary>
        private const string CheckMemberMobile = "Member/CheckMemberMobile";
        /// <summary>
        /// 验证手机号码是否存在已有会员号码
        /// </summary>
        public static string UrlCheckMemberMobile { get { return UrlPrefix + CheckMemberMobile; } }

        /// <summary>
        /// 发送验证码
        /// </summary>
        private const string SendValidateCode = "Users/SendValidateCode";
        /// <summary>
        /// 发送验证码
        /// </summary>
        public static string UrlSendValidateCode { get { return UrlPrefix + SendValidateCode; } }
        #endregion

        #region 会员管理相关API接口

        /// <summary>
        /// 会员列表
        /// </summary>
        private const string MemberList = "Member/GetMemberList";
        /// <summary>
        /// 会员列表
        /// </summary>
        public static string UrlMemberList { get { return UrlPrefix + MemberList; } }

        /// <summary>
        /// 根据会员Id搜索会员详细信息
        /// </summary>
        private const string FindMemberById = "Member/FindMemberById";
        /// <summary>
        /// 根据会员Id搜索会员详细信息
        /// </summary>
        public static string UrlFindMemberById { get { return UrlPrefix + FindMemberById; } }

        /// <summary>
        /// 根据手机号或卡号搜索会员详细信息
        /// </summary>
        private const string FindMemberByKeyWord = "Member/FindMemberByKeyWord";
        /// <summary>
        /// 根据手机号或卡号搜索会员详细信息
        /// </summary>
        public static string UrlFindMemberByKeyWord { get { return UrlPrefix + FindMemberByKeyWord; } }

        /// <summary>
        /// 会员充值订单分页列表
        /// </summary>
        private const string GetRechargeOrderList = "RechargeOrder/GetRechargeOrderList";
        /// <summary>
        /// 会员充值订单分页列表
        /// </summary>
        public static string UrlGetRechargeOrderList { get { return UrlPrefix + GetRechargeOrderList; } }

        /// <summary>
        /// 会员优惠券分页列表
        /// </summary>
        private const string GetMemberCouponList = "Member/GetMemberCouponList";
        /// <summary>
        /// 会员优惠券分页列表
        /// </summary>
        public static string UrlGetMemberCouponList { get { return UrlPrefix + GetMemberCouponList; } }

        /// <summary>
        /// 会员卡分页列表
        /// </summary>
        private const string GetMemberShipCardList = "MemberShipCard/GetMemberShipCardList";
        /// <summary>
        /// 会员卡分页列表
        /// </summary>
        public static string UrlGetMemberShipCardList { get { return UrlPrefix + GetMemberShipCardList; } }

        /// <summary>
        /// 会员消费记录
        /// </summary>
        private const string GetMemberSaleOrderList = "PaymentOperation/Payment";
        /// <summary>
        /// 会员消费记录
        /// </summary>
        public static string UrlGetMemberSaleOrderList { get { return UrlPrefix + GetMemberSaleOrderList; } }

        /// <summary>
        /// 会员充值
        /// </summary>
        private const string CreateRechargeOrder = "RechargeOrder/CreateRechargeOrder";
        /// <summary>
        /// 会员充值
        /// </summary>
        public static string UrlCreateRechargeOrder { get { return UrlPrefix + CreateRechargeOrder; } }

        /// <summary>
        /// 会员支付设置信息
        /// </summary>
        private const string GetMemberPaySetting = "Member/GetMemberPaySetting";
        /// <summary>
        /// 会员支付设置信息
        /// </summary>
        public static string UrlGetMemberPaySetting { get { return UrlPrefix + GetMemberPaySetting; } }

        /// <summary>
        /// CRM 查询会员卡
        /// </summary>
        private const string FindMemberShipCardByCardNo = "MemberShipCard/FindMemberShipCardByCardNo";
        /// <summary>
        /// CRM 查询会员卡
        /// </summary>
        public static string UrlFindMemberShipCardByCardNo { get { return UrlPrefix + FindMemberShipCardByCardNo; } }

        /// <summary>
        /// CRM 绑定会员卡
        /// </summary>
        private const string BindingMemberShipCard = "Member/BindingMemberShipCard";
        /// <summary>
        /// CRM 绑定会员卡
        /// </summary>
        public static string UrlBindingMemberShipCard { get { return UrlPrefix + BindingMemberShipCard; } }

        /// <summary>
        /// 会员卡列表
        /// </summary>
        private const string GetMemberCardList = "MemberShipCard/GetMemberCardList";
        /// <summary>
        /// 会员卡列表
        /// </summary>
        public static string UrlGetMemberCardList { get { return UrlPrefix + GetMemberCardList; } }

        #endregion
        /// <summary>
        /// 采购入库分页列表
        /// </summary>

        private const string StockInPagerList = "StockInOrder/GetPagerList";
        /// <summary>
        /// 采购入库分页列表
        /// </summary>
        public static string UrlStockInPagerList { get { return UrlPrefix + StockInPagerList; } }

        /// <summary>
        /// 采购入库详情
        /// </summary>
        private const string StockInDetail = "StockInOrder/";
        /// <summary>
        /// 采购入库详情
        /// </summary>
        public static string UrlStockInDetail { get { return UrlPrefix + StockInDetail; } }

        /// <summary>
        /// 采购入库审核
        /// </summary>
        private const string StockInAudit = "StockInOrder/Audit";
        /// <summary>
        /// 采购入库审核
        /// </summary>
        public static string UrlStockInAudit { get { return UrlPrefix + StockInAudit; } }

        /// <summary>
        /// 商户登录
        /// </summary>
        private const string FindAnyShoppingUser = "Users/FindAnyShoppingUser";
        /// <summary>
        /// 商户登录
        /// </summary>
        public static string UrlFindAnyShoppingUser { get { return UrlPrefix + FindAnyShoppingUser; } }

        /// <summary>
        /// The result is relative, for example "api/ProductCategory/GetTree".
        /// </summary>
        private const string ProductCategoryGetTree = "ProductCategory/GetTree";
        /// <summary>
        /// The result is relative: UrlPrefix plus the path.
        /// </summary>
        public static string UrlProductCategoryGetTree { get { return UrlPrefix + ProductCategoryGetTree; } }

        /// <summary>
        /// Despite the GetTree name, this points at Brand/FindAnyAll.
        /// </summary>
        private const string ProductBrandGetTree = "Brand/FindAnyAll";
        public static string UrlProductBrandGetTree { get { return UrlPrefix + ProductBrandGetTree; } }

        /// <summary>
        /// 根据SKU货号获取商品详细包含特价、促销、可销售库存
        /// </summary>
        private const string GetSkuProduct = "Product/GetSkuProduct";
        /// <summary>
        /// 根据SKU货号获取商品详细包含特价、促销、可销售库存
        /// </summary>
        public static string UrlGetSkuProduct { get { return UrlPrefix + GetSkuProduct; } }

        /// <summary>
        ///  获取APP商品分页列表
        /// </summary>
        private const string ProductSalePagerList = "Product/GetSalePagerList";
        /// <summary>
        ///  获取APP商品分页列表
        /// </summary>
        public static string UrlProductSalePagerList { get { return UrlPrefix + ProductSalePagerList; } }

        /// <summary>
        /// 根据组织代码获取系统参数
        /// </summary>
        private const string ParametersFindAny = "Parameters/FindAny";
        /// <summary>
        /// 根据组织代码获取系统参数
        /// </summary>
        public static string UrlParametersFindAny { get { return UrlPrefix + ParametersFindAny; } }


        /// <summary>
        /// The result is relative, "api/Integral/GetAllIntegralSetting". No base server is
        /// included.
        /// </summary>
        private const string GetAllIntegralSetting = "Integral/GetAllIntegralSetting";
        public static string UrlGetAllIntegralSetting { get { return UrlPrefix + GetAllIntegralSetting; } }

        /// <summary>
        /// 销售订单
        /// </summary>
        private const string SaleOrder = "SaleOrder";
        /// <summary>
        /// 销售订单
        /// </summary>
        public static string UrlSaleOrder { get { return UrlPrefix + SaleOrder; } }
        /// <summary>
        /// 最近销售订单
        /// </summary>
        private const string GetLast = "SaleOrder/GetLast";
        /// <summary>
        /// 最近销售订单
        /// </summary>
        public static string UrlGetLast { get { return UrlPrefix + GetLast; } }

        /// <summary>
        /// 执行退款前获取需要退的订单详情列表
        /// </summary>
        private const string RefundShowDetails = "SaleOrder/RefundShowDetails";
        /// <summary>
        /// 执行退款前获取需要退的订单详情列表
        /// </summary>
        public static string UrlRefundShowDetails { get { return UrlPrefix + RefundShowDetails; } }
        /// <summary>
        /// 退单退货 该方法为退货退款操作 退货后订单明细状态为已退订 若退货数量等于可退数量是订单状态会变更为已退
        /// </summary>
        private const string Refund = "SaleOrder/Refund";
        /// <summary>
        /// 退单退货 该方法为退货退款操作 退货后订单明细状态为已退订 若退货数量等于可退数量是订单状态会变更为已退
        /// </summary>
        public static string UrlRefund { get { return UrlPrefix + Refund; } }
        /// <summary>
        /// 主动查询交易退款明细
        /// </summary>
        private const string RefundQuery = "PaymentOperation/ActiveRefundQuery";
        /// <summary>
        /// 主动查询交易退款明细
        /// </summary>
        public static string UrlRefundQuery { get { return UrlPrefix + RefundQuery; } }

        /// <summary>
        /// 自提码查询待取货订单
        /// </summary>
        private const string SmallAppBySelfMentionCode = "SaleOrder/SmallAppBySelfMentionCode";
        /// <summary>
        /// 自提码查询待取货订单
        /// </summary>
        public static string UrlSmallAppBySelfMentionCode { get { return UrlPrefix + SmallAppBySelfMentionCode; } }

        /// <summary>
        /// 小程序订单取消
        /// </summary>
        private const string MiniAppOrderCancel = "SaleOrder/Cancel";
        /// <summary>
        /// 小程序订单取消
        /// </summary>
        public static string UrlMiniAppOrderCancel { get { return UrlPrefix + MiniAppOrderCancel; } }

        /// <summary>
        /// 确认自提订单
        /// </summary>
        private const string ConfirmSelfMention = "SaleOrder/ConfirmSelfMention";
        /// <summary>
        /// 确认自提订单
        /// </summary>
        public static string UrlConfirmSelfMention { get { return UrlPrefix + ConfirmSelfMention; } }

        /// <summary>
        /// 更新送货订单地址
        /// </summary>
        private const string UpdateDeliveryAddress = "SaleOrder/UpdateDeliveryAddress";
        /// <summary>
        /// 更新送货订单地址
        /// </summary>
        public static string UrlUpdateDeliveryAddress { get { return UrlPrefix + UpdateDeliveryAddress; } }

        /// <summary>
        /// 送货订单送货
        /// </summary>
        private const string DeliveryOrder = "SaleOrder/DeliveryOrder";
        /// <summary>
        /// 送货订单送货
        /// </summary>
        public static string UrlDeliveryOrder { get { return UrlPrefix + DeliveryOrder; } }

        /// <summary>
        /// 获取门店支付渠道配置
        /// </summary>
        private const string GetPayWayConfig = "PayWayConfig/FindAny";
        /// <summary>
        /// 获取门店支付渠道配置
        /// </summary>
        public static string UrlGetPayWayConfig { get { return UrlPrefix + GetPayWayConfig; } }

        /// <summary>
        /// 扫码收款发起支付
        /// </summary>
        private const string InitiatePayment = "PaymentOperation/InitiatePayment";
        /// <summary>
        /// 扫码收款发起支付
        /// </summary>
        public static string UrlInitiatePayment { get { return UrlPrefix + InitiatePayment; } }

        /// <summary>
        /// 支付通知服务
        /// </summary>
        private const string EquipmentNotify = "PaymentOperation/EquipmentNotify";
        /// <summary>
        /// 支付通知服务
        /// </summary>
        public static string UrlEquipmentNotify { get { return UrlPrefix + EquipmentNotify; } }

        /// <summary>
        /// 获取支付单详细信息
        /// </summary>
        private const string GetCrmPayOrderDetail = "PaymentOperation/GetCrmPayOrderDetail";
        /// <summary>
        /// 获取主动查询支付交易
        /// </summary>
        private const string GetActiveQuery = "PaymentOperation/ActiveQuery";

        /// <summary>
        /// 获取支付单详细信息
        /// </summary>
        public static string UrlGetCrmPayOrderDetail { get { return UrlPrefix + GetCrmPayOrderDetail; } }

        /// <summary>
        /// 获取主动查询支付交易
        /// </summary>
        public static string UrlGetActiveQuery { get { return UrlPrefix + GetActiveQuery; } }


        /// <summary>
        /// 校验退款密码
        /// </summary>
        private const string CheckPassWord = "Store/CheckRefundPassWord";
        /// <summary>
        /// 校验退款密码
        /// </summary>
        public static string UrlCheckPassWord { get { return UrlPrefix + CheckPassWord; } }


        /// <summary>
        /// 首页获取页面所需数据
        /// </summary>
        private const string AppMyHome = "Users/AppMyHome";
        /// <summary>
        /// 首页获取页面所需数据
        /// </summary>
        public static string UrlAppMyHome { get { return UrlPrefix + AppMyHome; } }


        #region Container (集装箱管理相关接口)
        /// <summary>
        /// 集装箱信息列表
        /// </summary>
        private const string ProductContainerFindAnyAll = "ProductContainer/FindAnyAll";
        /// <summary>
        /// 集装箱信息列表
        /// </summary>
        public static string UrlProductContainerFindAnyAll { get { return UrlPrefix + ProductContainerFindAnyAll; } }

        /// <summary>
        /// 集装箱信息
        /// </summary>
        private const string GetProductContainerById = "ProductContainer/GetProductContainerById";
        /// <summary>
        /// 集装箱信息
        /// </summary>
        public static string UrlGetProductContainerById { get { return UrlPrefix + GetProductContainerById; } }

        /// <summary>
        /// 集装箱修改
        /// </summary>
        private const string ProductContainerCreateOrUpdate = "ProductContainer/CreateOrUpdate";
        /// <summary>
        /// 集装箱修改
        /// </summary>  
        public static string UrlProductContainerCreateOrUpdate { get { return UrlPrefix + ProductContainerCreateOrUpdate; } }

        /// <summary>
        /// 删除集装箱
        /// </summary>
        private const string DeleteContainerById = "ProductContainer/Delete";
        /// <summary>
        /// 删除集装箱
        /// </summary>
        public static string UrlDeleteContainerById { get { return UrlPrefix + DeleteContainerById; } }

        /// <summary>
        /// 集装箱物品列表
        /// </summary>
        private const string SetProductContainer = "ProductContainer/SetProductContainer";
        /// <summary>
        /// 集装箱物品列表
        /// </summary> 
        public static string UrlSetProductContainer { get { return UrlPrefix + SetProductContainer; } }

        /// <summary>
        /// 商品分页列表服务
        /// </summary>
        private const string ProductPagerList = "Product/GetPagerList";

        /// <summary>
        /// 商品分页列表服务
        /// </summary>
        public static string UrlProductPagerList { get { return UrlPrefix + ProductPagerList; } }


        #endregion

        /// <summary>
        /// 查询账户分页列表
        /// </summary>
        private const string UsersPager = "Users/pager";
        /// <summary>
        /// 查询账户分页列表
        /// </summary>
        public static string UrlUserPager { get { return UrlPrefix + UsersPager; } }


        /// <summary>
        /// 更新账户信息
        /// </summary>
        private const string UsersUpdate = "Users/Update";
        /// <summary>
        /// 更新账户信息
        /// </summary>
        public static string UrlUserUpdate { get { return UrlPrefix + UsersUpdate; } }

        /// <summary>
        /// 新增账户信息
        /// </summary>
        private const string UsersCreate = "Users/Create";
        /// <summary>
        /// 新增账户信息
        /// </summary>
        public static string UrlUserCreate { get { return UrlPrefix + UsersCreate; } }


        /// <summary>
        /// 重置账户密码
        /// </summary>
        private const string UsersResetPassword = "Users/ResetPassword";
        /// <summary>
        /// 重置账户密码
        /// </summary>
        public static string UrlUserResetPassword { get { return UrlPrefix + UsersResetPassword; } }


        /// <summary>
        /// 修改账户密码
        /// </summary>
        private const string UsersUpdatePassword = "Users/UpdatePassword";
        /// <summary>
        /// 修改账户密码
        /// </summary>
        public static string UrlUserUpdatePassword { get { return UrlPrefix + UsersUpdatePassword; } }

        /// <summary>
        /// 查询店铺上次设置的br>value 营业结束时间
        /// </summary>
        private const string FindAnyShiftsManage = "ShiftsManage/FindAny";
        /// <summary>
        /// 查询店铺上次设置的br>value 营业结束时间
        /// </summary>
        public static string UrlFindAnyShiftManage { get { return UrlPrefix + FindAnyShiftsManage; } }


        /// <summary>
        /// 修改店铺班次信息
        /// </summary>
        private const string UpdateShiftsManage = "ShiftsManage/Update";
        /// <summary>
        /// 修改店铺班次信息
        /// </summary>
        public static string UrlUpdateShiftManage { get { return UrlPrefix + UpdateShiftsManage; } }
        /// <summary>
        /// 创建新班次
        /// </summary>
        private const string CreateShiftsFlowing = "ShiftsFlowing/Create";
        /// <summary>
        /// 创建新班次
        /// </summary>
        public static string UrlCreateShiftFlowing { get { return UrlPrefix + CreateShiftsFlowing; } }

        /// <summary>
        /// 执行交接班
        /// </summary>
        private const string PassShiftsFlowing = "ShiftsFlowing/Pass";
        /// <summary>
        /// 执行交接班
        /// </summary>
        public static string UrlPassShiftsFlowing { get { return UrlPrefix + PassShiftsFlowing; } }


        /// <summary>
        /// 查询当前班次信息
        /// </summary>
        private const string ShiftsFlowingPreview = "ShiftsFlowing/Preview";
        /// <summary>
        /// 查询当前班次信息
        /// </summary>
        public static string UrlShiftsFlowingPreview { get { return UrlPrefix + ShiftsFlowingPreview; } }


        /// <summary>
        /// 班次信息分页列表
        /// </summary>
        private const string ShiftsFlowingPage = "ShiftsFlowing/Pager";
        /// <summary>
        /// 班次信息分页列表
        /// </summary>
        public static string UrlShiftsFlowingPage { get { return UrlPrefix + ShiftsFlowingPage; } }

        /// <summary>
        /// 查询单个班次信息
        /// </summary>
        private const string ShiftsFlowingFindOne = "ShiftsFlowing/FindOne";
        /// <summary>
        /// 查询单个班次信息
        /// </summary>
        public static string UrlShiftsFlowingFindOne { get { return UrlPrefix + ShiftsFlowingFindOne; } }

        /// <summary>
        /// 获取营业统计
        /// </summary>
        private const string SaleOrderReport = "SaleOrderReport";
        /// <summary>
        /// 获取营业统计
        /// </summary>
        public static string UrlSaleOrderReport { get { return UrlPrefix + SaleOrderReport; } }

        /// <summary>
        /// 获取实时营业统计数据
        /// </summary>
        private const string SaleOrderReportRealTimePager = "SaleOrderReport/RealTimePager";
        /// <summary>
        /// 获取实时营业统计数据
        /// </summary>
        public static string UrlSaleOrderReportRealTimePager { get { return UrlPrefix + SaleOrderReportRealTimePager; } }

        /// <summary>
        /// 获取门店销售订单详细信息列表(实时班次)
        /// </summary>
        private const string SaleOrderReportRealTimePagerDetail = "SaleOrderReport/RealTimeGetStoreOrderDetail";
        /// <summary>
        /// 获取门店销售订单详细信息列表(实时班次)
        /// </summary>
        public static string UrlSaleOrderReportRealTimePagerDetail { get { return UrlPrefix + SaleOrderReportRealTimePagerDetail; } }

        /// <summary>
        /// 营业统计(仓库实时)
        /// </summary>
        private const string SaleOrderReportRealTimeStore = "SaleOrderReport/RealTimeStore";
        /// <summary>
        /// 营业统计(仓库实时)
        /// </summary>
        public static string UrlSaleOrderReportRealTimeStore { get { return UrlPrefix + SaleOrderReportRealTimeStore; } }

        /// <summary>
        /// 获取门店销售订单详细信息列表(历史订单)
        /// </summary>
        private const string GetStoreOrderDetailByTime = "SaleOrderReport/GetStoreOrderDetailByTime";
        /// <summary>
        /// 获取门店销售订单详细信息列表(历史订单)
        /// </summary>
        public static string UrlGetStoreOrderDetailByTime { get { return UrlPrefix + GetStoreOrderDetailByTime; } }


        /// <summary>
        /// 获取门店销售订单详细信息列表(实时订单)
        /// </summary>
        private const string GetStoreOrderDetail = "SaleOrderReport/GetStoreOrderDetail";
        /// <summary>
        /// 获取门店销售订单详细信息列表(实时订单)
        /// </summary>
        public static string UrlGetStoreOrderDetail { get { return UrlPrefix + GetStoreOrderDetail; } }


        /// <summary>
        /// 获取当前订单找零金额(现金付款中)
        /// </summary>
        private const string GetGiveOrChange = "SaleOrder/GetGiveOrChange";
        /// <summary>
        /// 获取当前订单找零金额(现金付款中)
        /// </summary>
        public static string UrlGetGiveOrChange { get { return UrlPrefix + GetGiveOrChange; } }

        #region 盘点查询接口
        /// <summary>
        /// 查询盘点单详情
        /// </summary>
        private const string StockTakingId = "StockTaking/";
        /// <summary>
        /// 查询盘点单详情
        /// </summary>
        public static string UrlStockTakingId { get { return UrlServer + StockTakingId; } }

        /// <summary>
        /// 盘点列表查询
        /// </summary>
        private const string StockTaking = "StockTaking";
        /// <summary>
        /// 盘点列表查询
        /// </summary>
        public static string UrlStockTaking { get { return UrlServer + StockTaking; } }
        /// <summary>
        /// 执行盘盈盘亏
        /// </summary>
        private const string StockTakingProfitloss = "StockTaking/Profitloss";
        /// <summary>
        /// 执行盘盈盘亏
        /// </summary>
        public static string UrlStockTakingProfitloss { get { return UrlServer + StockTakingProfitloss; } }
        /// <summary>
        /// 保存收银端录入的商品库存记录
        /// </summary>
        private const string StockTakingDetail = "StockTaking/StockTakingDetai";
        /// <summary>
        /// 保存收银端录入的商品库存记录
        /// </summary>
        public static string UrlStockTakingDetail { get { return UrlServer + StockTakingDetail; } }

        /// <summary>
        /// 生成盘点单
        /// </summary>
        private const string StockTakingInventory = "StockTaking/Inventory/";
        /// <summary>
        /// 生成盘点单
        /// </summary>
        public static string UrlStockTakingInventory { get { return UrlServer + StockTakingInventory; } }
        /// <summary>
        /// 盘点单确认
        /// </summary>
        private const string StockTakingConfirm = "StockTaking/Confirm/";
        /// <summary>
        /// 盘点单确认
        /// </summary>
        public static string UrlStockTakingConfirm { get { return UrlServer + StockTakingConfirm; } }

        /// <summary>
        /// 执行盘点单审核
        /// </summary>
        private const string StockTakingAudit = "StockTaking/Audit/";
        /// <summary>
        /// 执行盘点单审核
        /// </summary>
        public static string UrlStockTakingAudit { get { return UrlServer + StockTakingAudit; } }
        #endregion

        /// <summary>
        /// 会员充值订单分页列表
        /// </summary>
        private const string GetMemberRechargeList = "RechargeOrder/GetRechargeOrderList";
        /// <summary>
        /// 会员充值订单分页列表
        /// </summary>
        public static string UrlGetMemberRechargeList { get { return UrlServer + "RechargeOrder/GetRechargeOrderList"; } }

        /// <summary>
        ///获取可以充值的某条充值活动
        /// </summary>
        private const string GetRechargeActivityList = "RechargeActivity/GetRechargeActivityList";
        /// <summary>
        ///获取可以充值的某条充值活动
        /// </summary>
        public static string UrlGetRechargeActivityList { get { return UrlServer + GetRechargeActivityList; } }

        /// <summary>
        /// 查询充值记录
        /// </summary>
        private const string GetRechargeActivitylist = "RechargeActivity/GetRechargeActivityList";

        /// <summary>
        /// 查询充值记录
        /// </summary>
        public static string UrlGetRechargeActivitylist { get { return UrlPrefix + GetRechargeActivitylist; } }
    }
}
