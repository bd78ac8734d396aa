namespace IKsPayBasic
{
    /// <summary>
    /// What a pay channel answers for a trade call: pay, refund, query, query refund or close.
    /// </summary>
    public class PayResult
    {
        /// <summary>
        /// true when the channel carried out the call; otherwise message says why not.
        /// </summary>
        public bool success;
        public string message;
        public string merchant_order_no;
        public string official_trade_no;
        public string upper_trade_no;
        public string trade_state;
        public string total_amount;
        public string refund_order_no;
        public string refund_amount;
    }
}
