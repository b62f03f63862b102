// Stand-in for the trading client's framework: the derivative services (order service, pricing, quotes, local options).
using System;
using System.Collections.Generic;
using System.Linq;
using O.BizCommon.Cache;
using O.BizCommon.DerCache;
using O.BizCommon.H5Service;
using O.BizControl.Derivative;
using O.Common.GlobalContext;
using O.Stubs;
using CacheReader = O.BizCommon.Cache.IClientCacheReader;
using DerCacheReader = O.BizCommon.DerCache.IClientCacheReader;

namespace O.DerCommon
{
    /// <summary>The trader's local futures options, read from the data file's FutureLocalParam element.</summary>
    public partial class FutureLocalParam
    {
        public bool 下单成功后弹出提示框 { get; set; }
        public bool 启用表格单击直接改单功能 { get; set; }

        public static FutureLocalParam Get()
        {
            return StubServer.LocalParam ?? new FutureLocalParam();
        }
    }

    /// <summary>Quotes of the data file. A forced fetch stamps the snapshot with the current time.</summary>
    public partial class FutureH5Helper
    {
        private static readonly FutureH5Helper _helper = new FutureH5Helper();

        public static FutureH5Helper GetHelper() { return _helper; }

        public IQuotationCache GetH5Quote(string reportCode, int marketNo, bool force = false)
        {
            var quotes = StubServer.Quotes;
            var quote = quotes == null ? null : quotes.FirstOrDefault(q => q.ReportCode == reportCode && q.MarketNo == marketNo);
            if (quote != null && force) quote.UpdateTime = DateTime.Now;
            return quote;
        }
    }
}

namespace O.BizControl.Derivative
{
    public partial class DerivativeContext
    {
        private static readonly DerivativeContext _context = new DerivativeContext();

        public static DerivativeContext Get() { return _context; }

        public 期货委托服务 期货委托服务 { get; } = new 期货委托服务();
        public 期货公共服务 期货公共服务 { get; } = new 期货公共服务();

        /// <summary>Checks that the host registered the session and caches the services need.</summary>
        public void Init()
        {
            GContext.Get<IAppSession>();
            GContext.Get<CacheReader>();
            GContext.Get<DerCacheReader>();
        }
    }

    /// <summary>
    /// The trading server's plain stand-in. Lines the confirm dialog cancelled are skipped. If any line
    /// with RiskWarningInteractive '1' trips a risk rule of the data file, only the warnings come
    /// back and nothing is placed. Otherwise each line is checked (lots, contract, limit range,
    /// lots left on the instruction stock) and either rejected (ErrorNo != 0) or added to the entrust
    /// cache with the next entrust number, its amount added to the instruction stock's EntrustAmount.
    /// </summary>
    public partial class 期货委托服务
    {
        private readonly object _lock = new object();

        public void Entrust(FutureEntrustInModel entrustIn, ref List<FutureRiskWarnDetailModel> riskOut, ref List<FutureEntrustResultConfirmModel> resultsOut)
        {
            if (riskOut == null) riskOut = new List<FutureRiskWarnDetailModel>();
            if (resultsOut == null) resultsOut = new List<FutureEntrustResultConfirmModel>();
            var lines = entrustIn.EntrustDetails.Select(d => d.EntrsutModel).Where(d => d != null && d.ConfirmResult != ConfirmType.Cancel).ToList();
            lock (_lock)
            {
                foreach (var line in lines.Where(d => d.RiskWarningInteractive == '1'))
                    riskOut.AddRange(CheckRisk(line));
                if (riskOut.Count > 0) return;
                foreach (var line in lines)
                    resultsOut.Add(Place(line));
            }
        }

        private IEnumerable<FutureRiskWarnDetailModel> CheckRisk(IFutureEntrustInParam line)
        {
            var rules = StubServer.RiskRules ?? new List<RiskRule>();
            var future = GContext.Get<CacheReader>().Future.GetPK(line.MarketNo, line.ReportCode);
            foreach (var rule in rules.Where(r => r.MarketNo == 0 || r.MarketNo == line.MarketNo))
            {
                double value = rule.Target == "EntrustBalance"
                    ? line.EntrustPrice * line.EntrustAmount * (future == null ? 1 : future.Multiple)
                    : line.EntrustAmount;
                bool trips = rule.CompareDirection == '<' ? value < rule.SetValue : value > rule.SetValue;
                if (!trips) continue;
                yield return new FutureRiskWarnDetailModel
                {
                    EntrustModel = line,
                    EntrustAmount = line.EntrustAmount,
                    RiskModel = new FutureRiskModel
                    {
                        RuleId = rule.RuleId,
                        RuleType = rule.RuleType,
                        RuleSummary = rule.RuleSummary,
                        CalcValue = value,
                        SetValue = rule.SetValue,
                        CompareDirection = rule.CompareDirection,
                        WarnOperation = rule.WarnOperation,
                        DisplayUnit = rule.DisplayUnit,
                        RemarkShort = string.Format("{0}: {1} {2} {3}", rule.RuleSummary, value, rule.CompareDirection, rule.SetValue),
                        RiskSerialNo = rule.RuleId * 1000 + line.InsStockId % 1000
                    }
                };
            }
        }

        private FutureEntrustResultConfirmModel Place(IFutureEntrustInParam line)
        {
            var result = new FutureEntrustResultConfirmModel(line);
            DerInsStockCache insStock;
            result.ErrorInfo = Check(line, out insStock);
            if (result.ErrorInfo != null)
            {
                result.ErrorNo = 1;
                return result;
            }
            var entrusts = GContext.Get<DerCacheReader>().FutureEntrust;
            var row = new FutureEntrustCache
            {
                EntrustNo = entrusts.GetAll().Select(e => e.EntrustNo).DefaultIfEmpty(0).Max() + 1,
                OperatorNo = GContext.Get<IAppSession>().OperatorInfo.OperatorNo,
                FundId = line.FundId,
                AssetId = line.AssetId,
                CombiId = line.CombiId,
                ReportCode = line.ReportCode,
                MarketNo = line.MarketNo,
                EntrustDirection = line.EntrustDirection,
                InvestType = line.InvestType,
                EntrustPriceType = line.EntrustPriceType,
                EntrustPrice = line.EntrustPrice,
                EntrustAmount = line.EntrustAmount,
                EntrustStatus = '2',
                TradeInterfaceType = line.TradeInterfaceType,
                InsId = line.InsId,
                InsStockId = line.InsStockId,
                EntrustTime = DateTime.Now.ToString("HH:mm:ss")
            };
            entrusts.Add(row);
            if (insStock != null) insStock.EntrustAmount += line.EntrustAmount;
            result.EntrustNo = row.EntrustNo;
            result.ErrorNo = O.Common.Public.ErrorInfo.OK.ErrorNo;
            result.ErrorInfo = O.Common.Public.ErrorInfo.OK.ErrorMsg;
            return result;
        }

        /// <summary>Null when the line can be placed, else the reason.</summary>
        private string Check(IFutureEntrustInParam line, out DerInsStockCache insStock)
        {
            insStock = null;
            if (line.EntrustAmount <= 0) return "委托数量必须大于0";
            if (line.EntrustAmount != Math.Floor(line.EntrustAmount)) return "委托数量必须为整数手";
            var cache = GContext.Get<CacheReader>();
            if (cache.Stock.GetPK(line.ReportCode, line.MarketNo) == null || cache.Future.GetPK(line.MarketNo, line.ReportCode) == null)
                return string.Format("合约[{0}]在市场[{1}]不存在", line.ReportCode, line.MarketNo);
            if (line.EntrustPriceType == '0')
            {
                if (line.EntrustPrice <= 0) return "委托价格必须大于0";
                var quote = O.DerCommon.FutureH5Helper.GetHelper().GetH5Quote(line.ReportCode, line.MarketNo);
                if (quote != null && (line.EntrustPrice > quote.UplimitedPrice || line.EntrustPrice < quote.DownlimitedPrice))
                    return string.Format("委托价格{0}超出涨跌停范围[{1},{2}]", line.EntrustPrice, quote.DownlimitedPrice, quote.UplimitedPrice);
            }
            if (line.InsStockId > 0)
            {
                insStock = GContext.Get<DerCacheReader>().DerInsStock.GetPK(line.InsStockId) as DerInsStockCache;
                if (insStock == null) return string.Format("指令序号[{0}]不存在", line.InsStockId);
                double left = insStock.InsAmount - insStock.EntrustAmount - insStock.TotalEntrustAmount;
                if (line.EntrustAmount > left) return string.Format("委托数量{0}超过指令剩余可委托数量{1}", line.EntrustAmount, left);
            }
            return null;
        }
    }

    public partial class 期货公共服务
    {
        /// <summary>'0' limit; '1' market and '2' best-five market where the market takes market orders, else '0'.</summary>
        public char GetEntrustPriceType(int marketNo, PriceType priceType)
        {
            bool market = FutureCommonService.GetService().SupportMarketPrice(marketNo);
            if (priceType == PriceType.市价 && market) return '1';
            if (priceType == PriceType.五档市价 && market) return '2';
            return '0';
        }

        public int GetTradeInterfaceType(O.DerCommon.DisplayMode displayMode)
        {
            return displayMode == O.DerCommon.DisplayMode.合约套利品种单腿 ? InnerTradeInterfaceType.股指期货 : InnerTradeInterfaceType.商品期货;
        }

        public double GetEntrustPrice(PriceType priceType, O.DerCommon.BuySell buySell, double setPrice, string reportCode, int marketNo, bool fallback, out bool isDefault)
        {
            return FutureCommonService.GetService().GetEntrustPrice(priceType, buySell, setPrice, reportCode, marketNo, fallback, out isDefault);
        }
    }

    public partial class FutureCommonService
    {
        private static readonly FutureCommonService _service = new FutureCommonService();
        private readonly Random _random = new Random();

        public static FutureCommonService GetService() { return _service; }

        private static CacheReader Cache { get { return GContext.Get<CacheReader>(); } }

        /// <summary>'1' speculation (also for None), '2' hedge, '3' arbitrage.</summary>
        public char GetInvestType(O.DerCommon.FutureInvestType investType)
        {
            switch (investType)
            {
                case O.DerCommon.FutureInvestType.保值: return '2';
                case O.DerCommon.FutureInvestType.套利: return '3';
                default: return '1';
            }
        }

        /// <summary>True for a contract of the stock cache (no exception on null).</summary>
        public bool CheckStockValidNS(IStockCache stock)
        {
            return stock != null && !string.IsNullOrEmpty(stock.ReportCode) && Cache.Stock.GetPK(stock.ReportCode, stock.MarketNo) != null;
        }

        /// <summary>True for a futures contract of the cache with a positive multiple and tick.</summary>
        public bool CheckFutureValidNS(IFutureCache future)
        {
            return future != null && future.Multiple > 0 && future.PriceInterval > 0 && Cache.Future.GetPK(future.MarketNo, future.ReportCode) != null;
        }

        public bool CheckContractValidNS(string reportCode, int marketNo)
        {
            return CheckStockValidNS(Cache.Stock.GetPK(reportCode, marketNo)) && CheckFutureValidNS(Cache.Future.GetPK(marketNo, reportCode));
        }

        public double GetPriceInterval(int marketNo, string reportCode)
        {
            return GetFuture(marketNo, reportCode).PriceInterval;
        }

        public int GetContractScale(int marketNo, string reportCode)
        {
            return GetFuture(marketNo, reportCode).PriceScale;
        }

        private IFutureCache GetFuture(int marketNo, string reportCode)
        {
            var future = Cache.Future.GetPK(marketNo, reportCode);
            if (future == null) throw new Exception(string.Format("期货合约[{0}]在市场[{1}]不存在", reportCode, marketNo));
            return future;
        }

        public bool SupportMarketPrice(int marketNo)
        {
            var market = Cache.Market.GetPK(marketNo);
            return market != null && market.MarketPriceEnable == '1';
        }

        public bool IsFutureMarket(int marketNo)
        {
            var market = Cache.Market.GetPK(marketNo);
            return market != null && market.MarketType == 'F';
        }

        public O.DerCommon.BuySell GetBuySell(int entrustDirection)
        {
            switch (entrustDirection)
            {
                case 32: case 35: return O.DerCommon.BuySell.Buy;
                case 33: case 34: return O.DerCommon.BuySell.Sell;
                default: throw new ArgumentException("未知的委托方向" + entrustDirection);
            }
        }

        public O.DerCommon.OpenClose GetOpenClose(int entrustDirection)
        {
            switch (entrustDirection)
            {
                case 32: case 34: return O.DerCommon.OpenClose.开仓;
                case 33: case 35: return O.DerCommon.OpenClose.平仓;
                default: throw new ArgumentException("未知的委托方向" + entrustDirection);
            }
        }

        public double GetEntrustPrice(PriceType priceType, O.DerCommon.BuySell buySell, double setPrice, string reportCode, int marketNo)
        {
            bool isDefault;
            return GetEntrustPrice(priceType, buySell, setPrice, reportCode, marketNo, true, out isDefault);
        }

        /// <summary>
        /// The price of a price type from the quote: 限价 the set price (else the last price); 最新价,
        /// 计划价格 and Normal the last price; 竞价 the opposite best price; 计划止损 the own-side best
        /// price; Ask ask 1; Bid bid 1; 市价/五档市价 0 where market orders are taken, else the opposite
        /// best price or the limit price. isDefault is true when that price was found; when it was
        /// not and fallback is set, the last price or the previous settlement price is given instead.
        /// </summary>
        public double GetEntrustPrice(PriceType priceType, O.DerCommon.BuySell buySell, double setPrice, string reportCode, int marketNo, bool fallback, out bool isDefault)
        {
            var q = O.DerCommon.FutureH5Helper.GetHelper().GetH5Quote(reportCode, marketNo);
            isDefault = false;
            if (q == null) return setPrice > 0 && priceType == PriceType.限价 ? setPrice : 0;
            bool buy = buySell == O.DerCommon.BuySell.Buy;
            double price;
            switch (priceType)
            {
                case PriceType.限价: price = setPrice > 0 ? setPrice : q.LastPrice; break;
                case PriceType.竞价: price = buy ? q.AskPrice1 : q.BidPrice1; break;
                case PriceType.计划止损: price = buy ? q.BidPrice1 : q.AskPrice1; break;
                case PriceType.Ask: price = q.AskPrice1; break;
                case PriceType.Bid: price = q.BidPrice1; break;
                case PriceType.市价:
                case PriceType.五档市价:
                    var future = Cache.Future.GetPK(marketNo, reportCode);
                    if (SupportMarketPrice(marketNo) && future != null && future.MarketPriceEnable != '2')
                    {
                        isDefault = true;
                        return 0;
                    }
                    price = buy ? q.AskPrice1 : q.BidPrice1;
                    if (price <= 0) price = buy ? q.UplimitedPrice : q.DownlimitedPrice;
                    break;
                default: price = q.LastPrice; break;
            }
            isDefault = price > 0;
            if (!isDefault && fallback)
                price = q.LastPrice > 0 ? q.LastPrice : q.PreSettlementPrice;
            return price;
        }

        /// <summary>A shuffled copy of the list.</summary>
        public List<T> RandomSort<T>(List<T> list)
        {
            var result = new List<T>(list);
            lock (_random)
            {
                for (int i = result.Count - 1; i > 0; i--)
                {
                    int j = _random.Next(i + 1);
                    T t = result[i]; result[i] = result[j]; result[j] = t;
                }
            }
            return result;
        }

        /// <summary>Key: the member's number as text; Value: its name. Members in exclude are left out.</summary>
        public List<KeyValuePair<string, string>> GetKeysValuesFromEnum<T>(Type enumType, T[] exclude)
        {
            return Enum.GetValues(enumType).Cast<object>()
                .Where(v => exclude == null || !exclude.Contains((T)v))
                .Select(v => new KeyValuePair<string, string>(Convert.ToInt64(v).ToString(), Enum.GetName(enumType, v)))
                .ToList();
        }
    }
}
