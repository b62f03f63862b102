// Stand-in for the trading client's framework: enums and models of O.DerCommon and O.BizControl.Derivative (non-UI).
using System.Collections.Generic;
using System.ComponentModel;

namespace O.DerCommon
{
    /// <summary>Buy = 0, sell = 1; the client spells the members three ways.</summary>
    public enum BuySell { 买入 = 0, 卖出 = 1, BUY = 0, SELL = 1, Buy = 0, Sell = 1, 买 = 0, 卖 = 1 }

    /// <summary>Same codes as the direction selector: 2 open, 3 close.</summary>
    public enum OpenClose { 开仓 = 2, 平仓 = 3 }

    public enum FutureInvestType { None, 投机, 保值, 套利 }

    public enum DisplayMode { 指令交易模式, 锁定模式, 合约套利品种单腿, 工具栏合并不分割线 }

    public enum FuturesOrderMode { Normal, 固定期货套利模式 }

    /// <summary>Futures directions; the plain ones carry the entrust direction codes.</summary>
    public enum FutureDirection { 默认值 = 0, 买开 = 32, 卖平 = 33, 卖开 = 34, 买平 = 35, 买强平 = 36, 卖强平 = 37 }
}

namespace O.BizControl.Derivative
{
    public enum PriceType { 限价, 最新价, 计划价格, 竞价, 计划止损, 市价, 五档市价, Normal, Ask, Bid }

    public enum InsPanelType { 普通, 最新指令界面, 公允, OnlyUnitInsSplit }

    public enum ContractType { 合约, 期合套利, 方向套利, 品种套利, 期货合约, 国债期货合约, 期权合约 }

    public enum EntrustDirection { 买入开仓 = 32, 卖出平仓 = 33, 卖出开仓 = 34, 买入平仓 = 35 }

    public enum EntrustType { 期货下单, 多个投资计划委托 }

    public enum AfterAutoFillOrderDo { AccordingBidAsk, AccordingPrice, 下单, 合约信息, 开平仓_开平, 开平仓_平仓, 买入, 卖出, 指令价格, 下单数量, 下单按钮 }

    public enum SplitEntrustAmountFormat { 可委托, 二分之一可委托, 三分之一可委托, 主力月合约数值1与标准合约数值2 }

    public enum CNS_AdviseFlag { CNS_0_自由交易 }

    public enum ConfirmType { Confirm, Cancel }

    /// <summary>One order line sent to the order service.</summary>
    public partial interface IFutureEntrustInParam
    {
        int FundId { get; set; }
        int AssetId { get; set; }
        int CombiId { get; set; }
        string ReportCode { get; set; }
        int MarketNo { get; set; }
        int InsId { get; set; }
        int InsStockId { get; set; }
        char CmborderType { get; set; }
        char InvestType { get; set; }
        int EntrustDirection { get; set; }
        /// <summary>'0' limit, '1' market, '2' best-five market.</summary>
        char EntrustPriceType { get; set; }
        double EntrustPrice { get; set; }
        double EntrustAmount { get; set; }
        char CloseDirection { get; set; }
        double LimitEntrustRatio { get; set; }
        string InnerRemark { get; set; }
        int TradeInterfaceType { get; set; }
        /// <summary>'1': return risk warnings instead of placing; '0': already warned.</summary>
        char RiskWarningInteractive { get; set; }
        ConfirmType ConfirmResult { get; set; }
        string ConfirmStr { get; set; }
    }

    public partial class FutureEntrustInDetail : IFutureEntrustInParam
    {
        public int FundId { get; set; }
        public int AssetId { get; set; }
        public int CombiId { get; set; }
        public string ReportCode { get; set; }
        public int MarketNo { get; set; }
        public int InsId { get; set; }
        public int InsStockId { get; set; }
        public char CmborderType { get; set; }
        public char InvestType { get; set; }
        public int EntrustDirection { get; set; }
        public char EntrustPriceType { get; set; }
        public double EntrustPrice { get; set; }
        public double EntrustAmount { get; set; }
        public char CloseDirection { get; set; }
        public double LimitEntrustRatio { get; set; }
        public string InnerRemark { get; set; }
        public int TradeInterfaceType { get; set; }
        public char RiskWarningInteractive { get; set; }
        public ConfirmType ConfirmResult { get; set; } = ConfirmType.Confirm;
        public string ConfirmStr { get; set; }
    }

    /// <summary>A row of the confirm dialog; ConfirmResult is the order line's own flag.</summary>
    public partial class FutureEntrustDetailConfirmModel
    {
        public FutureEntrustDetailConfirmModel(IFutureEntrustInParam model) { EntrsutModel = model; }

        [Browsable(false)]
        public IFutureEntrustInParam EntrsutModel { get; private set; }
        [Browsable(false)]
        public IFutureEntrustInParam EntrustModel { get { return EntrsutModel; } }

        public int FundId { get { return EntrsutModel.FundId; } }
        public int AssetId { get { return EntrsutModel.AssetId; } }
        public int CombiId { get { return EntrsutModel.CombiId; } }
        public string ReportCode { get { return EntrsutModel.ReportCode; } }
        public int MarketNo { get { return EntrsutModel.MarketNo; } }
        public int EntrustDirection { get { return EntrsutModel.EntrustDirection; } }
        public double EntrustPrice { get { return EntrsutModel.EntrustPrice; } }
        public double EntrustAmount { get { return EntrsutModel.EntrustAmount; } }
        public ConfirmType ConfirmResult { get { return EntrsutModel.ConfirmResult; } set { EntrsutModel.ConfirmResult = value; } }
        public string ConfirmStr { get { return EntrsutModel.ConfirmStr; } }
    }

    public partial class FutureEntrustInModel
    {
        public CNS_AdviseFlag AdviseFlag { get; set; }
        public EntrustType EntrustType { get; set; }
        public bool CanSplit { get; set; }
        public List<FutureEntrustDetailConfirmModel> EntrustDetails { get; } = new List<FutureEntrustDetailConfirmModel>();
    }

    /// <summary>The order service's answer for one order line: ErrorNo 0 and the entrust number, or an error.</summary>
    public partial class FutureEntrustResultConfirmModel
    {
        public FutureEntrustResultConfirmModel(IFutureEntrustInParam model) { EntrustModel = model; }

        [Browsable(false)]
        public IFutureEntrustInParam EntrustModel { get; private set; }
        public int EntrustNo { get; set; }
        public int ErrorNo { get; set; }
        public string ErrorInfo { get; set; }
        public string ReportCode { get { return EntrustModel.ReportCode; } }
        public int MarketNo { get { return EntrustModel.MarketNo; } }
        public int EntrustDirection { get { return EntrustModel.EntrustDirection; } }
        public double EntrustPrice { get { return EntrustModel.EntrustPrice; } }
        public double EntrustAmount { get { return EntrustModel.EntrustAmount; } }
    }

    /// <summary>The rule side of a risk warning.</summary>
    public partial class FutureRiskModel
    {
        public int RuleId { get; set; }
        public string RuleType { get; set; }
        public string RuleSummary { get; set; }
        public double CalcValue { get; set; }
        public double SetValue { get; set; }
        public char CompareDirection { get; set; }
        public string WarnOperation { get; set; }
        public string RemarkShort { get; set; }
        public int RiskSerialNo { get; set; }
        public string DisplayUnit { get; set; }
    }

    public partial class FutureRiskWarnDetailModel
    {
        public IFutureEntrustInParam EntrustModel { get; set; }
        public FutureRiskModel RiskModel { get; set; }
        public double EntrustAmount { get; set; }
    }

    /// <summary>A warned rule as the rule dialog lists it.</summary>
    public partial class RuleInfo
    {
        public int FundID { get; set; }
        public int AssetID { get; set; }
        public int CombiID { get; set; }
        public double CalcValue { get; set; }
        public double EntrustAmount { get; set; }
        public int EntrustDirection { get; set; }
        public double EntrustPrice { get; set; }
        public int MarketNo { get; set; }
        public string Remark { get; set; }
        public string ReportCode { get; set; }
        public int RuleID { get; set; }
        public string RuleSummary { get; set; }
        public string RuleType { get; set; }
        public double SetValue { get; set; }
        public string WarnOperation { get; set; }
        public int RiskSerialNo { get; set; }
        public string CompareDirection { get; set; }
        public string EntrustAmountUnit { get; set; }
        public string EntrustPriceUnit { get; set; }
        public string DisplayUnit { get; set; }
    }

    public partial class TableRowEntrustModel { }

    /// <summary>The contract an order book shows.</summary>
    public partial class QuotationGroupItem
    {
        public QuotationGroupItem(O.BizCommon.Cache.IStockCache standardContract) { StandardContract = standardContract; }
        public O.BizCommon.Cache.IStockCache StandardContract { get; private set; }
    }

    public partial class TableRowQuoteSingleModel
    {
        public TableRowQuoteSingleModel(QuotationGroupItem quoteGroupItem) { QuoteGroupItem = quoteGroupItem; }
        public QuotationGroupItem QuoteGroupItem { get; private set; }
    }
}
