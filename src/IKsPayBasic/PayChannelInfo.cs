namespace IKsPayBasic
{
    /// <summary>
    /// One terminal-to-merchant mapping: which pay channel and merchant a terminal uses for an
    /// auth channel.
    /// </summary>
    public class PayChannelInfo
    {
        public int RowNo;
        public string TerminalID;
        public string AuthCode;
        public string channel_name;
        public string mch_no;
        public string mch_name;
        public string accoutn_name;
        public string account_no;
        public string bank_name;
        public string aliRate;
        public string wxRate;
    }
}
