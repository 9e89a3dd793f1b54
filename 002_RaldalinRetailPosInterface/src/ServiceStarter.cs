namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// 创建服务
    /// Creates the services that need no WPF object and hands them to Api, in the order their
    /// constructors need (OrderService reads ServerService, LocationService calls CommonService).
    /// The program's start calls this after the settings are loaded; the services whose types need WPF
    /// (navigation, language, scale, customer display, document printing) are made by the start itself.
    /// VoiceService loads here; only speaking needs System.Speech, which Mono lacks.
    /// </summary>
    public static class ServiceStarter
    {
        public static void CreateServices()
        {
            Api.ServerService = new ServerService();
            Api.ActiveService = new ActiveService();
            Api.LoginService = new LoginService();
            Api.CommonService = new CommonService();
            Api.HotkeyService = new HotkeyService();
            Api.NoticeService = new NoticeService();
            Api.MemberService = new MemberService();
            Api.ShoppingGuideService = new ShoppingGuideService();
            Api.ShoppingCartService = new ShoppingCartService();
            Api.ProductCategoryService = new ProductCategoryService();
            Api.ProductService = new ProductService();
            Api.OrderService = new OrderService();
            Api.PayService = new PayService();
            Api.VoiceService = new VoiceService();
            Api.UserService = new UserService();
            Api.RechargeService = new RechargeService();
            Api.SeatService = new SeatService();
            Api.SortService = new SortService();
            Api.StorageService = new StorageService();
            Api.AnalyzeService = new AnalyzeService();
            Api.ShiftService = new ShiftService();
            Api.AccountService = new AccountService();
            Api.SerialService = new SerialService();
            Api.PrinterSettingsService = new PrinterSettingsService();
            Api.LocationService = new LocationService();
        }
    }
}
