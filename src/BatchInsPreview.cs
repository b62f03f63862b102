using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using O.BizCommon.Cache;
using O.BizCommon.DerCache;
using O.BizControl.Derivative;
using O.Common.GlobalContext;
using O.DerCommon;
using IClientCacheReader = O.BizCommon.Cache.IClientCacheReader;

namespace O.Menu.Trade.FutureIns
{
    /// <summary>
    /// 批量委托数量方式: a ratio of what is left, or a fixed number of lots.
    /// </summary>
    public enum BatchEntrustAmountType
    {
        Scale,
        Amount
    }

    /// <summary>
    /// 越价处理: leave a price beyond the day's limits, or set it to that limit.
    /// </summary>
    public enum BatchEntrustOutPriceLimitOption
    {
        OutPriceIgnore,
        OutPriceSpecified
    }

    /// <summary>
    /// 批量委托预览上下文: the selected instruction stocks, the panel's settings, the rows and the
    /// buy/sell totals. A new context becomes Instance.
    /// </summary>
    public partial class BatchInsPreviewContext : InsPreviewContextBase
    {
        public static BatchInsPreviewContext Instance { get; set; }

        public BatchInsPreviewContext()
        {
            Instance = this;
        }

        public List<IDerInsStockCache> InsStocks { get; set; }
        public PriceType PriceType { get; set; }
        /// <summary>
        /// The base price is multiplied by this (1 + the panel's percent / 100).
        /// </summary>
        public double PriceRate { get; set; } = 1;
        public BatchEntrustAmountType AmountType { get; set; }
        /// <summary>
        /// Scale: the ratio of what is left; Amount: the lots / 100.
        /// </summary>
        public double AmountRate { get; set; } = 1;
        public BatchEntrustOutPriceLimitOption OutPriceLimitOption { get; set; }
        public List<InsEntrustBatchPreviewViewModel> PreviewResults { get; set; } = new List<InsEntrustBatchPreviewViewModel>();
        public decimal SumBuyAmount { get; set; }
        public decimal SumSellAmount { get; set; }
        public decimal SumBuyBalance { get; set; }
        public decimal SumSellBalance { get; set; }
        /// <summary>
        /// True when every row has the same contract.
        /// </summary>
        public bool SingleContract { get; set; }
    }

    /// <summary>
    /// One row of the batch preview: one instruction stock's order. Setting EntrustPrice or
    /// EntrustAmount keeps the value it replaces in LastPrice or LastAmount, which the panel's
    /// CellValueChanged handler takes the row's old share from.
    /// </summary>
    public partial class InsEntrustBatchPreviewViewModel
    {
        [DisplayName("选择")]
        public bool Select { get; set; }
        [Browsable(false)]
        public BuySell Buysell { get; set; }
        [DisplayName("买卖方向")]
        public string BuysellName
        {
            get { return Buysell == BuySell.Buy ? "买入" : "卖出"; }
        }
        [DisplayName("合约代码")]
        public string ReportCode
        {
            get { return Stock == null ? string.Empty : Stock.ReportCode; }
        }
        [Browsable(false)]
        public IStockCache Stock { get; set; }
        [Browsable(false)]
        public IFutureCache Future { get; set; }
        /// <summary>
        /// The contract's price decimals.
        /// </summary>
        [Browsable(false)]
        public int Scale { get; set; }
        [DisplayName("未委托数量")]
        public decimal UnEntrustAmount { get; internal set; }

        private decimal _entrustPrice;
        [DisplayName("委托价格")]
        public decimal EntrustPrice
        {
            get { return _entrustPrice; }
            set
            {
                LastPrice = _entrustPrice;
                _entrustPrice = value;
            }
        }

        private decimal _entrustAmount;
        [DisplayName("委托数量")]
        public decimal EntrustAmount
        {
            get { return _entrustAmount; }
            set
            {
                LastAmount = _entrustAmount;
                _entrustAmount = value;
            }
        }

        [Browsable(false)]
        public decimal LastPrice { get; set; }
        [Browsable(false)]
        public decimal LastAmount { get; set; }

        [DisplayName("合约价值")]
        public decimal ContractValue
        {
            get { return Future == null ? 0 : EntrustPrice * EntrustAmount * (decimal)Future.Multiple; }
        }
    }

    /// <summary>
    /// 批量委托预览服务: the modules GeneratePreviewPipeFlows adds, on BatchInsPreviewContext.Instance.
    /// </summary>
    public partial class BatchInsPreviewService : InsPreviewFlowService<BatchInsPreviewContext>
    {
        protected override BatchInsPreviewContext Context
        {
            get { return BatchInsPreviewContext.Instance; }
        }

        public void DataCheck()
        {
            var context = Context;
            if (context.InsStocks == null || context.InsStocks.Count <= 0)
            {
                context.PreviewResults = new List<InsEntrustBatchPreviewViewModel>();
                Fail(context, "没有选中的指令，无法生成委托预览。");
            }
        }

        /// <summary>
        /// One ticked row per instruction stock, with its contract and what it has left.
        /// </summary>
        public void GenerateRawPreviewData()
        {
            var context = Context;
            var caches = GContext.Get<IClientCacheReader>();
            var service = FutureCommonService.GetService();
            context.PreviewResults = context.InsStocks.Select(s =>
            {
                var row = new InsEntrustBatchPreviewViewModel
                {
                    Select = true,
                    Stock = caches.Stock.GetPK(s.ReportCode, s.MarketNo),
                    Future = caches.Future.GetPK(s.MarketNo, s.ReportCode),
                    Buysell = service.GetBuySell(s.EntrustDirection),
                    UnEntrustAmount = (decimal)FutureInsUtil.LotsLeft(s)
                };
                if (row.Future != null)
                    row.Scale = service.GetContractScale(s.MarketNo, s.ReportCode);
                return row;
            }).ToList();
        }

        /// <summary>
        /// Drops rows that cannot be entrusted: nothing left, or no valid contract.
        /// </summary>
        public void FilterRawData()
        {
            var context = Context;
            var service = FutureCommonService.GetService();
            context.PreviewResults = context.PreviewResults.Where(p => p.UnEntrustAmount > 0 && p.Stock != null && p.Future != null
                && service.CheckContractValidNS(p.Stock.ReportCode, p.Stock.MarketNo)).ToList();
        }

        /// <summary>
        /// The quote's last price (Normal), ask 1 (Ask) or bid 1 (Bid), times PriceRate, on the
        /// contract's tick; with OutPriceSpecified a price beyond the day's limits is set to it.
        /// </summary>
        public void GenerateEntrustPrice()
        {
            var context = Context;
            foreach (var row in context.PreviewResults)
            {
                var quote = FutureH5Helper.GetHelper().GetH5Quote(row.Stock.ReportCode, row.Stock.MarketNo);
                if (quote == null)
                {
                    row.EntrustPrice = 0;
                    continue;
                }
                double basePrice;
                switch (context.PriceType)
                {
                    case PriceType.Ask:
                        basePrice = quote.AskPrice1;
                        break;
                    case PriceType.Bid:
                        basePrice = quote.BidPrice1;
                        break;
                    default:
                        basePrice = quote.LastPrice;
                        break;
                }
                decimal price = (decimal)basePrice * (decimal)context.PriceRate;
                decimal tick = (decimal)FutureCommonService.GetService().GetPriceInterval(row.Stock.MarketNo, row.Stock.ReportCode);
                if (tick > 0)
                    price = Math.Round(price / tick, 0, MidpointRounding.AwayFromZero) * tick;
                price = Math.Round(price, Math.Max(0, Math.Min(row.Scale, 28)));
                if (context.OutPriceLimitOption == BatchEntrustOutPriceLimitOption.OutPriceSpecified)
                {
                    if (quote.UplimitedPrice > 0 && price > (decimal)quote.UplimitedPrice)
                        price = (decimal)quote.UplimitedPrice;
                    else if (quote.DownlimitedPrice > 0 && price < (decimal)quote.DownlimitedPrice)
                        price = (decimal)quote.DownlimitedPrice;
                }
                row.EntrustPrice = price;
            }
        }

        /// <summary>
        /// Scale: what is left × AmountRate, down to whole lots; Amount: the panel's lots
        /// (AmountRate × 100), at most what is left.
        /// </summary>
        public void GenerateEntrustAmount()
        {
            var context = Context;
            foreach (var row in context.PreviewResults)
            {
                decimal amount = context.AmountType == BatchEntrustAmountType.Amount
                    ? Math.Min(Math.Floor((decimal)context.AmountRate * 100), row.UnEntrustAmount)
                    : Math.Floor(row.UnEntrustAmount * (decimal)context.AmountRate);
                row.EntrustAmount = Math.Max(0, amount);
            }
        }

        /// <summary>
        /// Per side, the ticked rows' lots and contract values; SingleContract when every row has
        /// the same contract.
        /// </summary>
        public void GenerateSummary()
        {
            var context = Context;
            var rows = context.PreviewResults ?? new List<InsEntrustBatchPreviewViewModel>();
            var buys = rows.Where(p => p.Select && p.Buysell == BuySell.Buy).ToList();
            var sells = rows.Where(p => p.Select && p.Buysell != BuySell.Buy).ToList();
            context.SumBuyAmount = buys.Sum(p => p.EntrustAmount);
            context.SumBuyBalance = buys.Sum(p => p.ContractValue);
            context.SumSellAmount = sells.Sum(p => p.EntrustAmount);
            context.SumSellBalance = sells.Sum(p => p.ContractValue);
            context.SingleContract = rows.Select(p => p.Stock.ReportCode + "|" + p.Stock.MarketNo).Distinct().Count() <= 1;
        }
    }
}
