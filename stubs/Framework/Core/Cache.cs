// Stand-in for the trading client's framework: the client caches of O.BizCommon.Cache, filled from stubs/data.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace O.BizCommon.Cache
{
    /// <summary>Every cache row interface derives from this one, so IsNull() applies to all of them.</summary>
    public partial interface ICacheItem { }

    public static partial class CacheItemEx
    {
        public static bool IsNull(this ICacheItem item) { return item == null; }
    }

    /// <summary>
    /// A cache table: rows of TI (built as TR from the data file), found by the key properties
    /// named in the constructor. A missing key gives null.
    /// </summary>
    public partial class CacheReader<TI, TR> where TI : class, ICacheItem where TR : class, TI, new()
    {
        private readonly List<TI> _rows = new List<TI>();
        private readonly PropertyInfo[] _keys;

        public CacheReader(params string[] keys)
        {
            _keys = keys.Select(Prop).ToArray();
        }

        public List<TI> GetAll()
        {
            lock (_rows) { return _rows.ToList(); }
        }

        public void Add(TI row)
        {
            lock (_rows) { _rows.Add(row); }
        }

        /// <summary>Adds one row built from a data-file element (attribute name = property name).</summary>
        public void Load(XElement element)
        {
            Add(O.Stubs.RowMapper.Create<TR>(element));
        }

        protected TI Find(params object[] key)
        {
            lock (_rows) { return _rows.FirstOrDefault(r => Matches(r, _keys, key)); }
        }

        protected List<TI> FindBy(string property, object value)
        {
            var p = new[] { Prop(property) };
            lock (_rows) { return _rows.Where(r => Matches(r, p, new[] { value })).ToList(); }
        }

        private static bool Matches(TI row, PropertyInfo[] props, object[] values)
        {
            for (int i = 0; i < props.Length; i++)
                if (!Equals(props[i].GetValue(row, null), values[i])) return false;
            return true;
        }

        private static PropertyInfo Prop(string name)
        {
            var p = typeof(TI).GetProperty(name);
            if (p == null) throw new ArgumentException(typeof(TI).Name + " has no property " + name);
            return p;
        }
    }

    /// <summary>Trade interface types of entrusts and deals.</summary>
    public static partial class InnerTradeInterfaceType
    {
        public const int 股指期货 = 30;
        public const int 商品期货 = 61;
    }

    /// <summary>Stock types of the stock cache.</summary>
    public static partial class InnerStockType
    {
        public const int 期货现货 = 60;
        public const int 期货套利 = 61;
    }

    public partial interface IStockCache : ICacheItem
    {
        string ReportCode { get; }
        int MarketNo { get; }
        string StockName { get; }
        int StockType { get; }
    }

    public partial class StockCache : IStockCache
    {
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public string StockName { get; set; }
        public int StockType { get; set; }
    }

    public partial class StockReader : CacheReader<IStockCache, StockCache>
    {
        public StockReader() : base("ReportCode", "MarketNo") { }
        public IStockCache GetPK(string reportCode, int marketNo, bool force = false) { return Find(reportCode, marketNo); }
    }

    public partial interface IFutureCache : ICacheItem
    {
        string ReportCode { get; }
        int MarketNo { get; }
        int FutureKindId { get; }
        /// <summary>Contract multiple (value of one lot per price point).</summary>
        double Multiple { get; }
        /// <summary>Price tick.</summary>
        double PriceInterval { get; }
        /// <summary>Price decimals.</summary>
        int PriceScale { get; }
        /// <summary>'2': the contract takes no market-price orders.</summary>
        char MarketPriceEnable { get; }
    }

    public partial class FutureCache : IFutureCache
    {
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public int FutureKindId { get; set; }
        public double Multiple { get; set; }
        public double PriceInterval { get; set; }
        public int PriceScale { get; set; }
        public char MarketPriceEnable { get; set; }
    }

    public partial class FutureReader : CacheReader<IFutureCache, FutureCache>
    {
        public FutureReader() : base("MarketNo", "ReportCode") { }
        public IFutureCache GetPK(int marketNo, string reportCode, bool force = false) { return Find(marketNo, reportCode); }
    }

    public partial interface IFundCache : ICacheItem
    {
        int FundId { get; }
        string FundName { get; }
        int CompanyId { get; }
    }

    public partial class FundCache : IFundCache
    {
        public int FundId { get; set; }
        public string FundName { get; set; }
        public int CompanyId { get; set; }
    }

    public partial class FundReader : CacheReader<IFundCache, FundCache>
    {
        public FundReader() : base("FundId") { }
        public IFundCache GetPK(int fundId, bool force = false) { return Find(fundId); }
    }

    public partial interface IAssetCache : ICacheItem
    {
        int AssetId { get; }
        int FundId { get; }
        string AssetName { get; }
    }

    public partial class AssetCache : IAssetCache
    {
        public int AssetId { get; set; }
        public int FundId { get; set; }
        public string AssetName { get; set; }
    }

    public partial class AssetReader : CacheReader<IAssetCache, AssetCache>
    {
        public AssetReader() : base("AssetId") { }
        public IAssetCache GetPK(int assetId, bool force = false) { return Find(assetId); }
    }

    public partial interface ICombiCache : ICacheItem
    {
        int CombiId { get; }
        int FundId { get; }
        int AssetId { get; }
        string CombiName { get; }
    }

    public partial class CombiCache : ICombiCache
    {
        public int CombiId { get; set; }
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public string CombiName { get; set; }
    }

    public partial class CombiReader : CacheReader<ICombiCache, CombiCache>
    {
        public CombiReader() : base("CombiId") { }
        public ICombiCache GetPK(int combiId, bool force = false) { return Find(combiId); }
    }

    public partial interface IMarketCache : ICacheItem
    {
        int MarketNo { get; }
        string MarketName { get; }
        /// <summary>'F' for a futures market.</summary>
        char MarketType { get; }
        /// <summary>'1' when the market takes market-price orders.</summary>
        char MarketPriceEnable { get; }
    }

    public partial class MarketCache : IMarketCache
    {
        public int MarketNo { get; set; }
        public string MarketName { get; set; }
        public char MarketType { get; set; }
        public char MarketPriceEnable { get; set; }
    }

    public partial class MarketReader : CacheReader<IMarketCache, MarketCache>
    {
        public MarketReader() : base("MarketNo") { }
        public IMarketCache GetPK(int marketNo, bool force = false) { return Find(marketNo); }
    }

    public partial interface IFundParamValueCache : ICacheItem
    {
        int ParamId { get; }
        int CompanyId { get; }
        int FundId { get; }
        string ParamValue { get; }
    }

    public partial class FundParamValueCache : IFundParamValueCache
    {
        public int ParamId { get; set; }
        public int CompanyId { get; set; }
        public int FundId { get; set; }
        public string ParamValue { get; set; }
    }

    public partial class FundParamValueReader : CacheReader<IFundParamValueCache, FundParamValueCache>
    {
        public FundParamValueReader() : base("ParamId", "CompanyId", "FundId") { }
        public IFundParamValueCache GetPK(int paramId, int companyId, int fundId, bool force = false) { return Find(paramId, companyId, fundId); }
    }

    public partial interface IFutureArbiCodeCache : ICacheItem
    {
        string ReportCode { get; }
        int MarketNo { get; }
        /// <summary>'1': directional arbitrage; anything else: calendar arbitrage.</summary>
        char ArbiType { get; }
    }

    public partial class FutureArbiCodeCache : IFutureArbiCodeCache
    {
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public char ArbiType { get; set; }
    }

    public partial class FutureArbiCodeReader : CacheReader<IFutureArbiCodeCache, FutureArbiCodeCache>
    {
        public FutureArbiCodeReader() : base("MarketNo", "ReportCode") { }
        public IFutureArbiCodeCache GetPK(int marketNo, string reportCode, bool force = false) { return Find(marketNo, reportCode); }
    }

    public partial interface IDictionaryCache : ICacheItem
    {
        int DictionaryNo { get; }
        string SubDicNo { get; }
        string DicExplain { get; }
    }

    /// <summary>One entry of a data dictionary (e.g. 610404, the futures products).</summary>
    public partial class DictionaryCache : IDictionaryCache
    {
        public int DictionaryNo { get; set; }
        public string SubDicNo { get; set; }
        public string DicExplain { get; set; }
    }

    public partial class DictionaryReader : CacheReader<IDictionaryCache, DictionaryCache>
    {
        public DictionaryReader() : base("DictionaryNo", "SubDicNo") { }
        public IDictionaryCache GetPK(int dictionaryNo, string subDicNo, bool force = false) { return Find(dictionaryNo, subDicNo); }
        public List<IDictionaryCache> Get1(int dictionaryNo) { return FindBy("DictionaryNo", dictionaryNo); }
    }

    public partial interface IClientCacheReader
    {
        StockReader Stock { get; }
        FutureReader Future { get; }
        FundReader Fund { get; }
        AssetReader Asset { get; }
        CombiReader Combi { get; }
        MarketReader Market { get; }
        FundParamValueReader FundParamValue { get; }
        FutureArbiCodeReader FutureArbiCode { get; }
        DictionaryReader Dictionary { get; }
    }

    public partial class ClientCacheReader : IClientCacheReader
    {
        public StockReader Stock { get; } = new StockReader();
        public FutureReader Future { get; } = new FutureReader();
        public FundReader Fund { get; } = new FundReader();
        public AssetReader Asset { get; } = new AssetReader();
        public CombiReader Combi { get; } = new CombiReader();
        public MarketReader Market { get; } = new MarketReader();
        public FundParamValueReader FundParamValue { get; } = new FundParamValueReader();
        public FutureArbiCodeReader FutureArbiCode { get; } = new FutureArbiCodeReader();
        public DictionaryReader Dictionary { get; } = new DictionaryReader();
    }
}
