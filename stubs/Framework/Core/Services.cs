// Stand-in for the trading client's framework: menu cache attribute, H5 quote row and the logic-service controller.
using System;
using System.Collections.Generic;
using System.Linq;
using O.BizCommon.DerCache;
using O.Common.GlobalContext;

namespace O.BizCommon.SyncService
{
    /// <summary>Names a cache (and an optional filter) the menu needs loaded.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public partial class MenuRequiredCacheAttribute : Attribute
    {
        public MenuRequiredCacheAttribute(string cacheName) { }
        public MenuRequiredCacheAttribute(string cacheName, string filter) { }
    }

    public static partial class DerCacheEx
    {
        /// <summary>Fetches every row of the table from the server (here: the loaded data) and returns them.</summary>
        public static List<TI> ForceGetAll<TI, TR>(O.BizCommon.Cache.CacheReader<TI, TR> reader) where TI : class, O.BizCommon.Cache.ICacheItem where TR : class, TI, new()
        {
            return reader.GetAll();
        }
    }
}

namespace O.BizCommon.H5Service
{
    /// <summary>A quote snapshot: last price, five bid and ask levels (price, lots), limit prices.</summary>
    public partial interface IQuotationCache : O.BizCommon.Cache.ICacheItem
    {
        string ReportCode { get; }
        int MarketNo { get; }
        double LastPrice { get; }
        double PreSettlementPrice { get; }
        double UplimitedPrice { get; }
        double DownlimitedPrice { get; }
        double BidPrice1 { get; }
        double BidPrice2 { get; }
        double BidPrice3 { get; }
        double BidPrice4 { get; }
        double BidPrice5 { get; }
        long BidAmount1 { get; }
        long BidAmount2 { get; }
        long BidAmount3 { get; }
        long BidAmount4 { get; }
        long BidAmount5 { get; }
        double AskPrice1 { get; }
        double AskPrice2 { get; }
        double AskPrice3 { get; }
        double AskPrice4 { get; }
        double AskPrice5 { get; }
        long AskAmount1 { get; }
        long AskAmount2 { get; }
        long AskAmount3 { get; }
        long AskAmount4 { get; }
        long AskAmount5 { get; }
        DateTime UpdateTime { get; }
    }

    public partial class QuotationCache : IQuotationCache
    {
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public double LastPrice { get; set; }
        public double PreSettlementPrice { get; set; }
        public double UplimitedPrice { get; set; }
        public double DownlimitedPrice { get; set; }
        public double BidPrice1 { get; set; }
        public double BidPrice2 { get; set; }
        public double BidPrice3 { get; set; }
        public double BidPrice4 { get; set; }
        public double BidPrice5 { get; set; }
        public long BidAmount1 { get; set; }
        public long BidAmount2 { get; set; }
        public long BidAmount3 { get; set; }
        public long BidAmount4 { get; set; }
        public long BidAmount5 { get; set; }
        public double AskPrice1 { get; set; }
        public double AskPrice2 { get; set; }
        public double AskPrice3 { get; set; }
        public double AskPrice4 { get; set; }
        public double AskPrice5 { get; set; }
        public long AskAmount1 { get; set; }
        public long AskAmount2 { get; set; }
        public long AskAmount3 { get; set; }
        public long AskAmount4 { get; set; }
        public long AskAmount5 { get; set; }
        public DateTime UpdateTime { get; set; }
    }
}

namespace O.Common.LogicServiceDE
{
    public partial class zl_oinsnewflag
    {
        public int InsId { get; set; }
        /// <summary>'0': new, '1': viewed.</summary>
        public char NewinsFlag { get; set; }
    }

    public partial class LSINPUT_期货指令_指令查看状态更新
    {
        public List<zl_oinsnewflag> InsnewflagList { get; set; } = new List<zl_oinsnewflag>();
    }

    public partial class LSOUTPUT_期货指令_指令查看状态更新
    {
        public int InsId { get; set; }
        public int InnerErrorNo { get; set; }
        public string ErrorInfo { get; set; }
    }

    /// <summary>Sets the new-flag of each listed instruction in the DerIns cache; one output per row.</summary>
    public partial class LS_期货指令_指令查看状态更新
    {
        public List<LSOUTPUT_期货指令_指令查看状态更新> Call(LSINPUT_期货指令_指令查看状态更新 input, int timeout)
        {
            var derIns = GContext.Get<IClientCacheReader>().DerIns;
            var outs = new List<LSOUTPUT_期货指令_指令查看状态更新>();
            foreach (var row in input.InsnewflagList)
            {
                var output = new LSOUTPUT_期货指令_指令查看状态更新 { InsId = row.InsId };
                var found = derIns.GetAll().Where(i => i.InsId == row.InsId).OfType<DerInsCache>().ToList();
                if (row.NewinsFlag != '0' && row.NewinsFlag != '1')
                {
                    output.InnerErrorNo = 2;
                    output.ErrorInfo = string.Format("指令查看标志[{0}]无效", row.NewinsFlag);
                }
                else if (found.Count == 0)
                {
                    output.InnerErrorNo = 1;
                    output.ErrorInfo = string.Format("指令[{0}]不存在", row.InsId);
                }
                else
                {
                    found.ForEach(i => i.NewinsFlag = row.NewinsFlag);
                    output.ErrorInfo = "";
                }
                outs.Add(output);
            }
            return outs;
        }
    }

    public partial class LSControllerDE
    {
        public LS_期货指令_指令查看状态更新 LS_期货指令_指令查看状态更新 { get; } = new LS_期货指令_指令查看状态更新();
    }
}
