namespace IKsPayBasic
{
    using System.Collections.Generic;

    /// <summary>
    /// The kinds of payment code that a customer shows at the till.
    /// </summary>
    public static class auth_channel
    {
        public static List<string> ToList()
        {
            return new List<string> { "微信", "支付宝", "银联" };
        }
    }
}
