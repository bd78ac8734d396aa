// A stand-in for a payment channel: the real channels talk to payment providers, which can't be
// had here. It keeps a small merchant table of its own and its orders in memory for the run.
namespace Stubs.PayPlugin
{
    using IKsPayBasic;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public class StubChannel : IKsPayChannel
    {
        private class Order
        {
            public string merchant_order_no;
            public string official_trade_no;
            public string upper_trade_no;
            public decimal total;
            public bool closed;
            public Dictionary<string, decimal> refunds = new Dictionary<string, decimal>();
        }

        private readonly Dictionary<string, MerchantBasicData> merchants = new Dictionary<string, MerchantBasicData>
        {
            { "100001", new MerchantBasicData { merchant_name = "测试商户", bank_account_name = "测试商户", bank_open_account = "测试银行", bank_account_no = "6222000000000001", ali_rate = 0.38m, wx_rate = 0.38m } },
            { "100002", new MerchantBasicData { bank_account_name = "无名商户", bank_open_account = "测试银行", bank_account_no = "6222000000000002", ali_rate = 0.6m, wx_rate = 0.6m } },
            { "100003", new MerchantBasicData { merchant_name = "演示商户", bank_account_name = "演示商户", bank_open_account = "测试银行", bank_account_no = "6222000000000003", ali_rate = 0.38m, wx_rate = 0.3m } },
        };

        private readonly List<Order> orders = new List<Order>();

        public MerchantBasicData QueryMerchant(string mch_no)
        {
            if (!this.merchants.ContainsKey(mch_no))
            {
                throw new Exception("商户号" + mch_no + "不存在");
            }
            return this.merchants[mch_no];
        }

        public bool ApplyAuthChannel(string auth_channel)
        {
            return auth_channel == "微信" || auth_channel == "支付宝";
        }

        public PayResult submit(string mch_no, string auth_code, string merchant_order_no, string total_amount, string client_ip, string operator_id, string store_name, string attach)
        {
            decimal total;
            if (string.IsNullOrEmpty(auth_code))
            {
                return Fail("授权码不能为空");
            }
            if (!decimal.TryParse(total_amount, out total) || total <= 0)
            {
                return Fail("金额必须为正数");
            }
            var order = new Order { merchant_order_no = merchant_order_no, official_trade_no = Guid.NewGuid().ToString("N"), upper_trade_no = Guid.NewGuid().ToString("N"), total = total };
            this.orders.Add(order);
            return Result(order);
        }

        public PayResult refund(string mch_no, string refund_order_no, string merchant_order_no, string official_trade_no, string upper_trade_no, string refund_amount, string total_amount)
        {
            Order order = this.Find(merchant_order_no, official_trade_no, upper_trade_no);
            decimal amount;
            if (order == null)
            {
                return Fail("订单不存在");
            }
            if (order.closed)
            {
                return Fail("订单已关闭");
            }
            if (!decimal.TryParse(refund_amount, out amount) || amount <= 0)
            {
                return Fail("金额必须为正数");
            }
            if (amount > order.total - order.refunds.Values.Sum())
            {
                return Fail("退款金额超过可退金额");
            }
            order.refunds[refund_order_no] = amount;
            PayResult result = Result(order);
            result.refund_order_no = refund_order_no;
            result.refund_amount = amount.ToString();
            return result;
        }

        public PayResult query(string mch_no, string merchant_order_no, string official_trade_no, string upper_trade_no)
        {
            Order order = this.Find(merchant_order_no, official_trade_no, upper_trade_no);
            return order == null ? Fail("订单不存在") : Result(order);
        }

        /// <summary>
        /// The refunds of an order, found by one of its refund numbers or by its third-party trade
        /// number.
        /// </summary>
        public PayResult queryRefund(string mch_no, string refund_order_no, string upper_trade_no)
        {
            Order order = this.orders.FirstOrDefault(o => (refund_order_no != null && o.refunds.ContainsKey(refund_order_no)) || (upper_trade_no != null && o.upper_trade_no == upper_trade_no));
            if (order == null)
            {
                return Fail("退款单不存在");
            }
            PayResult result = Result(order);
            result.refund_order_no = refund_order_no ?? string.Join(",", order.refunds.Keys);
            result.refund_amount = order.refunds.Values.Sum().ToString();
            return result;
        }

        public PayResult close(string mch_no, string merchant_order_no, string official_trade_no, string upper_trade_no)
        {
            Order order = this.Find(merchant_order_no, official_trade_no, upper_trade_no);
            if (order == null)
            {
                return Fail("订单不存在");
            }
            order.closed = true;
            return Result(order);
        }

        public void wSettings()
        {
            MessageBox.Show(string.Join(Environment.NewLine, this.merchants.Select(m => m.Key + " " + m.Value.merchant_name)), "StubChannel");
        }

        /// <summary>
        /// The order that has whichever of its numbers is given.
        /// </summary>
        private Order Find(string merchant_order_no, string official_trade_no, string upper_trade_no)
        {
            return this.orders.FirstOrDefault(o => (merchant_order_no != null && o.merchant_order_no == merchant_order_no) || (official_trade_no != null && o.official_trade_no == official_trade_no) || (upper_trade_no != null && o.upper_trade_no == upper_trade_no));
        }

        private static PayResult Result(Order order)
        {
            string state = order.closed ? "CLOSED" : order.refunds.Count > 0 ? "REFUND" : "SUCCESS";
            return new PayResult { success = true, merchant_order_no = order.merchant_order_no, official_trade_no = order.official_trade_no, upper_trade_no = order.upper_trade_no, total_amount = order.total.ToString(), trade_state = state };
        }

        private static PayResult Fail(string message)
        {
            return new PayResult { success = false, message = message };
        }
    }
}
