namespace IKsPayBasic
{
    /// <summary>
    /// A payment channel. Implementations are plug-ins that the program loads from its folder.
    /// </summary>
    public interface IKsPayChannel
    {
        /// <summary>
        /// Looks up a merchant; throws with a message when the channel does not know it.
        /// </summary>
        MerchantBasicData QueryMerchant(string mch_no);

        /// <summary>
        /// Whether the channel accepts codes of this auth channel (see auth_channel).
        /// </summary>
        bool ApplyAuthChannel(string auth_channel);

        PayResult submit(string mch_no, string auth_code, string merchant_order_no, string total_amount, string client_ip, string operator_id, string store_name, string attach);

        PayResult refund(string mch_no, string refund_order_no, string merchant_order_no, string official_trade_no, string upper_trade_no, string refund_amount, string total_amount);

        PayResult query(string mch_no, string merchant_order_no, string official_trade_no, string upper_trade_no);

        PayResult queryRefund(string mch_no, string refund_order_no, string upper_trade_no);

        PayResult close(string mch_no, string merchant_order_no, string official_trade_no, string upper_trade_no);

        /// <summary>
        /// Opens the channel's own settings.
        /// </summary>
        void wSettings();
    }
}
