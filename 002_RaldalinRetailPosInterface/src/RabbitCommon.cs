
namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// These are static settings with lazy defaults. Assigning null (or 0 for the port) makes the
    /// next read bring back the default.
    /// </summary>
    public class RabbitCommon
    {

        private static string _rabbitHost { get; set; }
        public static string RabbitHost
        {
            get
            {
                // Only null triggers the default, the MqServer of the system settings (Settings/System.Config).
                // An empty string is kept as it is.
                if (_rabbitHost == null)
                {
                    _rabbitHost = SettingHelper.Setting.MqServer;
                }
                return _rabbitHost;
            }
            set { _rabbitHost = value; }
        }



        private static int _rabbitPort { get; set; }
        public static int RabbitPort
        {
            get
            {
                // 0 counts as unset, so port 0 cannot be stored; it reads back as 5672, the
                // standard AMQP port.
                if (_rabbitPort == 0)
                {
                    _rabbitPort = 5672;
                }
                return _rabbitPort;
            }
            set { _rabbitPort = value; }
        }

        private static string _rabbitUserName { get; set; }
        public static string RabbitUserName
        {
            get
            {
                if (_rabbitUserName == null)
                {
                    _rabbitUserName = "guest";
                }
                return _rabbitUserName;
            }
            set { _rabbitUserName = value; }
        }


        private static string _rabbitPassword { get; set; }
        public static string RabbitPassword
        {
            get
            {
                if (_rabbitPassword == null)
                {
                    _rabbitPassword = "guest";

                }
                return _rabbitPassword;
            }
            set { _rabbitPassword = value; }
        }



        private static string _queueName { get; set; }
        public static string QueueName
        {
            get
            {
                if (_queueName == null)
                {
                    // The name is built on first read from the current login and then cached. A
                    // later login to another store keeps the old name unless this is set to null
                    // first. CurrentLoginUserInfo and its Store must be non-null at first read.
                    // For example, company 3, store 12 and machine 7 give
                    // "raldalin.erp.store.3.12.7".
                    _queueName = string.Format("raldalin.erp.store.{0}.{1}.{2}", Api.LoginService.CurrentLoginUserInfo.CompanyId, Api.LoginService.CurrentLoginUserInfo.Store.Id, Api.LoginService.CurrentLoginUserInfo.MachineNo);
                }
                return _queueName;
            }
            set { _queueName = value; }
        }



        private static string _exchangeName { get; set; }
        public static string ExchangeName
        {
            get
            {
                if (_exchangeName == null)
                {
                    _exchangeName = "raldalin.erp.store";
                }
                return _exchangeName;
            }
            set { _exchangeName = value; }
        }

        private static string _exchangeNameType { get; set; }
        public static string ExchangeNameType
        {
            get
            {
                if (_exchangeNameType == null)
                {
                    // "topic" is a RabbitMQ exchange type that routes by pattern-matching the
                    // routing key.
                    _exchangeNameType = "topic";
                }
                return _exchangeNameType;
            }
            set { _exchangeNameType = value; }
        }

        private static string _routingKey { get; set; }
        public static string RoutingKey
        {
            get
            {
                if (_routingKey == null)
                {
                    // The machine number is left out, so every machine of one store shares this
                    // key, for example "raldalin.erp.store.3.12". Like QueueName, it is cached after
                    // the first read.
                    _routingKey = string.Format("raldalin.erp.store.{0}.{1}", Api.LoginService.CurrentLoginUserInfo.CompanyId, Api.LoginService.CurrentLoginUserInfo.Store.Id);
                }
                return _routingKey;
            }
            set { _routingKey = value; }
        }
    }
}
