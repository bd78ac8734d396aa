// A stand-in for SQL Server, for step 1's database list: it speaks as much TDS as
// System.Data.SqlClient under Mono needs to log in and list the user databases, and no more.
// Usage: mono SqlServerStub.exe PORT USER PASSWORD [DATABASE ...]
namespace Stubs.SqlServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;

    public static class Program
    {
        private static string user;
        private static string password;
        private static List<string> catalog = new List<string> { "master", "tempdb", "model", "msdb" };

        public static void Main(string[] args)
        {
            user = args[1];
            password = args[2];
            catalog.AddRange(args.Skip(3));
            var listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = Read(stream, out type)) != null)
                    {
                        switch (type)
                        {
                            case 0x12: Send(stream, PreLogin()); break;
                            case 0x10: Send(stream, Login(message)); break;
                            case 0x01: Send(stream, Batch(message)); break;
                            // Any other message type, such as an RPC request or an attention
                            // signal, ends the connection here, whereas SQL Server answers those.
                            default: return;
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>
        /// One message, put together from its packets; null when the client has gone.
        /// </summary>
        private static byte[] Read(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            type = 0;
            byte status = 0;
            while ((status & 0x01) == 0)
            {
                byte[] header = ReadExactly(stream, 8);
                if (header == null)
                {
                    return null;
                }
                type = header[0];
                status = header[1];
                byte[] body = ReadExactly(stream, (header[2] << 8 | header[3]) - 8);
                message.Write(body, 0, body.Length);
            }
            return message.ToArray();
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0, n; read < count; read += n)
            {
                n = stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    return null;
                }
            }
            return buffer;
        }

        /// <summary>
        /// Sends a tabular result as one packet.
        /// </summary>
        private static void Send(Stream stream, byte[] body)
        {
            int length = body.Length + 8;
            // The whole answer goes out as one packet, whose two-byte length field caps it at
            // 65535 bytes, while SQL Server splits a long answer over several packets.
            var packet = new byte[] { 0x04, 0x01, (byte)(length >> 8), (byte)length, 0, 0, 1, 0 }.Concat(body).ToArray();
            stream.Write(packet, 0, packet.Length);
        }

        /// <summary>
        /// Version, encryption not supported, instance accepted, no MARS.
        /// </summary>
        private static byte[] PreLogin()
        {
            return new byte[]
            {
                0x00, 0, 21, 0, 6,
                0x01, 0, 27, 0, 1,
                0x02, 0, 28, 0, 1,
                0x04, 0, 29, 0, 1,
                0xFF,
                14, 0, 0, 0, 0, 0,
                0x02,
                0x00,
                0x00,
            };
        }

        private static byte[] Login(byte[] login)
        {
            string loginUser = LoginString(login, 40, false);
            string loginPassword = LoginString(login, 44, true);
            var tokens = new MemoryStream();
            if (loginUser != user || loginPassword != password)
            {
                Error(tokens, 18456, "Login failed for user '" + loginUser + "'.");
                Done(tokens, 0x02, 0, 0);
                return tokens.ToArray();
            }
            // The session is always reported as in master, and the database named in the login
            // record is neither read nor checked, whereas SQL Server switches to that database or
            // refuses the login when it cannot open it.
            EnvChange(tokens, 1, "master", "master");
            EnvChange(tokens, 4, "4096", "4096");
            var ack = new MemoryStream();
            ack.WriteByte(1);
            ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }, 0, 4);
            BVarChar(ack, "SQL Server stand-in");
            ack.Write(new byte[] { 14, 0, 0, 0 }, 0, 4);
            Token(tokens, 0xAD, ack.ToArray());
            Done(tokens, 0, 0, 0);
            return tokens.ToArray();
        }

        /// <summary>
        /// A string of the LOGIN7 record, whose offset and length in characters stand at position.
        /// A password's bytes are nibble-swapped and XORed with 0xA5.
        /// </summary>
        private static string LoginString(byte[] login, int position, bool isPassword)
        {
            int offset = BitConverter.ToUInt16(login, position);
            byte[] text = login.Skip(offset).Take(BitConverter.ToUInt16(login, position + 2) * 2).ToArray();
            if (isPassword)
            {
                for (int i = 0; i < text.Length; i++)
                {
                    int b = text[i] ^ 0xA5;
                    text[i] = (byte)((b << 4 | b >> 4) & 0xFF);
                }
            }
            return Encoding.Unicode.GetString(text);
        }

        /// <summary>
        /// Answers select name from sysdatabases, with or without a where name not in (...) list,
        /// from the catalog; any other statement with an error.
        /// </summary>
        private static byte[] Batch(byte[] batch)
        {
            int headers = BitConverter.ToInt32(batch, 0);
            string text = Encoding.Unicode.GetString(batch, headers, batch.Length - headers);
            var tokens = new MemoryStream();
            Match match = Regex.Match(text, @"^\s*select\s+name\s+from\s+sysdatabases(\s+where\s+name\s+not\s+in\s*\((?<list>[^)]*)\))?\s*;?\s*$", RegexOptions.IgnoreCase);
            if (!match.Success)
            {
                Error(tokens, 102, "The SQL Server stand-in does not take this statement.");
                Done(tokens, 0x02, 0, 0);
                return tokens.ToArray();
            }
            var excluded = Regex.Matches(match.Groups["list"].Value, "'([^']*)'").Cast<Match>().Select(m => m.Groups[1].Value);
            var names = catalog.Where(name => !excluded.Contains(name, StringComparer.OrdinalIgnoreCase)).ToList();
            // COLMETADATA: one column, name, NVARCHAR(128) with a Latin1_General collation.
            var columns = new MemoryStream();
            columns.Write(new byte[] { 1, 0, 0, 0, 0, 0, 0x01, 0x00, 0xE7, 0x00, 0x01, 0x09, 0x04, 0xD0, 0x00, 0x34 }, 0, 16);
            BVarChar(columns, "name");
            tokens.WriteByte(0x81);
            columns.WriteTo(tokens);
            foreach (string name in names)
            {
                byte[] value = Encoding.Unicode.GetBytes(name);
                tokens.WriteByte(0xD1);
                tokens.Write(BitConverter.GetBytes((ushort)value.Length), 0, 2);
                tokens.Write(value, 0, value.Length);
            }
            Done(tokens, 0x10, 0xC1, names.Count);
            return tokens.ToArray();
        }

        private static void Error(Stream tokens, int number, string message)
        {
            var error = new MemoryStream();
            error.Write(BitConverter.GetBytes(number), 0, 4);
            error.WriteByte(1);
            error.WriteByte(14);
            error.Write(BitConverter.GetBytes((ushort)message.Length), 0, 2);
            byte[] text = Encoding.Unicode.GetBytes(message);
            error.Write(text, 0, text.Length);
            BVarChar(error, "stand-in");
            BVarChar(error, "");
            error.Write(new byte[4], 0, 4);
            Token(tokens, 0xAA, error.ToArray());
        }

        private static void EnvChange(Stream tokens, byte type, string newValue, string oldValue)
        {
            var change = new MemoryStream();
            change.WriteByte(type);
            BVarChar(change, newValue);
            BVarChar(change, oldValue);
            Token(tokens, 0xE3, change.ToArray());
        }

        private static void Done(Stream tokens, ushort status, ushort command, long count)
        {
            tokens.WriteByte(0xFD);
            tokens.Write(BitConverter.GetBytes(status), 0, 2);
            tokens.Write(BitConverter.GetBytes(command), 0, 2);
            tokens.Write(BitConverter.GetBytes(count), 0, 8);
        }

        /// <summary>
        /// A token whose data is preceded by its two-byte length.
        /// </summary>
        private static void Token(Stream tokens, byte token, byte[] data)
        {
            tokens.WriteByte(token);
            tokens.Write(BitConverter.GetBytes((ushort)data.Length), 0, 2);
            tokens.Write(data, 0, data.Length);
        }

        private static void BVarChar(Stream stream, string value)
        {
            byte[] text = Encoding.Unicode.GetBytes(value);
            stream.WriteByte((byte)value.Length);
            stream.Write(text, 0, text.Length);
        }
    }
}
