using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using O.BizCommon.Cache;
using O.BizCommon.DerCache;

namespace O.Menu.Trade.FutureIns
{
    /// <summary>
    /// 公平委托预览上下文: one order of a contract shared among the instruction stocks of the
    /// selected instructions. A new context becomes Instance and starts with Status Success.
    /// </summary>
    public partial class FairInsPreviewContext : InsPreviewContextBase
    {
        public static FairInsPreviewContext Instance { get; set; }

        public FairInsPreviewContext()
        {
            Status = ProcessStatus.Success;
            Instance = this;
        }

        public IStockCache Stock { get; set; }
        public IFutureCache Future { get; set; }
        public int Direction { get; set; }
        public char InvestType { get; set; }
        public List<IDerInsStockCache> InsStocks { get; set; }
        /// <summary>
        /// 指令数量, and what the instructions have left (指令数量 - 已委托数量).
        /// </summary>
        public double InsAmount { get; set; }
        public double InsRemainAmount { get; set; }
        /// <summary>
        /// Lots to send (InsAmountType 张数) or percent of InsRemainAmount (比例).
        /// </summary>
        public double EntrustAmount { get; set; }
        public double InsPrice { get; set; }
        public double EntrustPrice { get; set; }
        public InsPriceType PriceType { get; set; }
        public InsAmountType InsAmountType { get; set; }
        public EntrustNumFloat NumberMode { get; set; }
        public List<InsEntrustPreviewViewModel> PreviewResults { get; set; } = new List<InsEntrustPreviewViewModel>();
        /// <summary>
        /// The preview rows' lots, and their value (EntrustPrice × lots × Multiple).
        /// </summary>
        public double ActualAmount { get; set; }
        public double ContractValue { get; set; }
    }

    /// <summary>
    /// One row of the fair preview: one instruction stock's share of the order. The preview
    /// computes every figure, so the grid shows them read-only.
    /// </summary>
    public partial class InsEntrustPreviewViewModel
    {
        [Browsable(false)]
        public int FundId { get; internal set; }
        [Browsable(false)]
        public int AssetId { get; internal set; }
        [Browsable(false)]
        public int CombiId { get; internal set; }
        [Browsable(false)]
        public IDerInsStockCache InsStock { get; internal set; }

        [DisplayName("产品名称")]
        public string FundName { get; internal set; }
        [DisplayName("单元名称")]
        public string AssetName { get; internal set; }
        [DisplayName("组合名称")]
        public string CombiName { get; internal set; }
        [DisplayName("剩余数量")]
        public double InsRemainAmount { get; internal set; }
        [DisplayName("委托数量")]
        public double EntrustAmount { get; internal set; }
        /// <summary>
        /// This row's percent of the preview's lots.
        /// </summary>
        [DisplayName("委托比例(%)")]
        public double EntrustRatio { get; internal set; }
        [DisplayName("合约价值")]
        public double ContractValue { get; internal set; }
    }

    /// <summary>
    /// 公平委托预览服务: the modules GeneratePreviewPipeFlows adds, on FairInsPreviewContext.Instance.
    /// </summary>
    public partial class FairInsPreviewService : InsPreviewFlowService<FairInsPreviewContext>
    {
        protected override FairInsPreviewContext Context
        {
            get { return FairInsPreviewContext.Instance; }
        }

        /// <summary>
        /// Fails when there is no contract or no instruction stock. A zero amount is no failure.
        /// </summary>
        public void DataCheck()
        {
            var context = Context;
            if (context.Stock == null || context.Future == null)
            {
                Fail(context, "未找到委托合约的信息，无法生成委托预览。");
            }
            else if (context.InsStocks == null || context.InsStocks.Count <= 0)
            {
                Fail(context, "没有可委托的指令，无法生成委托预览。");
            }
        }

        /// <summary>
        /// One row per instruction stock, with what it has left.
        /// </summary>
        public void GenerateRawPreviewData()
        {
            var context = Context;
            context.PreviewResults = context.InsStocks.Select(s => new InsEntrustPreviewViewModel
            {
                FundId = s.FundId,
                AssetId = s.AssetId,
                CombiId = s.CombiId,
                InsStock = s,
                FundName = FutureInsUtil.FundName(s.FundId),
                AssetName = FutureInsUtil.AssetName(s.AssetId),
                CombiName = FutureInsUtil.CombiName(s.CombiId),
                InsRemainAmount = FutureInsUtil.LotsLeft(s)
            }).ToList();
        }

        /// <summary>
        /// Shares the lots to send (EntrustAmount, or that percent of InsRemainAmount) among the
        /// rows in proportion to what each has left, made whole by NumberMode and never above
        /// what the row has left.
        /// </summary>
        public void GetPreviewEntrustAmount()
        {
            var context = Context;
            decimal total = context.InsAmountType == InsAmountType.比例
                ? (decimal)context.InsRemainAmount * (decimal)context.EntrustAmount / 100m
                : (decimal)context.EntrustAmount;
            decimal remain = context.PreviewResults.Sum(p => (decimal)p.InsRemainAmount);
            foreach (var row in context.PreviewResults)
            {
                if (remain <= 0 || total <= 0)
                {
                    row.EntrustAmount = 0;
                    continue;
                }
                decimal share = FutureInsUtil.RoundLots(total * (decimal)row.InsRemainAmount / remain, context.NumberMode);
                row.EntrustAmount = (double)Math.Min(share, (decimal)row.InsRemainAmount);
            }
        }

        /// <summary>
        /// Each row's percent of the rows' lots.
        /// </summary>
        public void ReGenerateEntrustRatio()
        {
            var context = Context;
            double sum = context.PreviewResults.Sum(p => p.EntrustAmount);
            foreach (var row in context.PreviewResults)
            {
                row.EntrustRatio = sum > 0 ? Math.Round(row.EntrustAmount * 100 / sum, 2) : 0;
            }
        }

        /// <summary>
        /// ActualAmount is the rows' lots; each value is EntrustPrice × lots × the contract's Multiple.
        /// </summary>
        public void GenerateContractValue()
        {
            var context = Context;
            double multiple = context.Future.Multiple;
            foreach (var row in context.PreviewResults)
            {
                row.ContractValue = context.EntrustPrice * row.EntrustAmount * multiple;
            }
            context.ActualAmount = context.PreviewResults.Sum(p => p.EntrustAmount);
            context.ContractValue = context.EntrustPrice * context.ActualAmount * multiple;
        }
    }
}
