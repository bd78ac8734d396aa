namespace RENVILIN.Service.ZenleRio.Tests
{
    using RENVILIN.Data.Settings;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using System.Windows.Forms;
    using Xunit;

    public class DatabaseListTests
    {
        /// <summary>
        /// The SQL Server stand-in, started once on a free port with two user databases.
        /// </summary>
        private static readonly int Port = StartServer();

        public DatabaseListTests()
        {
            Window.Clean();
        }

        private static int StartServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            new Thread(() => Stubs.SqlServer.Program.Main(new[] { port.ToString(), "sa", "secret", "shop", "hr" })) { IsBackground = true }.Start();
            while (true)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    return port;
                }
                catch (SocketException)
                {
                    Thread.Sleep(50);
                }
            }
        }

        private static Window Open(string password)
        {
            var window = new Window();
            // SqlClient takes a non-default port in the data source as host,port.
            window.Get<TextBox>("databaseIp").Text = "127.0.0.1," + Port;
            window.Get<TextBox>("account").Text = "sa";
            window.Get<TextBox>("pass_word").Text = password;
            return window;
        }

        [Fact]
        public void DatabaseListShowsTheUserDatabasesAndKeepsTheChoice()
        {
            using (var window = Open("secret"))
            {
                var list = window.Get<ComboBox>("databaseList");
                Assert.Null(window.Answer(() => window.Raise("databaseList", "DropDown")));
                Assert.Equal(new[] { "shop", "hr" }, list.Items.Cast<string>());
                list.SelectedItem = "hr";
                // Opening the list a second time must keep the chosen hr rather than clearing it.
                window.Raise("databaseList", "DropDown");
                Assert.Equal("hr", list.Text);
                Assert.Equal("保存成功", window.Answer(() => window.Click("SaveDataBase")));
                Assert.Equal("hr", Configure.databaseName);
            }
        }

        [Fact]
        public void RefusedLoginSaysTheDatabaseCannotBeReached()
        {
            using (var window = Open("wrong"))
            {
                Assert.Equal("无法链接到数据库", window.Answer(() => window.Raise("databaseList", "DropDown")));
                Assert.Empty(window.Get<ComboBox>("databaseList").Items);
            }
        }
    }
}
