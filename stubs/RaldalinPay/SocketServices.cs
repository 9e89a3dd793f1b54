// Stands in for the payment terminal SDK's socket server and trade polling (Raldalin.Pay.SocketServices), which cannot
// be had: only the members the pay pages use. No terminal can be had either: StandInTerminal takes its place.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Raldalin.Pay.Models;
using Raldalin.RetailPos.Common;
using Raldalin.RetailPos.Interface;

namespace Raldalin.Pay.SocketServices
{
    /// <summary>A terminal paired with the till.</summary>
    public class RaldalinSocketClientModel
    {
        public string DeviceNo { get; set; }
        public string DeviceType { get; set; }
        /// <summary>True while the terminal's session is open.</summary>
        public bool SessionState { get; set; }
        public DateTime UpDateTime { get; set; }
        /// <summary>The connection to the terminal.</summary>
        public object SocketObj { get; set; }
    }

    /// <summary>
    /// Stands in for a payment terminal: it takes no money. Each payment is answered as cancelled on the terminal
    /// (code 02) unless a test sets the next answer.
    /// </summary>
    public class StandInTerminal
    {
        public bool Connected { get; set; } = true;

        /// <summary>The answer to the next payment; null answers cancelled.</summary>
        public PayResultModel NextAnswer { get; set; }

        /// <summary>The payments the till sent.</summary>
        public List<RaldalinPayModel> Received { get; } = new List<RaldalinPayModel>();

        internal PayResultModel Answer(RaldalinPayModel payModel)
        {
            Received.Add(payModel);
            var answer = NextAnswer ?? new PayResultModel { ResultState = "False", ResultCode = "02", ResultMessage = "Cancelled on the terminal." };
            NextAnswer = null;
            return answer;
        }
    }

    /// <summary>
    /// The terminals paired with the till, and payments sent to them; a terminal's answer is raised as
    /// ErpEventCenter.PayResult (a PayResultModel). The one terminal is the stand-in, paired and connected.
    /// </summary>
    public static class RaldalinSocketServer
    {
        public static List<RaldalinSocketClientModel> RaldalinSocketClientModel { get; } = new List<RaldalinSocketClientModel>
        {
            new RaldalinSocketClientModel { DeviceNo = "StandIn", DeviceType = "01", SessionState = true, UpDateTime = DateTime.Now, SocketObj = new StandInTerminal() }
        };

        public static bool IsSocketConnection(object socketObj)
        {
            return socketObj is StandInTerminal terminal && terminal.Connected;
        }

        /// <summary>Sends the payment to the terminal named in the header; throws when it is not connected.</summary>
        public static void StartPay(RaldalinSocketSendModel sendModel, RaldalinPayModel payModel)
        {
            var client = RaldalinSocketClientModel.FirstOrDefault(c => c.DeviceNo == sendModel.DeviceNo && IsSocketConnection(c.SocketObj));
            if (client == null) throw new InvalidOperationException("Payment terminal " + sendModel.DeviceNo + " is not connected.");
            ErpEventCenter.OnPayResult(client, ((StandInTerminal)client.SocketObj).Answer(payModel));
        }
    }

    /// <summary>
    /// Polls the back office (PayService.ActiveQuery) about a waiting payment until it is paid, closed or the time is up.
    /// Each change of its trade state is raised as tradeResultListener; a paid payment (which PayService now holds as its
    /// current payment) raises ErpEventCenter's PayCompleted (RechargePayCompleted for a recharge) with true, the time
    /// running out with false.
    /// Setting IsTrade false or ManagedThreadId to another value stops the polling.
    /// </summary>
    public class SearchTradeService
    {
        public delegate void TradeResultListener(PaymentInfoModel paymentInfo);

        public static event TradeResultListener tradeResultListener;

        public bool IsTrade { get; set; }

        /// <summary>The polling thread; only the thread with this id goes on polling.</summary>
        public int ManagedThreadId { get; set; }

        public TimeSpan Interval { get; set; } = TimeSpan.FromSeconds(2);

        public TimeSpan Timeout { get; set; } = TimeSpan.FromMinutes(2);

        public void ListenOutTradeResult(long paymentId)
        {
            var thread = new Thread(() => Poll(paymentId)) { IsBackground = true, Name = "SearchTrade" };
            ManagedThreadId = thread.ManagedThreadId;
            thread.Start();
        }

        private void Poll(long paymentId)
        {
            DateTime end = DateTime.Now + Timeout;
            ETradeState? last = null;
            while (IsTrade && ManagedThreadId == Thread.CurrentThread.ManagedThreadId)
            {
                var result = Api.PayService.ActiveQuery(paymentId);
                var payment = result.Data;
                if (result.Successed && payment != null)
                {
                    if (payment.TradeState != last) tradeResultListener?.Invoke(payment);
                    last = payment.TradeState;
                    if (payment.State != EPaymentState.DuringThePayment)
                    {
                        IsTrade = false;
                        if (payment.State == EPaymentState.Success) Completed(payment.RechargeOrder != null, true);
                        return;
                    }
                }
                if (DateTime.Now >= end)
                {
                    IsTrade = false;
                    Completed(payment?.RechargeOrder != null, false);
                    return;
                }
                Thread.Sleep(Interval);
            }
        }

        private static void Completed(bool recharge, bool paid)
        {
            if (recharge) ErpEventCenter.SetRechargePayCompleted(paid);
            else ErpEventCenter.SetPayCompleted(paid);
        }
    }
}
