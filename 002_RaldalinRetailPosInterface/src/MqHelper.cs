using Newtonsoft.Json;
using Raldalin.RetailPos.Common;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using System;
using System.Media;
using System.IO;
using System.Net;
using System.Text;
using System.Timers;

namespace Raldalin.RetailPos.Interface
{
    /// <summary>
    /// Listens on one RabbitMQ queue. For each mini-app order notice it plays a wave file, then
    /// passes the order id to the app.
    /// </summary>
    public class MqHelper
    {
        private static readonly object locker = new object();
        public static IConnection _connection;
        private static IModel _consumerChannel;
        public static Timer timer = new Timer();

        #region 属性

        public static ConnectionFactory factory = new ConnectionFactory()
        {
            UserName = RabbitCommon.RabbitUserName,
            Password = RabbitCommon.RabbitPassword,
            HostName = RabbitCommon.RabbitHost,
            Port = RabbitCommon.RabbitPort
        };

        #endregion
        /// <summary>
        /// Order matters: the connection must exist before CreateConsumerChannel, and the queue is
        /// declared there before it is bound. An open connection is kept, so a replaced channel
        /// or a reconnect runs this again. Any failure here is only logged, and in that case
        /// RunReconnectTimer is never reached.
        /// </summary>
        public static void Initialization()
        {
            try
            {
                if (!IsConnected) _connection = factory.CreateConnection();
                _consumerChannel = CreateConsumerChannel();
                _consumerChannel.QueueBind(RabbitCommon.QueueName, RabbitCommon.ExchangeName, RabbitCommon.RoutingKey);
                var consumer = new EventingBasicConsumer(_consumerChannel);
                // This runs on the client's consumer thread, not on the WPF UI thread.
                consumer.Received += (ch, ea) =>
                {
                    var routingKey = ea.RoutingKey;
                    var message = Encoding.UTF8.GetString(ea.Body);
                    var model = JsonConvert.DeserializeObject<RaldalinStoreIntegrationEvent>(message);
                    if (routingKey == RabbitCommon.RoutingKey && model != null)
                    {
                        ERaldalinStoreType type = model.RaldalinStoreType;
                        switch (type)
                        {
                            case ERaldalinStoreType.MiniAppOrder:      //小程序订单提醒
                                MiniAppOrderReqModel miniAppOrderReqModel = JsonConvert.DeserializeObject<MiniAppOrderReqModel>(model.Content);

                                // PlaySync blocks, so the lock makes alerts that arrive together
                                // play one after another. NewOrderArrived is called after the
                                // sound finishes, or after the download or playback has failed.
                                lock (locker)
                                {
                                    try
                                    {
                                        string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "订单提醒.wav");
                                        if (!File.Exists(path))
                                        {
                                            WebClient client = new WebClient();
                                            client.DownloadFile($"http://downloads.example:9026/fs/pos/Erp/订单提醒.wav", path);
                                        }
                                        SoundPlayer _player = new SoundPlayer();
                                        _player.SoundLocation = path;
                                        _player.PlaySync();
                                        _player.Dispose();
                                    }
                                    catch (Exception ex)
                                    {
                                        LogHelper.Log("语音播报异常" + ex.Message);
                                    }
                                    Api.NoticeService.NewOrderArrived(miniAppOrderReqModel.OrderId);
                                }

                                break;
                        }
                        // Reached for every matching message, including types with no case.
                        // Messages with another routing key, or that deserialize to null, are
                        // never acknowledged here. The ack goes to the channel that delivered it.
                        consumer.Model.BasicAck(ea.DeliveryTag, false);

                    }
                    else
                    {
                        LogHelper.Log("接收消息2");

                    }

                };
                // Consuming starts once the handler is attached, so no delivery arrives unhandled.
                // autoAck is false, so a message stays unacknowledged until the BasicAck above.
                _consumerChannel.BasicConsume(RabbitCommon.QueueName, false, consumer);
                // An exception in the handler leaves the channel open and consuming; a closed
                // channel is replaced by a bound one with its consumer.
                _consumerChannel.CallbackException += (sender, ea) =>
                {
                    if (_consumerChannel.IsOpen)
                        return;
                    _consumerChannel.Dispose();
                    Initialization();
                };
                RunReconnectTimer();
            }
            catch (Exception ex)
            {
                LogHelper.Log($"MqHelper.Initialization 失败:{ex.Message}");
            }
        }
        private static IModel CreateConsumerChannel()
        {
            var channel = _connection.CreateModel();
            // Both declarations are durable, so the exchange and queue survive a broker restart.
            // Redeclaring either with different settings fails.
            channel.ExchangeDeclare(RabbitCommon.ExchangeName, RabbitCommon.ExchangeNameType, durable: true);
            channel.QueueDeclare(RabbitCommon.QueueName, durable: true, exclusive: false, autoDelete: false);
            return channel;
        }
        /// <summary>
        /// All errors are swallowed, including a null channel when Initialization failed.
        /// </summary>
        public static void QueueUnind()
        {
            try
            {
                _consumerChannel.QueueUnbind(RabbitCommon.QueueName, RabbitCommon.ExchangeName,
                  RabbitCommon.RoutingKey);
                _consumerChannel.Dispose();
            }
            catch
            {

            }


        }
        public static void StartTimer()
        {
            timer.Start();
        }

        public static void StopTimer()
        {
            timer.Stop();
        }
        /// <summary>
        /// 监控队列
        /// </summary>
        public static void RunReconnectTimer()
        {
            timer.Enabled = true;                     // 设置是否执行System.Timers.Timer.Elapsed 事件
            // 600000 ms is 10 minutes.
            timer.Interval = 600000;                  // 设置发生的时间的间隔时间 单位是毫秒
            // Removing before adding keeps a single subscription when RunReconnectTimer runs more than
            // once.
            timer.Elapsed -= HeaderRabbitConnection;  //当前执行的和Elapsed这个事件触发的代码相关联。
            timer.Elapsed += HeaderRabbitConnection;  //当前执行的和Elapsed这个事件触发的代码相关联。
        }
        public static void HeaderRabbitConnection(object source, ElapsedEventArgs e)
        {
            // Runs on a thread-pool thread, not the UI thread. A new connection gets its channel,
            // binding and consumer again.
            if (!IsConnected)
            {
               Initialization();
            }
        }

        public static bool IsConnected
        {
            get
            {
                return _connection != null && _connection.IsOpen;
            }
        }
    }
}
