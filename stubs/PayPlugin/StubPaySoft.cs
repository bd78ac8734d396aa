// A stand-in for a payment-software integration: the real ones switch payment on in another shop
// program, which can't be had here. It records that payment is on in StubPaySoft.txt beside the
// program.
namespace Stubs.PayPlugin
{
    using IKsPayBasic;
    using RENVILIN.Data.Settings;
    using System;
    using System.IO;

    public class StubPaySoft : IPayService
    {
        private static readonly string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StubPaySoft.txt");

        public void Apply()
        {
            File.WriteAllText(FileName, Configure.ServerIp + ":" + Configure.Port);
        }

        public bool Revoke()
        {
            if (!File.Exists(FileName))
            {
                return false;
            }
            File.Delete(FileName);
            return true;
        }
    }
}
