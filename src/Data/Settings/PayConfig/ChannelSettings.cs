namespace RENVILIN.Data.Settings.PayConfig
{
    using IKsPayBasic;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// The terminal-to-merchant mappings, kept in ChannelSettings.json beside the program.
    /// </summary>
    public static class ChannelSettings
    {
        private static readonly string FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ChannelSettings.json");

        /// <summary>
        /// The saved mappings in the order they were added.
        /// </summary>
        public static List<PayChannelInfo> GetChannelConfig()
        {
            if (!File.Exists(FileName))
            {
                return new List<PayChannelInfo>();
            }
            return JsonConvert.DeserializeObject<List<PayChannelInfo>>(File.ReadAllText(FileName));
        }

        /// <summary>
        /// RowNo -1 appends the mapping with the next row number; any other RowNo replaces the
        /// mapping that has it.
        /// </summary>
        public static void AddPayChannel(PayChannelInfo info)
        {
            var list = GetChannelConfig();
            if (info.RowNo == -1)
            {
                info.RowNo = list.Count == 0 ? 1 : list.Max(x => x.RowNo) + 1;
                list.Add(info);
            }
            else
            {
                list[list.FindIndex(x => x.RowNo == info.RowNo)] = info;
            }
            Save(list);
        }

        /// <summary>
        /// Removes the mappings of a terminal and auth channel. Every mapping is by terminal ID, so
        /// mode is not looked at.
        /// </summary>
        public static void DeletePayChannel(string mode, string TerminalID, string AuthCode)
        {
            var list = GetChannelConfig();
            list.RemoveAll(x => x.TerminalID == TerminalID && x.AuthCode == AuthCode);
            Save(list);
        }

        private static void Save(List<PayChannelInfo> list)
        {
            File.WriteAllText(FileName, JsonConvert.SerializeObject(list, Formatting.Indented));
        }
    }
}
