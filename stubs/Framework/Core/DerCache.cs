// Stand-in for the trading client's framework: the derivative caches of O.BizCommon.DerCache (instructions, entrusts, deals).
using System.Collections.Generic;
using O.BizCommon.Cache;

namespace O.BizCommon.DerCache
{
    public partial interface IDerInsCache : ICacheItem
    {
        int InsId { get; }
        /// <summary>'1': futures instruction.</summary>
        char InsType { get; }
        int InsDisplayType { get; }
        char InsStatus { get; }
        /// <summary>Operator number of the trader the instruction is assigned to.</summary>
        int TradeOperator { get; }
        /// <summary>'0': new, '1': viewed.</summary>
        char NewinsFlag { get; }
    }

    public partial class DerInsCache : IDerInsCache
    {
        public int InsId { get; set; }
        public char InsType { get; set; }
        public int InsDisplayType { get; set; }
        public char InsStatus { get; set; }
        public int TradeOperator { get; set; }
        public int IssueOperator { get; set; }
        public char NewinsFlag { get; set; }
        public string InsTime { get; set; }
        public string Remark { get; set; }
    }

    public partial class DerInsReader : CacheReader<IDerInsCache, DerInsCache>
    {
        public DerInsReader() : base("InsId") { }
        public IDerInsCache GetPK(int insId, int insModifyIndex, bool force = false) { return Find(insId); }
    }

    /// <summary>
    /// One contract line of an instruction. Lots used = EntrustAmount (entrusted through the order
    /// service) + TotalEntrustAmount (entrusted earlier); lots left = InsAmount - lots used.
    /// </summary>
    public partial interface IDerInsStockCache : ICacheItem
    {
        int InsStockId { get; }
        int InsId { get; }
        int FundId { get; }
        int AssetId { get; }
        int CombiId { get; }
        string ReportCode { get; }
        int MarketNo { get; }
        int EntrustDirection { get; }
        /// <summary>'1' speculation, '2' hedge, '3' arbitrage.</summary>
        char InvestType { get; }
        /// <summary>Limit price; 0 means no limit.</summary>
        double InsPrice { get; }
        double InsAmount { get; }
        double EntrustAmount { get; }
        double TotalEntrustAmount { get; }
        double DealAmount { get; }
    }

    public partial class DerInsStockCache : IDerInsStockCache
    {
        public int InsStockId { get; set; }
        public int InsId { get; set; }
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public int CombiId { get; set; }
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public int EntrustDirection { get; set; }
        public char InvestType { get; set; }
        public double InsPrice { get; set; }
        public double InsAmount { get; set; }
        public double EntrustAmount { get; set; }
        public double TotalEntrustAmount { get; set; }
        public double DealAmount { get; set; }
    }

    public partial class DerInsStockReader : CacheReader<IDerInsStockCache, DerInsStockCache>
    {
        public DerInsStockReader() : base("InsStockId") { }
        public IDerInsStockCache GetPK(int insStockId, bool force = false) { return Find(insStockId); }
        /// <summary>All instruction stocks of one instruction.</summary>
        public List<IDerInsStockCache> Get1(int insId) { return FindBy("InsId", insId); }
    }

    public partial interface IFutureTradeAvailCache : ICacheItem
    {
        int FundId { get; }
        int AssetId { get; }
        int CombiId { get; }
        string ReportCode { get; }
        int MarketNo { get; }
        int EntrustDirection { get; }
        double EnableAmount { get; }
    }

    public partial class FutureTradeAvailCache : IFutureTradeAvailCache
    {
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public int CombiId { get; set; }
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public int EntrustDirection { get; set; }
        public double EnableAmount { get; set; }
    }

    public partial class FutureTradeAvailReader : CacheReader<IFutureTradeAvailCache, FutureTradeAvailCache>
    {
        public FutureTradeAvailReader() : base("CombiId", "ReportCode", "MarketNo", "EntrustDirection") { }
        public IFutureTradeAvailCache GetPK(int combiId, string reportCode, int marketNo, int entrustDirection, bool force = false) { return Find(combiId, reportCode, marketNo, entrustDirection); }
    }

    /// <summary>
    /// A futures entrust. EntrustStatus: '1' 未报, '2' 待报, '3' 正报, '4' 已报, '5' 废单, '6' 部成,
    /// '7' 已成, '8' 部撤, '9' 已撤, 'a' 待撤.
    /// </summary>
    public partial interface IFutureEntrustCache : ICacheItem
    {
        int EntrustNo { get; }
        int OperatorNo { get; }
        int FundId { get; }
        int AssetId { get; }
        int CombiId { get; }
        string ReportCode { get; }
        int MarketNo { get; }
        int EntrustDirection { get; }
        char InvestType { get; }
        char EntrustPriceType { get; }
        double EntrustPrice { get; }
        double EntrustAmount { get; }
        double DealAmount { get; }
        char EntrustStatus { get; }
        int TradeInterfaceType { get; }
        int InsId { get; }
        int InsStockId { get; }
        string EntrustTime { get; }
    }

    public partial class FutureEntrustCache : IFutureEntrustCache
    {
        public int EntrustNo { get; set; }
        public int OperatorNo { get; set; }
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public int CombiId { get; set; }
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public int EntrustDirection { get; set; }
        public char InvestType { get; set; }
        public char EntrustPriceType { get; set; }
        public double EntrustPrice { get; set; }
        public double EntrustAmount { get; set; }
        public double DealAmount { get; set; }
        public char EntrustStatus { get; set; }
        public int TradeInterfaceType { get; set; }
        public int InsId { get; set; }
        public int InsStockId { get; set; }
        public string EntrustTime { get; set; }
    }

    public partial class FutureEntrustReader : CacheReader<IFutureEntrustCache, FutureEntrustCache>
    {
        public FutureEntrustReader() : base("EntrustNo") { }
        public IFutureEntrustCache GetPK(int entrustNo, bool force = false) { return Find(entrustNo); }
    }

    public partial interface IFutureRealdealCache : ICacheItem
    {
        int DealNo { get; }
        int EntrustNo { get; }
        int OperatorNo { get; }
        int FundId { get; }
        int AssetId { get; }
        int CombiId { get; }
        string ReportCode { get; }
        int MarketNo { get; }
        int EntrustDirection { get; }
        char InvestType { get; }
        double DealPrice { get; }
        double DealAmount { get; }
        string DealTime { get; }
        int TradeInterfaceType { get; }
        int InsId { get; }
    }

    public partial class FutureRealdealCache : IFutureRealdealCache
    {
        public int DealNo { get; set; }
        public int EntrustNo { get; set; }
        public int OperatorNo { get; set; }
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public int CombiId { get; set; }
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public int EntrustDirection { get; set; }
        public char InvestType { get; set; }
        public double DealPrice { get; set; }
        public double DealAmount { get; set; }
        public string DealTime { get; set; }
        public int TradeInterfaceType { get; set; }
        public int InsId { get; set; }
    }

    public partial class FutureRealdealReader : CacheReader<IFutureRealdealCache, FutureRealdealCache>
    {
        public FutureRealdealReader() : base("DealNo") { }
        public IFutureRealdealCache GetPK(int dealNo, bool force = false) { return Find(dealNo); }
    }

    public partial interface IClientCacheReader
    {
        DerInsReader DerIns { get; }
        DerInsStockReader DerInsStock { get; }
        FutureTradeAvailReader FutureTradeAvail { get; }
        FutureEntrustReader FutureEntrust { get; }
        FutureRealdealReader FutureRealdeal { get; }
    }

    public partial class ClientCacheReader : IClientCacheReader
    {
        public DerInsReader DerIns { get; } = new DerInsReader();
        public DerInsStockReader DerInsStock { get; } = new DerInsStockReader();
        public FutureTradeAvailReader FutureTradeAvail { get; } = new FutureTradeAvailReader();
        public FutureEntrustReader FutureEntrust { get; } = new FutureEntrustReader();
        public FutureRealdealReader FutureRealdeal { get; } = new FutureRealdealReader();
    }
}
