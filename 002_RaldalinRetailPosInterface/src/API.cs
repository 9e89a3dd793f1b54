/*
 * Holds one static, settable reference for each service interface of the point-of-sale layer, so
 * any code can reach a service through Api without being handed it. Each property starts null and
 * stays null until startup code assigns an implementation, so a service read before then is null
 * and the first member call on it throws. The services in this document reach one another only
 * through these properties. LoginService reads Api.ActiveService and Api.LanguageService, and
 * SortService reads Api.LoginService, so what has been assigned, and whether login has run,
 * decides whether those calls work. Nothing here locks or checks for null, and a replacement made
 * while other threads read is not coordinated.
 */
namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 服务层对外接口
    /// </summary>
    public static class Api
    {
        /// <summary>
        /// 公共服务
        /// </summary>
        public static ICommonService CommonService
        {
            // The setter is public, so any code can swap the implementation at run time and every
            // later reader sees the new instance.
            get;set;
        }

        /// <summary>
        /// 导航服务
        /// </summary>
        public static INavigationService NavService
        {
            get;set;
        }

        /// <summary>
        /// 会员服务
        /// </summary>
        public static IMemberService MemberService
        {
            get;
            set;
        }

        /// <summary>
        /// 账务服务
        /// </summary>
        public static IOrderService OrderService
        {
            get;
            set;
        }

        /// <summary>
        /// 支付服务
        /// </summary>
        public static IPayService PayService
        {
            get;
            set;
        }

        /// <summary>
        /// 更新服务
        /// </summary>
        public static IUpdateService UpdateService
        {
            get;
            set;
        }

        /// <summary>
        /// 用户服务
        /// </summary>
        public static IUserService UserService
        {
            get;
            set;
        }

        /// <summary>
        /// 银收服务
        /// </summary>
        public static IAccountService AccountService
        {
            get;
            set;
        }

        public static IStorageService StorageService
        {
            get;
            set;
        }

        public static IServerService ServerService
        {
            get;
            set;
        }

        /// <summary>
        /// 数据统计分析服务
        /// </summary>
        public static IAnalyzeService AnalyzeService
        {
            get;
            set;
        }

        /// <summary>
        /// 交班服务
        /// </summary>
        public static IShiftService ShiftService
        {
            get;
            set;
        }

        /// <summary>
        /// 充值服务
        /// </summary>
        public static IRechargeService RechargeService
        {
            get;
            set;
        }

        /// <summary>
        /// 挪位服务
        /// </summary>
        public static ISeatService SeatService
        {
            get;
            set;
        }

        /// <summary>
        /// 盘点服务
        /// </summary>
        public static ISortService SortService
        {
            // SortService keeps its current stock-taking state in instance properties, so callers
            // share that state only while they all use the one instance held here.
            get;
            set;
        }
        /// <summary>
        ///本机服务
        /// </summary>
        public static IActiveService ActiveService
        {
            // LoginService.Login reads the company, store and machine number of the registered POS
            // through this property, so it must be assigned before any login attempt.
            get;
            set;
        }

        /// <summary>
        /// 登录服务
        /// </summary>
        public static ILoginService LoginService
        {
            // LoginService.GetParameters and SortService.GetProductByKeyword read the logged-in
            // user through this property rather than through their own instance, so the instance
            // held here must be the one whose Login succeeded. Otherwise CurrentLoginUserInfo will
            // not carry the company and store.
            get;
            set;
        }

        /// <summary>
        /// 导购服务
        /// </summary>
        public static IShoppingGuideService ShoppingGuideService
        {
            get;
            set;
        }

        /// <summary>
        ///  购物车服务
        /// </summary>
        public static IShoppingCartService ShoppingCartService
        {
            get;
            set;
        }

        /// <summary>
        /// 商品分类服务
        /// </summary>
        public static IProductCategoryService ProductCategoryService
        {
            get;
            set;
        }
        /// <summary>
        /// 商品数据 
        /// </summary>        
        public static IProductService ProductService
        {
            get;
            set;
        }
        /// <summary>
        /// 语言服务
        /// </summary>
        public static ILanguageService LanguageService
        {
            // Its CurrentLanguage picks the language tag sent at login: CN gives zh-CN, and every
            // other value gives en.
            get;
            set;
        }

        /// <summary>
        /// 热键服务
        /// </summary>
        public static IHotkeyService HotkeyService
        {
            get;
            set;
        }

        /// <summary>
        /// 暂存单接口
        /// </summary>
        public static INoticeService NoticeService
        {
            get;
            set;
        }

        /// <summary>
        /// 第二屏
        /// </summary>
        public static ISecondScreenService SecondScreenService
        {
            get;
            set;
        }

        /// <summary>
        /// 串口服务
        /// </summary>
        public static ISerialService SerialService
        {
            get;
            set;
        }

        /// <summary>
        /// 打印设置
        /// </summary>
        public static IPrinterSettingsService PrinterSettingsService
        {
            get;
            set;
        }

        /// <summary>
        /// 富文本打印处理
        /// </summary>
        public static IFlowDocumentProcessor FlowDocumentProcessor
        {
            get;
            set;
        }

        /// <summary>
        /// 富文本打印渲染
        /// </summary>
        public static IDocumentRenderer DocumentRenderer
        {
            get;
            set;
        }

        /// <summary>
        /// 语音服务
        /// </summary>
        public static IVoiceService VoiceService
        {
            get;
            set;
        }

        /// <summary>
        /// 兑零服务
        /// </summary>
        public static IGiveChangeService GiveChangeService
        {
            get;
            set;
        }

        /// <summary>
        /// 称重商品服务
        /// </summary>
        public static IWeightService WeightService
        {
            get;
            set;
        }

        public static ILocationService LocationService
        {
            get;
            set;
        }
    }
}
