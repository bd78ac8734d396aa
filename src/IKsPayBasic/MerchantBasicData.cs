namespace IKsPayBasic
{
    /// <summary>
    /// What a pay channel answers for a merchant number.
    /// </summary>
    public class MerchantBasicData
    {
        public string merchant_name;
        public string bank_account_name;
        public string bank_open_account;
        public string bank_account_no;
        public decimal ali_rate;
        public decimal wx_rate;
    }
}
