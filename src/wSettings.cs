/*
 * Settings dialog that edits three groups of configuration and runs test calls against a payment
 * channel. Load copies the values from Configure into the boxes, and the database and service
 * Save/Enable buttons write them back through Configure.Save. Channel entries are read from and
 * written to ChannelSettings, and after each add or delete RefreshPayChannel rebuilds the grid
 * from there. Selecting a grid row copies its fields into the editor boxes, with the hidden RowID
 * carrying the row number into AddPayChannel. Channel and service choices come from the keys of
 * Global.ChannelList and Global.ServicesList.
 */
namespace RENVILIN.Service.ZenleRio
{
    using RENVILIN.Data;
    using RENVILIN.Data.Source;
    using RENVILIN.Data.Settings;
    using RENVILIN.Data.Settings.PayConfig;
    using IKsPayBasic;
    using Newtonsoft.Json;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Data;

    public class wSettings : Form
    {
        #region param
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private ContextMenuStrip mchInfoViewMenu;
        private ToolStripMenuItem addPayInfo;
        private ToolStripMenuItem DeletePayInfo;
        private GroupBox groupBox4;
        private ComboBox TestType;
        private TextBox PayAmount;
        private Label label2;
        private TextBox auth_code;
        private Label label9;
        private Label label1;
        private Button TestPay;
        private Button Enable;
        private Button Disable;
        private GroupBox groupBox2;
        private Label label5;
        private Label label10;
        private ComboBox PaySoft;
        private Label label6;
        private TextBox Port;
        private TextBox ServiceIp;
        private GroupBox groupBox3;
        private Label label11;
        private Label label14;
        private Label label12;
        private ComboBox databaseList;
        private Label label13;
        private Button SaveDataBase;
        private TextBox pass_word;
        private TextBox account;
        private TextBox databaseIp;
        private GroupBox SetMerchant;
        private GroupBox groupBox1;
        private ComboBox PayChannelComBox;
        private ComboBox authChannelComBox;
        private Button SavePayChannel;
        private TextBox remoteIpBox ;
        private Label label7;
        private Label label8;
        private TextBox mchNoBox ;
        private Label label4;
        private DataGridView mchInfoView;
        private Label label3;
        private ComboBox authcodeType;
        private Label label15;
        private DataGridViewTextBoxColumn RowNo;
        private DataGridViewTextBoxColumn Model;
        private DataGridViewTextBoxColumn remoteIp;
        private DataGridViewTextBoxColumn authChannel;
        private DataGridViewTextBoxColumn payChannel;
        private DataGridViewTextBoxColumn mchNo;
        private DataGridViewTextBoxColumn mch_name;
        private DataGridViewTextBoxColumn account_name;
        private DataGridViewTextBoxColumn account_no;
        private DataGridViewTextBoxColumn service_charge;
        /// <summary>
        /// Hidden box holding the grid row number of the entry being edited. Empty means no row is
        /// bound, and SavePayChannel then sends -1.
        /// </summary>
        private TextBox RowID;
        #endregion

        public wSettings()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Writes the four connection fields into Configure and persists them with one Save call.
        /// The database name is whatever text databaseList shows.
        /// </summary>
        private void SaveDataBase_Click(object sender, EventArgs e)
        {
            Configure.databaseServerIp = this.databaseIp.Text;
            Configure.databasePassword = this.pass_word.Text;
            Configure.databaseUser = this.account.Text;
            Configure.databaseName = this.databaseList.Text;
            Configure.Save();
            MessageBox.Show("保存成功");
        }

        /// <summary>
        /// databaseList gets just the saved name here; the full list is fetched from the server
        /// only when the drop-down opens. authChannelComBox is filled but nothing is selected, so
        /// PayChannelComBox stays empty until an auth type is picked.
        /// </summary>
        private void wSettings_Load(object sender, EventArgs e)
        {
            this.databaseIp.Text = Configure.databaseServerIp;
            this.account.Text = Configure.databaseUser;
            this.pass_word.Text = Configure.databasePassword;
            if (!string.IsNullOrEmpty(Configure.databaseName))
            {
                this.databaseList.Items.Add(Configure.databaseName);
                this.databaseList.SelectedIndex = 0;
            }
            this.ServiceIp.Text = Configure.ServerIp;
            this.Port.Text = Configure.Port;
            if (!string.IsNullOrEmpty(Configure.soft_ware))
            {
                this.PaySoft.Items.Add(Configure.soft_ware);
            }
            // Set after the item is added, because PaySoft is a DropDownList and can only show
            // text that matches an item.
            this.PaySoft.Text = Configure.soft_ware;
            foreach (string Channel in IKsPayBasic.auth_channel.ToList())
            {
                this.authChannelComBox.Items.Add(Channel);
            }
            this.RefreshPayChannel();
        }
        /// <summary>
        /// Values are added by position, so their order must match the column order set in
        /// InitializeComponent: the literal goes into Model, TerminalID into remoteIp, AuthCode
        /// into authChannel, and wxRate into service_charge.
        /// </summary>
        private void RefreshPayChannel()
        {
            this.mchInfoView.Rows.Clear();
            foreach (IKsPayBasic.PayChannelInfo Row in ChannelSettings.GetChannelConfig())
            {
                this.mchInfoView.Rows.Add(Row.RowNo.ToString(),"终端ID", Row.TerminalID,Row.AuthCode,Row.channel_name, Row.mch_no, Row.mch_name,Row.accoutn_name,Row.account_no,Row.wxRate);
            }
        }

        private void SavePayChannel_Click(object sender, EventArgs e)
        {
            // The channel is found by the text in PayChannelComBox, so a pay channel must be
            // chosen before saving.
            IKsPayChannel PayChannel = Global.ChannelList[PayChannelComBox.Text];
            IKsPayBasic.MerchantBasicData mchInfo;
            try
            {
                // The merchant is checked with the channel before anything is stored. If the query
                // throws, its message is shown and nothing is saved.
                mchInfo = PayChannel.QueryMerchant(this.mchNoBox.Text);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                return ;
            }
            if(string.IsNullOrEmpty(mchInfo.merchant_name ))
            {
                MessageBox.Show("商户名称不能为空");
                return;
            }
            PayChannelInfo channelInfo = new PayChannelInfo();
            channelInfo.mch_no = this.mchNoBox.Text;
            channelInfo.accoutn_name = mchInfo.bank_account_name;
            channelInfo.bank_name = mchInfo.bank_open_account;
            channelInfo.TerminalID = this.remoteIpBox.Text;
            channelInfo.aliRate = CommonHandler.GetString(mchInfo.ali_rate);
            channelInfo.wxRate = CommonHandler.GetString(mchInfo.wx_rate );
            channelInfo.account_no = mchInfo.bank_account_no;
            channelInfo.AuthCode = this.authChannelComBox.Text  ;
            channelInfo.mch_name = mchInfo.merchant_name;
            // An empty RowID, as after addPayInfo, gives -1. Otherwise it is the row number copied
            // from the selected grid row.
            channelInfo.RowNo = string.IsNullOrEmpty(this.RowID.Text) ? -1 : Convert.ToInt32(this.RowID.Text);
            channelInfo.channel_name = this.PayChannelComBox.Text;
            ChannelSettings.AddPayChannel(channelInfo);
            RefreshPayChannel();
        }



        /// <summary>
        /// Rebuilds the pay-channel list with just the channels whose ApplyAuthChannel accepts the
        /// chosen auth type. Clearing the items also drops the previous pay-channel selection.
        /// </summary>
        private void authChannelComBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.PayChannelComBox.Items.Clear();
            foreach (var channel in Global.ChannelList)
            {
                if (channel.Value.ApplyAuthChannel(this.authChannelComBox.Text))
                {
                    this.PayChannelComBox.Items.Add(channel.Key);
                }
            }
        }

        private void databaseList_DropDown(object sender, EventArgs e)
        {
            // Items.Clear below drops the current selection, so the chosen name is kept here and
            // restored by text at the end. A name missing from the new list cannot be restored in
            // a DropDownList.
            string choice = this.databaseList.Text;
            // Connects to the master catalog using whatever is currently typed, not the saved
            // values. A null source means the connection failed, and the list is left unchanged.
            using (MSsqlSource source = Global.Connect(this.databaseIp.Text, this.account.Text, this.pass_word.Text, "master"))
            {
                if (source == null)
                {
                    MessageBox.Show("无法链接到数据库");
                }
                else
                {
                    // Lists every database except the four system ones.
                    source.CommandText = "select name from sysdatabases where name not in ('master', 'tempdb', 'model', 'msdb')";
                    this.databaseList.Items.Clear();
                    using (var reader = source.ExecuteReader(false))
                    {
                        while (reader.Read())
                        {
                            this.databaseList.Items.Add(reader.GetReaderString(0) ?? "");
                        }
                    }
                    
                    this.databaseList.Text = choice;
                }
            }
        }

        /// <summary>
        /// The service is looked up before Configure is changed. The server address, port and
        /// software name are persisted, then the service's Apply is called.
        /// </summary>
        private void Enable_Click(object sender, EventArgs e)
        {
            IPayService service = Global.ServicesList[this.PaySoft.Text];
            Configure.soft_ware = this.PaySoft.Text;
            Configure.ServerIp = this.ServiceIp.Text;
            Configure.Port = this.Port.Text ;
            Configure.Save();
            service.Apply();
        }

        /// <summary>
        /// Only calls Revoke on the selected service and reports the result; Configure is not
        /// touched.
        /// </summary>
        private void Disable_Click(object sender, EventArgs e)
        {
            if (Global.ServicesList[this.PaySoft.Text].Revoke())
            {
                MessageBox.Show("禁用支付成功");
            }
            else
            {
                MessageBox.Show("禁用支付失败");
            }
        }

        /// <summary>
        /// Cells are read by column Name, so renaming a column in InitializeComponent breaks this.
        /// authChannel is set before payChannel because setting it fires
        /// authChannelComBox_SelectedIndexChanged, which refills PayChannelComBox; the pay channel
        /// can then be selected from the new items.
        /// </summary>
        private void mchInfoView_SelectionChanged(object sender, EventArgs e)
        {
            if (this.mchInfoView.CurrentRow == null)
            {
                return;
            }
            this.remoteIpBox.Text = CommonHandler.GetString(this.mchInfoView.CurrentRow.Cells["remoteIp"].FormattedValue);
            this.RowID.Text = CommonHandler.GetString(this.mchInfoView.CurrentRow.Cells["RowNo"].FormattedValue);
            this.authChannelComBox.Text = CommonHandler.GetString(this.mchInfoView.CurrentRow.Cells["authChannel"].FormattedValue);
            this.PayChannelComBox.Text = CommonHandler.GetString(this.mchInfoView.CurrentRow.Cells["payChannel"].FormattedValue);
            this.mchNoBox.Text  = CommonHandler.GetString(this.mchInfoView.CurrentRow.Cells["mchNo"].FormattedValue);
            // Terminal and auth type are the key that DeletePayInfo uses, so they are locked for
            // an existing row until addPayInfo unlocks them.
            this.remoteIpBox.Enabled = false;
            this.authChannelComBox.Enabled = false;
        }

        private void TestType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Indexes follow TestType's items: 0 付款, 1 退款, 2 to 4 the queries and close. Only a
            // payment takes an auth code, so "付款码" is offered only for index 0. Indexes 2 to 4
            // need no amount. authcodeType shares this handler; its own changes leave the list as it
            // is.
            if (sender == authcodeType) return;
            switch(TestType.SelectedIndex )
            {
                case 0:
                    this.PayAmount.Enabled = true;
                    // label1 tells the user whether auth_code holds a payment code or a document
                    // number.
                    label1.Text = "授权码";
                    // For a payment the code type is fixed to 付款码 so that TestPay_Click reads
                    // auth_code as an auth code.
                    authcodeType.Enabled = false;
                    authcodeType.Items.Add("付款码");
                    authcodeType.Text = "付款码";
                    break;
                case 1:
                    authcodeType.Items.Remove("付款码");
                    authcodeType.Enabled = true;
                    this.PayAmount.Enabled = true;
                    label1.Text = "单据号";
                    break;
                case 2:
                case 3:
                case 4:
                    authcodeType.Items.Remove("付款码");
                    authcodeType.Enabled = true;
                    this.PayAmount.Enabled = false;
                    label1.Text = "单据号";
                    break;
            }
        }

        /// <summary>
        /// The first switch puts the auth_code text into just one of four identifiers, chosen by
        /// authcodeType; the others stay null. The second switch picks the call from TestType's
        /// text. If nothing matches, an empty string is shown.
        /// </summary>
        private void TestPay_Click(object sender, EventArgs e)
        {
            IKsPayChannel PayChannel = Global.ChannelList[PayChannelComBox.Text];
            string merchant_order_no = null;
            string upper_trade_no = null;
            string official_trade_no = null;
            string auth_code1 = null;
            string refund_order_no = null;
            switch (this.authcodeType .Text )
            {
                case "付款码":
                    auth_code1 = this.auth_code.Text;
                    break;
                case "商户单据号":
                    merchant_order_no = this.auth_code.Text;
                    break;
                case "三方单据号":
                    upper_trade_no = this.auth_code.Text;
                    break;
                case "官方单据号":
                    official_trade_no = this.auth_code.Text;
                    break;
            }
            String testResult = "";
            switch (this.TestType.Text)
            {
                case "付款":
                    // A payment always gets a fresh 32-hex-digit order number ("N" format, no
                    // hyphens), replacing any typed merchant number.
                    merchant_order_no = Guid.NewGuid().ToString("N");
                    var CreatePayResult = PayChannel.submit(this.mchNoBox.Text, auth_code1, merchant_order_no, PayAmount.Text,"127.0.0.1", "01", "测试店铺",null);
                    // Null properties are left out of the JSON shown to the user.
                    testResult = Newtonsoft.Json.JsonConvert.SerializeObject(CreatePayResult, new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
                    break;
                case "退款":
                    refund_order_no = Guid.NewGuid().ToString("N");
                    // A fresh refund number is created for each test. PayAmount is passed in both
                    // amount positions.
                    var RefundResult = PayChannel.refund(this.mchNoBox.Text, refund_order_no, merchant_order_no, official_trade_no, upper_trade_no, this.PayAmount.Text, this.PayAmount.Text);
                    testResult = CommonHandler.JsonSerializeObject(RefundResult);
                    break;
                case "查询付款":
                    var queryResult = PayChannel.query(this.mchNoBox.Text, merchant_order_no, official_trade_no, upper_trade_no);
                    testResult = CommonHandler.JsonSerializeObject(queryResult);
                    break;
                case "查询退款":
                    // A refund is looked up by its merchant refund number, typed as 商户单据号.
                    var queryRefundResult = PayChannel.queryRefund(this.mchNoBox.Text, merchant_order_no, upper_trade_no);
                    testResult = CommonHandler.JsonSerializeObject(queryRefundResult);
                    break;
                case "关闭交易":
                    var closeResult = PayChannel.close(this.mchNoBox.Text, merchant_order_no, official_trade_no, upper_trade_no);
                    testResult = CommonHandler.JsonSerializeObject(closeResult);
                    break;
            }
            MessageBox.Show(testResult, Application.CompanyName);
        }

        /// <summary>
        /// Rebuilt on every drop-down so that services added to Global.ServicesList after load
        /// appear.
        /// </summary>
        private void PaySoft_DropDown(object sender, EventArgs e)
        {
            this.PaySoft.Items.Clear();
            foreach (var service in Global.ServicesList)
            {
                this.PaySoft.Items.Add(service.Key);
            }
        }

        /// <summary>
        /// Clears the terminal and row number so the next save sends RowNo -1, and unlocks the key
        /// fields. The merchant number and channels keep their current values.
        /// </summary>
        private void addPayInfo_Click(object sender, EventArgs e)
        {
            this.remoteIpBox.Text = string.Empty ;
            this.RowID.Text = string.Empty;
            this.remoteIpBox.Enabled = true;
            this.authChannelComBox.Enabled = true;
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is deleted. The entry is identified by the
        /// literal mode plus the row's terminal and auth type. RowID is cleared so a later save is
        /// not bound to the deleted row.
        /// </summary>
        private void DeletePayInfo_Click(object sender, EventArgs e)
        {
            if(this.mchInfoView.SelectedRows.Count <= 0)
            {
                return;
            }
            this.RowID.Text = String.Empty;
            foreach (DataGridViewRow dr in this.mchInfoView.SelectedRows)
            {
                string authChannel = dr.Cells["authChannel"].EditedFormattedValue.ToString();
                string remoteip = dr.Cells["remoteIp"].EditedFormattedValue.ToString();
                ChannelSettings.DeletePayChannel("机器ID", remoteip, authChannel);
            }
            RefreshPayChannel();
        }

        /// <summary>
        /// Double-clicking the 付款通道 label opens the chosen channel's own settings through its
        /// wSettings method, after checking that the channel is configured.
        /// </summary>
        private void label8_DoubleClick(object sender, EventArgs e)
        {
            if (!Global.ChannelList.ContainsKey(this.PayChannelComBox.Text))
            {
                MessageBox.Show("未配置的支付通道");
                return;
            }
            Global.ChannelList[this.PayChannelComBox.Text].wSettings();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the context menu and is disposed only on the managed path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires every event handler and sets the grid column Names that
        /// RefreshPayChannel, mchInfoView_SelectionChanged and DeletePayInfo_Click depend on.
        /// authcodeType and TestType share the same SelectedIndexChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(wSettings));
            this.mchInfoViewMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addPayInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.DeletePayInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.authcodeType = new System.Windows.Forms.ComboBox();
            this.TestType = new System.Windows.Forms.ComboBox();
            this.PayAmount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.auth_code = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.TestPay = new System.Windows.Forms.Button();
            this.Enable = new System.Windows.Forms.Button();
            this.Disable = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.PaySoft = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.Port = new System.Windows.Forms.TextBox();
            this.ServiceIp = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.databaseList = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.SaveDataBase = new System.Windows.Forms.Button();
            this.pass_word = new System.Windows.Forms.TextBox();
            this.account = new System.Windows.Forms.TextBox();
            this.databaseIp = new System.Windows.Forms.TextBox();
            this.SetMerchant = new System.Windows.Forms.GroupBox();
            this.RowID = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.PayChannelComBox = new System.Windows.Forms.ComboBox();
            this.authChannelComBox = new System.Windows.Forms.ComboBox();
            this.SavePayChannel = new System.Windows.Forms.Button();
            this.remoteIpBox = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.mchNoBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.mchInfoView = new System.Windows.Forms.DataGridView();
            this.RowNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Model = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.remoteIp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.authChannel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payChannel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mchNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mch_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.account_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.account_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.service_charge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mchInfoViewMenu.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SetMerchant.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mchInfoView)).BeginInit();
            this.SuspendLayout();
            // 
            // mchInfoViewMenu
            // 
            this.mchInfoViewMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.addPayInfo,
            this.DeletePayInfo});
            this.mchInfoViewMenu.Name = "mchInfoViewMenu";
            this.mchInfoViewMenu.Size = new System.Drawing.Size(101, 48);
            // 
            // addPayInfo
            // 
            this.addPayInfo.Name = "addPayInfo";
            this.addPayInfo.Size = new System.Drawing.Size(100, 22);
            this.addPayInfo.Text = "增加";
            this.addPayInfo.Click += new System.EventHandler(this.addPayInfo_Click);
            // 
            // DeletePayInfo
            // 
            this.DeletePayInfo.Name = "DeletePayInfo";
            this.DeletePayInfo.Size = new System.Drawing.Size(100, 22);
            this.DeletePayInfo.Text = "删除";
            this.DeletePayInfo.Click += new System.EventHandler(this.DeletePayInfo_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.authcodeType);
            this.groupBox4.Controls.Add(this.TestType);
            this.groupBox4.Controls.Add(this.PayAmount);
            this.groupBox4.Controls.Add(this.label2);
            this.groupBox4.Controls.Add(this.auth_code);
            this.groupBox4.Controls.Add(this.label9);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.label1);
            this.groupBox4.Controls.Add(this.TestPay);
            this.groupBox4.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.groupBox4.Location = new System.Drawing.Point(5, 308);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(758, 58);
            this.groupBox4.TabIndex = 19;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "支付测试";
            // 
            // authcodeType
            // 
            this.authcodeType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.authcodeType.FormattingEnabled = true;
            this.authcodeType.Items.AddRange(new object[] {
            "商户单据号",
            "官方单据号",
            "三方单据号"});
            this.authcodeType.Location = new System.Drawing.Point(223, 24);
            this.authcodeType.Name = "authcodeType";
            this.authcodeType.Size = new System.Drawing.Size(81, 25);
            this.authcodeType.TabIndex = 3;
            this.authcodeType.SelectedIndexChanged += new System.EventHandler(this.TestType_SelectedIndexChanged);
            // 
            // TestType
            // 
            this.TestType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TestType.FormattingEnabled = true;
            this.TestType.Items.AddRange(new object[] {
            "付款",
            "退款",
            "查询付款",
            "查询退款",
            "关闭交易"});
            this.TestType.Location = new System.Drawing.Point(58, 25);
            this.TestType.Name = "TestType";
            this.TestType.Size = new System.Drawing.Size(102, 25);
            this.TestType.TabIndex = 3;
            this.TestType.SelectedIndexChanged += new System.EventHandler(this.TestType_SelectedIndexChanged);
            // 
            // PayAmount
            // 
            this.PayAmount.Location = new System.Drawing.Point(576, 24);
            this.PayAmount.Name = "PayAmount";
            this.PayAmount.Size = new System.Drawing.Size(88, 23);
            this.PayAmount.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(538, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "金额";
            // 
            // auth_code
            // 
            this.auth_code.Location = new System.Drawing.Point(381, 24);
            this.auth_code.Name = "auth_code";
            this.auth_code.Size = new System.Drawing.Size(154, 23);
            this.auth_code.TabIndex = 2;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(17, 28);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 17);
            this.label9.TabIndex = 1;
            this.label9.Text = "方式";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(172, 28);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(44, 17);
            this.label15.TabIndex = 1;
            this.label15.Text = "码类型";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(331, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 17);
            this.label1.TabIndex = 1;
            this.label1.Text = "授权码";
            // 
            // TestPay
            // 
            this.TestPay.Location = new System.Drawing.Point(681, 14);
            this.TestPay.Name = "TestPay";
            this.TestPay.Size = new System.Drawing.Size(58, 38);
            this.TestPay.TabIndex = 0;
            this.TestPay.Text = "测试";
            this.TestPay.UseVisualStyleBackColor = true;
            this.TestPay.Click += new System.EventHandler(this.TestPay_Click);
            // 
            // Enable
            // 
            this.Enable.Location = new System.Drawing.Point(686, 24);
            this.Enable.Margin = new System.Windows.Forms.Padding(2);
            this.Enable.Name = "Enable";
            this.Enable.Size = new System.Drawing.Size(72, 39);
            this.Enable.TabIndex = 0;
            this.Enable.Text = "启用";
            this.Enable.UseVisualStyleBackColor = true;
            this.Enable.Click += new System.EventHandler(this.Enable_Click);
            // 
            // Disable
            // 
            this.Disable.Location = new System.Drawing.Point(606, 24);
            this.Disable.Margin = new System.Windows.Forms.Padding(2);
            this.Disable.Name = "Disable";
            this.Disable.Size = new System.Drawing.Size(72, 39);
            this.Disable.TabIndex = 1;
            this.Disable.Text = "禁用";
            this.Disable.UseVisualStyleBackColor = true;
            this.Disable.Click += new System.EventHandler(this.Disable_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.PaySoft);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.Enable);
            this.groupBox2.Controls.Add(this.Disable);
            this.groupBox2.Controls.Add(this.Port);
            this.groupBox2.Controls.Add(this.ServiceIp);
            this.groupBox2.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.groupBox2.Location = new System.Drawing.Point(4, 83);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(769, 71);
            this.groupBox2.TabIndex = 16;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "第二步：支付服务器设置";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(375, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 17);
            this.label5.TabIndex = 5;
            this.label5.Text = "支付软件";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(250, 38);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(44, 17);
            this.label10.TabIndex = 5;
            this.label10.Text = "端口号";
            // 
            // PaySoft
            // 
            this.PaySoft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PaySoft.FormattingEnabled = true;
            this.PaySoft.Location = new System.Drawing.Point(436, 33);
            this.PaySoft.Name = "PaySoft";
            this.PaySoft.Size = new System.Drawing.Size(162, 25);
            this.PaySoft.TabIndex = 6;
            this.PaySoft.DropDown += new System.EventHandler(this.PaySoft_DropDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 38);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 17);
            this.label6.TabIndex = 5;
            this.label6.Text = "服务器IP";
            // 
            // Port
            // 
            this.Port.Location = new System.Drawing.Point(300, 35);
            this.Port.Name = "Port";
            this.Port.Size = new System.Drawing.Size(69, 23);
            this.Port.TabIndex = 2;
            // 
            // ServiceIp
            // 
            this.ServiceIp.Location = new System.Drawing.Point(77, 35);
            this.ServiceIp.Name = "ServiceIp";
            this.ServiceIp.Size = new System.Drawing.Size(170, 23);
            this.ServiceIp.TabIndex = 2;
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.databaseList);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.SaveDataBase);
            this.groupBox3.Controls.Add(this.pass_word);
            this.groupBox3.Controls.Add(this.account);
            this.groupBox3.Controls.Add(this.databaseIp);
            this.groupBox3.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.groupBox3.Location = new System.Drawing.Point(4, 9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(769, 71);
            this.groupBox3.TabIndex = 17;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "第一步：数据服务器设置";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(530, 38);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(44, 17);
            this.label11.TabIndex = 5;
            this.label11.Text = "数据库";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(379, 38);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(32, 17);
            this.label14.TabIndex = 5;
            this.label14.Text = "密码";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(250, 38);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(32, 17);
            this.label12.TabIndex = 5;
            this.label12.Text = "账号";
            // 
            // databaseList
            // 
            this.databaseList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.databaseList.FormattingEnabled = true;
            this.databaseList.Location = new System.Drawing.Point(580, 33);
            this.databaseList.Name = "databaseList";
            this.databaseList.Size = new System.Drawing.Size(99, 25);
            this.databaseList.TabIndex = 6;
            this.databaseList.DropDown += new System.EventHandler(this.databaseList_DropDown);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(16, 38);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(55, 17);
            this.label13.TabIndex = 5;
            this.label13.Text = "服务器IP";
            // 
            // SaveDataBase
            // 
            this.SaveDataBase.Location = new System.Drawing.Point(688, 27);
            this.SaveDataBase.Margin = new System.Windows.Forms.Padding(2);
            this.SaveDataBase.Name = "SaveDataBase";
            this.SaveDataBase.Size = new System.Drawing.Size(72, 39);
            this.SaveDataBase.TabIndex = 0;
            this.SaveDataBase.Text = "保存";
            this.SaveDataBase.UseVisualStyleBackColor = true;
            this.SaveDataBase.Click += new System.EventHandler(this.SaveDataBase_Click);
            // 
            // pass_word
            // 
            this.pass_word.Location = new System.Drawing.Point(417, 35);
            this.pass_word.Name = "pass_word";
            this.pass_word.Size = new System.Drawing.Size(95, 23);
            this.pass_word.TabIndex = 2;
            // 
            // account
            // 
            this.account.Location = new System.Drawing.Point(288, 35);
            this.account.Name = "account";
            this.account.Size = new System.Drawing.Size(69, 23);
            this.account.TabIndex = 2;
            // 
            // databaseIp
            // 
            this.databaseIp.Location = new System.Drawing.Point(77, 35);
            this.databaseIp.Name = "databaseIp";
            this.databaseIp.Size = new System.Drawing.Size(170, 23);
            this.databaseIp.TabIndex = 2;
            // 
            // SetMerchant
            // 
            this.SetMerchant.BackColor = System.Drawing.Color.Transparent;
            this.SetMerchant.Controls.Add(this.RowID);
            this.SetMerchant.Controls.Add(this.groupBox1);
            this.SetMerchant.Controls.Add(this.groupBox4);
            this.SetMerchant.Controls.Add(this.mchInfoView);
            this.SetMerchant.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.SetMerchant.Location = new System.Drawing.Point(4, 160);
            this.SetMerchant.Name = "SetMerchant";
            this.SetMerchant.Size = new System.Drawing.Size(769, 372);
            this.SetMerchant.TabIndex = 18;
            this.SetMerchant.TabStop = false;
            this.SetMerchant.Text = "第三步：商户信息";
            // 
            // RowID
            // 
            this.RowID.Location = new System.Drawing.Point(507, 183);
            this.RowID.Name = "RowID";
            this.RowID.Size = new System.Drawing.Size(89, 23);
            this.RowID.TabIndex = 3;
            this.RowID.Visible = false;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.PayChannelComBox);
            this.groupBox1.Controls.Add(this.authChannelComBox);
            this.groupBox1.Controls.Add(this.SavePayChannel);
            this.groupBox1.Controls.Add(this.remoteIpBox);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.mchNoBox);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(6, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(757, 64);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // PayChannelComBox
            // 
            this.PayChannelComBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PayChannelComBox.FormattingEnabled = true;
            this.PayChannelComBox.Location = new System.Drawing.Point(397, 23);
            this.PayChannelComBox.Name = "PayChannelComBox";
            this.PayChannelComBox.Size = new System.Drawing.Size(95, 25);
            this.PayChannelComBox.TabIndex = 2;
            // 
            // authChannelComBox
            // 
            this.authChannelComBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.authChannelComBox.FormattingEnabled = true;
            this.authChannelComBox.Location = new System.Drawing.Point(247, 23);
            this.authChannelComBox.Name = "authChannelComBox";
            this.authChannelComBox.Size = new System.Drawing.Size(82, 25);
            this.authChannelComBox.TabIndex = 2;
            this.authChannelComBox.SelectedIndexChanged += new System.EventHandler(this.authChannelComBox_SelectedIndexChanged);
            // 
            // SavePayChannel
            // 
            this.SavePayChannel.Location = new System.Drawing.Point(680, 15);
            this.SavePayChannel.Margin = new System.Windows.Forms.Padding(2);
            this.SavePayChannel.Name = "SavePayChannel";
            this.SavePayChannel.Size = new System.Drawing.Size(74, 39);
            this.SavePayChannel.TabIndex = 0;
            this.SavePayChannel.Text = "保存";
            this.SavePayChannel.UseVisualStyleBackColor = true;
            this.SavePayChannel.Click += new System.EventHandler(this.SavePayChannel_Click);
            // 
            // remoteIpBox
            // 
            this.remoteIpBox.Location = new System.Drawing.Point(57, 24);
            this.remoteIpBox.Name = "remoteIpBox";
            this.remoteIpBox.Size = new System.Drawing.Size(105, 23);
            this.remoteIpBox.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(498, 28);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 17);
            this.label7.TabIndex = 0;
            this.label7.Text = "商户号";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(335, 28);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 17);
            this.label8.TabIndex = 0;
            this.label8.Text = "付款通道";
            this.label8.DoubleClick += new System.EventHandler(this.label8_DoubleClick);
            // 
            // mchNoBox
            // 
            this.mchNoBox.Location = new System.Drawing.Point(548, 24);
            this.mchNoBox.Name = "mchNoBox";
            this.mchNoBox.Size = new System.Drawing.Size(125, 23);
            this.mchNoBox.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(45, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "终端ID";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(175, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 17);
            this.label4.TabIndex = 0;
            this.label4.Text = "付款码类型";
            // 
            // mchInfoView
            // 
            this.mchInfoView.AllowUserToAddRows = false;
            this.mchInfoView.AllowUserToDeleteRows = false;
            this.mchInfoView.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Khaki;
            this.mchInfoView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.mchInfoView.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.MenuHighlight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 9F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.mchInfoView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.mchInfoView.ColumnHeadersHeight = 35;
            this.mchInfoView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.mchInfoView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RowNo,
            this.Model,
            this.remoteIp,
            this.authChannel,
            this.payChannel,
            this.mchNo,
            this.mch_name,
            this.account_name,
            this.account_no,
            this.service_charge});
            this.mchInfoView.ContextMenuStrip = this.mchInfoViewMenu;
            this.mchInfoView.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.mchInfoView.Location = new System.Drawing.Point(6, 81);
            this.mchInfoView.MultiSelect = false;
            this.mchInfoView.Name = "mchInfoView";
            this.mchInfoView.ReadOnly = true;
            this.mchInfoView.RowHeadersVisible = false;
            this.mchInfoView.RowTemplate.Height = 23;
            this.mchInfoView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mchInfoView.Size = new System.Drawing.Size(755, 222);
            this.mchInfoView.TabIndex = 0;
            this.mchInfoView.SelectionChanged += new System.EventHandler(this.mchInfoView_SelectionChanged);
            // 
            // RowNo
            // 
            this.RowNo.Frozen = true;
            this.RowNo.HeaderText = "行号";
            this.RowNo.Name = "RowNo";
            this.RowNo.ReadOnly = true;
            this.RowNo.Width = 50;
            // 
            // Model
            // 
            this.Model.Frozen = true;
            this.Model.HeaderText = "模式";
            this.Model.Name = "Model";
            this.Model.ReadOnly = true;
            this.Model.Width = 60;
            // 
            // remoteIp
            // 
            this.remoteIp.HeaderText = "终端IP";
            this.remoteIp.Name = "remoteIp";
            this.remoteIp.ReadOnly = true;
            this.remoteIp.Width = 120;
            // 
            // authChannel
            // 
            this.authChannel.HeaderText = "授权码";
            this.authChannel.Name = "authChannel";
            this.authChannel.ReadOnly = true;
            this.authChannel.Width = 70;
            // 
            // payChannel
            // 
            this.payChannel.HeaderText = "付款通道";
            this.payChannel.Name = "payChannel";
            this.payChannel.ReadOnly = true;
            this.payChannel.Width = 70;
            // 
            // mchNo
            // 
            this.mchNo.HeaderText = "商户号";
            this.mchNo.Name = "mchNo";
            this.mchNo.ReadOnly = true;
            this.mchNo.Width = 120;
            // 
            // mch_name
            // 
            this.mch_name.HeaderText = "商户名称";
            this.mch_name.Name = "mch_name";
            this.mch_name.ReadOnly = true;
            this.mch_name.Width = 120;
            // 
            // account_name
            // 
            this.account_name.HeaderText = "账户名";
            this.account_name.Name = "account_name";
            this.account_name.ReadOnly = true;
            this.account_name.Width = 90;
            // 
            // account_no
            // 
            this.account_no.HeaderText = "账号";
            this.account_no.Name = "account_no";
            this.account_no.ReadOnly = true;
            this.account_no.Width = 150;
            // 
            // service_charge
            // 
            this.service_charge.HeaderText = "手续费";
            this.service_charge.Name = "service_charge";
            this.service_charge.ReadOnly = true;
            this.service_charge.Width = 50;
            // 
            // wSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(776, 535);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.SetMerchant);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "wSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "云帆支付客户端";
            this.Load += new System.EventHandler(this.wSettings_Load);
            this.mchInfoViewMenu.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.SetMerchant.ResumeLayout(false);
            this.SetMerchant.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mchInfoView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
