/*
 * These tests check that database settings survive Restart and that ChannelSettings numbers,
 * replaces and deletes mappings. Each test starts from deleted settings files through
 * Window.Clean.
 */
namespace RENVILIN.Service.ZenleRio.Tests
{
    using IKsPayBasic;
    using RENVILIN.Data.Settings;
    using RENVILIN.Data.Settings.PayConfig;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class SettingsTests
    {
        public SettingsTests()
        {
            Window.Clean();
        }

        [Fact]
        public void SavedDatabaseSettingsShowAgainAfterRestart()
        {
            // This is set on Configure before the window opens; databaseList shows "shop" after
            // Restart, so SaveDataBase stores it with the other fields.
            Configure.databaseName = "shop";
            using (var window = new Window())
            {
                window.Get<TextBox>("databaseIp").Text = "127.0.0.1,1433";
                window.Get<TextBox>("account").Text = "sa";
                window.Get<TextBox>("pass_word").Text = "secret";
                Assert.Equal("保存成功", window.Answer(() => window.Click("SaveDataBase")));
            }
            Window.Restart();
            using (var window = new Window())
            {
                Assert.Equal("127.0.0.1,1433", window.Get<TextBox>("databaseIp").Text);
                Assert.Equal("sa", window.Get<TextBox>("account").Text);
                Assert.Equal("secret", window.Get<TextBox>("pass_word").Text);
                Assert.Equal("shop", window.Get<ComboBox>("databaseList").Text);
            }
        }

        [Fact]
        public void GridShowsSavedMappingsInColumnOrder()
        {
            // RowNo -1 comes out as 1. The grid puts a fixed 终端ID label before the terminal. Of
            // the two rates, only wxRate 0.38 appears for this 微信 mapping.
            ChannelSettings.AddPayChannel(new PayChannelInfo { RowNo = -1, TerminalID = "POS1", AuthCode = "微信", channel_name = "StubChannel", mch_no = "100001", mch_name = "测试商户", accoutn_name = "测试账户", account_no = "6222", aliRate = "0.6", wxRate = "0.38" });
            using (var window = new Window())
            {
                var cells = window.Get<DataGridView>("mchInfoView").Rows[0].Cells.Cast<DataGridViewCell>();
                Assert.Equal(new[] { "1", "终端ID", "POS1", "微信", "StubChannel", "100001", "测试商户", "测试账户", "6222", "0.38" }, cells.Select(c => c.Value));
            }
        }

        [Fact]
        public void ChannelSettingsAppendsReplacesAndDeletes()
        {
            // These get rows 1 to 4 in turn; deleting POS2 微信 leaves rows 1, 3 and 4.
            Add(-1, "POS1", "微信");
            Add(-1, "POS2", "微信");
            Add(-1, "POS3", "微信");
            Add(-1, "POS1", "支付宝");
            ChannelSettings.DeletePayChannel("机器ID", "POS2", "微信");
            // The next row number follows the highest, not the count.
            Add(-1, "POS4", "微信");
            // A positive RowNo replaces row 3, POS3 微信, in place and adds no row.
            Add(3, "POS3", "支付宝");
            // Only the mapping of that auth channel goes.
            ChannelSettings.DeletePayChannel("机器ID", "POS1", "微信");
            // Row 4, POS1 支付宝, is kept.
            Assert.Equal(new[] { "3 POS3 支付宝", "4 POS1 支付宝", "5 POS4 微信" }, ChannelSettings.GetChannelConfig().Select(x => x.RowNo + " " + x.TerminalID + " " + x.AuthCode));
        }

        private static void Add(int RowNo, string TerminalID, string AuthCode)
        {
            // Only these three fields are set; the rest stay null.
            ChannelSettings.AddPayChannel(new PayChannelInfo { RowNo = RowNo, TerminalID = TerminalID, AuthCode = AuthCode });
        }
    }
}
