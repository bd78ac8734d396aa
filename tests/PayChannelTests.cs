/*
 * These tests drive the settings window's payment-channel controls through Window, which reads
 * private controls by field name and captures any message box an action shows. Each test starts
 * from deleted settings files, because the constructor calls Window.Clean. Choose fills the
 * mapping fields, and Rows flattens the grid into strings that can be compared. Test runs one
 * operation of the test panel and parses the message it shows as JSON. The test-panel case must
 * run its steps in order, since each later step uses an identifier returned by the payment.
 */
namespace RENVILIN.Service.ZenleRio.Tests
{
    using Newtonsoft.Json.Linq;
    using RENVILIN.Data.Settings;
    using System.Linq;
    using System.Windows.Forms;
    using Xunit;

    public class PayChannelTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every Fact: it deletes
        /// Configure.json and ChannelSettings.json and reruns Configure's static initializer.
        /// </summary>
        public PayChannelTests()
        {
            Window.Clean();
        }

        /// <summary>
        /// Fills step 3's fields for a terminal, auth channel and merchant of the stand-in channel.
        /// </summary>
        private static void Choose(Window window, string terminal, string authChannel, string mchNo)
        {
            window.Get<TextBox>("remoteIpBox").Text = terminal;
            window.Get<ComboBox>("authChannelComBox").SelectedItem = authChannel;
            // This is set after the auth channel, because choosing an auth channel rebuilds this
            // combo box's item list.
            window.Get<ComboBox>("PayChannelComBox").SelectedItem = "StubChannel";
            window.Get<TextBox>("mchNoBox").Text = mchNo;
        }

        private static string[] Rows(Window window)
        {
            // Each row becomes "RowNo terminal authChannel merchantName", for example "1 POS1 微信
            // 测试商户"; a null cell adds nothing between the spaces.
            return window.Get<DataGridView>("mchInfoView").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["RowNo"].Value + " " + r.Cells["remoteIp"].Value + " " + r.Cells["authChannel"].Value + " " + r.Cells["mch_name"].Value).ToArray();
        }

        [Fact]
        public void EnableSavesThePaymentServerAndDisableRevokes()
        {
            using (var window = new Window())
            {
                // DropDown is raised before the selection, as a user opening the list does.
                window.Raise("PaySoft", "DropDown");
                window.Get<ComboBox>("PaySoft").SelectedItem = "StubPaySoft";
                window.Get<TextBox>("ServiceIp").Text = "127.0.0.1";
                window.Get<TextBox>("Port").Text = "8080";
                // Enable shows no message box, so Answer gives null.
                Assert.Null(window.Answer(() => window.Click("Enable")));
                Assert.Equal("禁用支付成功", window.Answer(() => window.Click("Disable")));
                // The second Disable reports failure, because the first one has already disabled
                // payment.
                Assert.Equal("禁用支付失败", window.Answer(() => window.Click("Disable")));
            }
            // This rereads settings without deleting files, so the second window's fields come
            // from what was stored, not from the first window's controls.
            Window.Restart();
            using (var window = new Window())
            {
                Assert.Equal("StubPaySoft", window.Get<ComboBox>("PaySoft").Text);
                Assert.Equal("127.0.0.1", window.Get<TextBox>("ServiceIp").Text);
                Assert.Equal("8080", window.Get<TextBox>("Port").Text);
            }
        }

        [Fact]
        public void AuthChannelListsOnlyTheChannelsThatAcceptIt()
        {
            using (var window = new Window())
            {
                var authChannel = window.Get<ComboBox>("authChannelComBox");
                var payChannel = window.Get<ComboBox>("PayChannelComBox");
                authChannel.SelectedItem = "微信";
                // Choosing 微信 leaves just one channel in the list, and choosing 银联 leaves none.
                Assert.Equal(new[] { "StubChannel" }, payChannel.Items.Cast<string>());
                authChannel.SelectedItem = "银联";
                Assert.Empty(payChannel.Items);
            }
        }

        [Fact]
        public void MappingsAreAddedChangedAndDeleted()
        {
            using (var window = new Window())
            {
                var grid = window.Get<DataGridView>("mchInfoView");
                Choose(window, "POS1", "微信", "100001");
                Assert.Null(window.Answer(() => window.Click("SavePayChannel")));
                // The grid gets the merchant name from the merchant number; 100001 gives 测试商户 as
                // row 1.
                Assert.Equal(new[] { "1 POS1 微信 测试商户" }, Rows(window));
                // With row 0 current, the next save changes that row: 100003 swaps the name, and
                // RowNo stays 1.
                grid.CurrentCell = grid.Rows[0].Cells[0];
                window.Get<TextBox>("mchNoBox").Text = "100003";
                window.Click("SavePayChannel");
                Assert.Equal(new[] { "1 POS1 微信 演示商户" }, Rows(window));
                // After addPayInfo, the next save appends a row numbered 2 instead of changing row
                // 1.
                window.Get<ToolStripMenuItem>("addPayInfo").PerformClick();
                Choose(window, "POS2", "支付宝", "100001");
                window.Click("SavePayChannel");
                Assert.Equal(new[] { "1 POS1 微信 演示商户", "2 POS2 支付宝 测试商户" }, Rows(window));
                grid.CurrentCell = grid.Rows[1].Cells[0];
                window.Get<ToolStripMenuItem>("DeletePayInfo").PerformClick();
                Assert.Equal(new[] { "1 POS1 微信 演示商户" }, Rows(window));
            }
        }

        [Fact]
        public void UnknownAndUnnamedMerchantsAreNotSaved()
        {
            using (var window = new Window())
            {
                // 999999 matches no merchant, and the message names the number.
                Choose(window, "POS1", "微信", "999999");
                Assert.Equal("商户号999999不存在", window.Answer(() => window.Click("SavePayChannel")));
                // 100002 exists but has an empty name; neither save adds a row.
                window.Get<TextBox>("mchNoBox").Text = "100002";
                Assert.Equal("商户名称不能为空", window.Answer(() => window.Click("SavePayChannel")));
                Assert.Empty(Rows(window));
            }
        }

        [Fact]
        public void DoubleClickOpensTheChannelsSettings()
        {
            using (var window = new Window())
            {
                Assert.Equal("未配置的支付通道", window.Answer(() => window.Raise("label8", "DoubleClick")));
                // The merchant number is left empty, yet the message still lists 100001, so the
                // settings shown come from the chosen channel.
                Choose(window, "POS1", "微信", "");
                Assert.Contains("100001 测试商户", window.Answer(() => window.Raise("label8", "DoubleClick")));
            }
        }

        [Fact]
        public void TestPanelPaysRefundsQueriesAndCloses()
        {
            using (var window = new Window())
            {
                Choose(window, "POS1", "微信", "100001");
                // The payment is 10; the refund of 4 finds it by merchant order number, and the
                // two queries use the official and upper trade numbers. The state then reads
                // REFUND, and close gives CLOSED.
                JObject paid = Test(window, "付款", "付款码", "134567890123456789", "10");
                Assert.Equal("SUCCESS", (string)paid["trade_state"]);
                JObject refunded = Test(window, "退款", "商户单据号", (string)paid["merchant_order_no"], "4");
                Assert.Equal("4", (string)refunded["refund_amount"]);
                Assert.Equal("REFUND", (string)Test(window, "查询付款", "官方单据号", (string)paid["official_trade_no"], "")["trade_state"]);
                Assert.Equal("4", (string)Test(window, "查询退款", "三方单据号", (string)paid["upper_trade_no"], "")["refund_amount"]);
                Assert.Equal("CLOSED", (string)Test(window, "关闭交易", "商户单据号", (string)paid["merchant_order_no"], "")["trade_state"]);
            }
        }

        /// <summary>
        /// Runs one test of the test panel and gives the result it shows.
        /// </summary>
        private static JObject Test(Window window, string testType, string codeType, string code, string amount)
        {
            window.Get<ComboBox>("TestType").SelectedItem = testType;
            window.Get<ComboBox>("authcodeType").SelectedItem = codeType;
            window.Get<TextBox>("auth_code").Text = code;
            window.Get<TextBox>("PayAmount").Text = amount;
            // The message box text is parsed as JSON, and success must be true.
            JObject result = JObject.Parse(window.Answer(() => window.Click("TestPay")));
            Assert.True((bool)result["success"]);
            return result;
        }
    }
}
