/*
 * Places fair entrusts for futures instructions from one panel. It reads the shared
 * FairInsPreviewContext.Instance, fills the contract, direction, invest type, price and amount
 * inputs from it, and runs the preview pipeline registered in Init. It runs that pipeline again
 * whenever price, amount or price type changes, then binds the rows to the grid and the totals to
 * the summary bar. The order button turns each preview row into an entrust detail, can ask for
 * confirmation, and submits through the presenter, submitting again after the user accepts risk
 * warnings. Init must run before GeneratePreviewData, because Init registers the pipeline modules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraGrid.Views.Base;

using HSUCF.Controls;

using O.BizCommon.Cache;
using O.BizCommon.DerCache;
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.BizControl.GridControls;
using O.Common.Public;
using O.Common.GlobalContext;
using O.Common.Skin;
using O.DerCommon;
using O.Menu.Ins.DerCommon;

namespace O.Menu.Trade.FutureIns
{
    /// <summary>
    /// The panel keeps no preview data of its own: inputs and results live on
    /// FairInsPreviewContext.Instance, which Clear sets to null, so the value-changed handlers
    /// return early while it is null.
    /// </summary>
    [System.ComponentModel
        .Description("期货指令交易公平委托下单面板")]

    [System.ComponentModel
        .ToolboxItem(true)]
    public class FutureFairEntrustPanel : OUserControl
    {
        #region 变量
        /// <summary>
        /// 交易接口
        /// </summary>
        private FutureInsFairEntrustPresenter _presenter = new FutureInsFairEntrustPresenter();
        /// <summary>
        /// Mouse-down position inside num_EntrustPrice; the mouse-up handler compares against it to
        /// tell a plain click from a drag.
        /// </summary>
        private Point start = new Point();
        #endregion

        #region 控件
        /// <summary>
        /// InitializeComponent never assigns this container, so Dispose skips it while it stays
        /// null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private OPanel orderPanel;
        private OPanel toolsPanel;
        private OPanel summaryPanel;
        private OSeparateLabel lbl_bottom;
        private OSeparateLabel lbl_gridTop;
        private OSeparateLabel lbl_gridBottom;
        /// <summary>
        /// Bound to an empty typed list at start and after Clear, and to context.PreviewResults
        /// after each preview that returns results.
        /// </summary>
        private OGridControl grc_InsEntPreview;
        private OGridView grv_InsEntPreview;
        private OSeparateLabel h3SeparateLabel1;
        private OLabel label2;
        private OPictureBox pic_Sum;
        private OLabel lblCount;
        private OLabel lblBalance;
        private OLabel lblAmount;
        private OButton btnSet;
        /// <summary>
        /// Owner of the "order" validation group: InitializeComponent registers the contract,
        /// direction, invest type, price and amount inputs with it through SetValidateGroup.
        /// </summary>
        private OFlatButtonH30 btnOrder;
        private OFlatButtonH30 btnReset;
        private ComboFuturesContract cmb_Contract;
        private ComboInvestType cmb_InvestType;
        private ComboFuturesContract comboFuturesContract1;
        private OSeparateLabel separateLabel4;
        /// <summary>
        /// Toggles between InsPriceType.限价 and InsPriceType.市价; choosing 市价 hides num_EntrustPrice
        /// behind lbl_AnyPrice.
        /// </summary>
        private OFlatSplitButton drp_PriceType;
        /// <summary>
        /// Switches the amount input between lots (张数) and a percentage of the remaining
        /// instruction amount (比例).
        /// </summary>
        private OFlatSplitButton drp_AmountType;
        private OLabelNumericUpDown num_EntrustPrice;
        private OLabelNumericUpDown num_EntrustAmount;
        private ComboFutureDirection cmb_Direction;
        /// <summary>
        /// Placed over the price input; its visibility and z-order are always swapped with
        /// num_EntrustPrice so that only one of the two shows.
        /// </summary>
        private OLabel lbl_AnyPrice;
        #endregion

        #region 构造函数

        /// <summary>
        /// Only builds the controls; lists, default selections and the preview pipeline are set up
        /// later by Init.
        /// </summary>
        public FutureFairEntrustPanel()
        {
            this.InitializeComponent();
        }
        #endregion
        #region 属性

        #region 是否预览

        /// <summary>
        /// Set to true by GeneratePreviewData after the context passes its status check, and to
        /// false by Clear; hidden from the designer so it is never serialized.
        /// </summary>
        [System.ComponentModel
            .DesignerSerializationVisibility(System.ComponentModel
                .DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public bool IsPreviewing
        {
            get;
            set;
        }
        #endregion

        //设置当前代码对应参考价格
        [System.ComponentModel
            .DesignerSerializationVisibility(System.ComponentModel
                .DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel
            .Browsable(false)]
        public double EntrustPrice
        {
            // The spinner holds a decimal, so the value is converted to double for callers.
            get
            {
                return Convert.ToDouble(this.num_EntrustPrice.Value);
            }
            // Convert.ToDecimal throws OverflowException for NaN, infinity or values outside the
            // decimal range.
            set
            {
                this.num_EntrustPrice.Value = Convert.ToDecimal(value);
            }
        }
        #endregion

        #region 界面初始化操作
        /// <summary>
        /// Meant to run once per panel, before any preview: each call attaches the price input's
        /// mouse and focus handlers again and rebuilds the preview flow.
        /// </summary>
        public void Init()
        {
            #region 初始化状态面板

            //初始化状态面板
            pic_Sum.ImageStyle = OSkinManager.ImageSetEnum.状态图片_主力推选;

            #endregion

            #region 初始化合约

            //合约
            this.cmb_Contract.Enabled = false;

            //买卖方向
            this.cmb_Direction.Enabled = false;
            this.cmb_Direction.RefreshData();

            //投资类型
            this.cmb_InvestType.Enabled = false;
            this.cmb_InvestType.RefreshData();
            #endregion

            #region 初始化委托价格选项和数量选项
            // Limits the price selector to the two values that drp_PriceType_Click toggles
            // between.
            this.drp_PriceType.EnumItemsSet(new InsPriceType[] { InsPriceType.按可撤委托 }, InsPriceType.限价, InsPriceType.市价);

            this.drp_AmountType.EnumItemsSet<InsAmountType>(null, InsAmountType.张数, InsAmountType.比例);
            // Restores the amount unit last saved in FutureInsParam;
            // drp_AmountType_SelectedIndexChanged saves it again when a switch converts a positive
            // remaining amount.
            this.drp_AmountType.EnumSelectedSet(FutureInsParam.Intance.InsAmountType);
            #endregion

            #region 初始化委托价格和委托数量操作输入框

            // Turns off select-all on entry; the Enter handler instead selects only the last
            // character.
            this.num_EntrustPrice.IsSelectAll = false;

            this.num_EntrustPrice.Enter += new EventHandler(num_EntrustPrice_Enter);
            this.num_EntrustPrice.MouseDown += new MouseEventHandler(num_EntrustPrice_MouseDown);
            this.num_EntrustPrice.MouseUp += new MouseEventHandler(num_EntrustPrice_MouseUp);
            #endregion

            // An empty list of the grid's row type, so the grid shows no rows until a preview
            // runs.
            this.grc_InsEntPreview.DataSource = new List<InsEntrustPreviewViewModel>();

            // Gives the service the method that registers the pipeline modules; RunFlow in
            // GeneratePreviewDataInternal later executes that pipeline.
            FutureInsContext.Get<FairInsPreviewService>().BuildFlow(this.GeneratePreviewPipeFlows);
        }
        #endregion

        #region 生成预览数据

        #region 数据准备并预览
        /// <summary>
        /// Entry point once the shared context has been filled: it checks the context, loads it
        /// into the inputs, picks a default price and amount, writes both back to the context, then
        /// runs the preview.
        /// </summary>
        public void GeneratePreviewData()
        {
            // A null context or any status other than Success shows a tip and returns before any
            // control is changed.
            var context = FairInsPreviewContext.Instance;
            try
            {
                if (context == null)
                {
                    OMsgBoxUtility.ShowTips(this.FindForm(), "委托数据对象为空，公平委托下单面板初始化数据失败，请联系技术人员处理。", true);
                    return;
                }
                if (context.Status != ProcessStatus.Success)
                {
                    OMsgBoxUtility.ShowTips(this.FindForm(), string.Format("公平委托下单面板初始化数据失败,状态：{0}，请联系技术人员处理。", context.Status), true);
                    return;
                }
                this.IsPreviewing = true;
                var buySell = FutureCommonService.GetService().GetBuySell(context.Direction);
                var openClose = FutureCommonService.GetService().GetOpenClose(context.Direction);
                this.cmb_Contract.StandardContract = context.Stock;
                // On market numbers 3 and 34, a 买入平仓 or 卖出平仓 instruction loads only the close
                // directions for that side and lets the user pick among them; every other case
                // shows the full list read-only.
                if ((context.Stock.MarketNo == 3) || (context.Stock.MarketNo == 34))
                {
                    //买平
                    if (context.Direction == (int)EntrustDirection.买入平仓)
                    {
                        this.cmb_Direction.RefreshCloseData(BuySell.Buy);
                        this.cmb_Direction.Enabled = true;
                    }
                    //卖平
                    else if (context.Direction == (int)EntrustDirection.卖出平仓)
                    {
                        this.cmb_Direction.RefreshCloseData(BuySell.Sell);
                        this.cmb_Direction.Enabled = true;
                    }
                    else
                    {
                        this.cmb_Direction.RefreshData();
                        this.cmb_Direction.Enabled = false;
                    }
                }
                else
                {
                    this.cmb_Direction.RefreshData();
                    this.cmb_Direction.Enabled = false;
                }
                // The direction is assigned after the list refresh so that the selection is looked
                // up in the refreshed items; the invest type below follows the same order.
                this.cmb_Direction.DirectionNo = context.Direction;

                this.cmb_InvestType.RefreshData();
                this.cmb_InvestType.InvestTypeValue = context.InvestType;

                //价格类型
                if (context.PriceType == InsPriceType.限价)
                {
                    this.drp_PriceType.Enabled = false;
                }
                else
                {
                    this.drp_PriceType.Enabled = true;
                }
                this.drp_PriceType.EnumSelectedSet(InsPriceType.限价);
                try
                {
                    // Precision and step follow the contract: for example, a scale of 2 and an
                    // interval of 0.2 show two decimals and step by 0.2.
                    int scale = FutureCommonService.GetService().GetContractScale(context.Stock.MarketNo, context.Stock.ReportCode);
                    double scaleUnit = FutureCommonService.GetService().GetPriceInterval(context.Stock.MarketNo, context.Stock.ReportCode);
                    this.num_EntrustPrice.DecimalPlaces = scale;
                    this.num_EntrustPrice.Increment = (decimal)scaleUnit;
                    this.num_EntrustPrice.Minimum = 0;
                    this.num_EntrustPrice.MinAllow = true;
                    double price = 0;

                    //多开、买平
                    if (context.Direction == (int)EntrustDirection.买入开仓 || context.Direction == (int)EntrustDirection.买入平仓)
                    {
                        bool canOperate = false;
                        price = FutureCommonService.GetService().GetEntrustPrice(FutureInsParam.Intance.DefaultBuyPriceType, BuySell.Buy, 0, context.Stock.ReportCode, context.Stock.MarketNo, false, out canOperate);
                        if (!canOperate || price <= 0)
                        {
                            price = FutureCommonService.GetService().GetEntrustPrice(FutureInsParam.Intance.DefaultBuyPriceType, BuySell.Buy, 0, context.Stock.ReportCode, context.Stock.MarketNo);
                        }
                        if (price > context.InsPrice && context.PriceType == InsPriceType.限价)
                        {
                            price = context.InsPrice;
                        }
                    }
                    else
                    {
                        bool canOperate = false;
                        price = FutureCommonService.GetService().GetEntrustPrice(FutureInsParam.Intance.DefaultSellPriceType, BuySell.Sell, 0, context.Stock.ReportCode, context.Stock.MarketNo, false, out canOperate);
                        if (!canOperate || price <= 0)
                        {
                            price = FutureCommonService.GetService().GetEntrustPrice(FutureInsParam.Intance.DefaultSellPriceType, BuySell.Sell, 0, context.Stock.ReportCode, context.Stock.MarketNo);
                        }
                        if (price < context.InsPrice && context.PriceType == InsPriceType.限价)
                        {
                            price = context.InsPrice;
                        }
                    }
                    this.num_EntrustPrice.Value = (decimal)price;
                    // Written to the context directly, so the preview sees the chosen price
                    // whether or not the spinner raised a change event.
                    context.EntrustPrice = price;
                }
                catch (Exception ex)
                {
                    OMsgBoxUtility.ShowException(FindForm(), new OException("期货买卖下单面板获取合约价位单位失败。", ex, false), true);
                    this.num_EntrustPrice.DecimalPlaces = 3;
                    this.num_EntrustPrice.Increment = (decimal)1;
                }

                // Lots mode starts at the full remaining amount and caps at it (for example 40
                // remaining gives a value of 40 and a maximum of 40); percent mode starts at 100.
                var amountType = this.drp_AmountType.EnumSelectedGet<InsAmountType>();
                if (amountType == InsAmountType.张数)
                {
                    this.num_EntrustAmount.Maximum = (decimal)context.InsRemainAmount;
                    this.num_EntrustAmount.MaxAllow = true;
                    this.num_EntrustAmount.Value = (decimal)context.InsRemainAmount;
                    context.EntrustAmount = context.InsRemainAmount;
                    context.InsAmountType = InsAmountType.张数;
                }
                else
                {
                    this.num_EntrustAmount.Maximum = 100;
                    this.num_EntrustAmount.MaxAllow = true;
                    this.num_EntrustAmount.Value = 100;
                    context.EntrustAmount = 100;
                    context.InsAmountType = InsAmountType.比例;
                }

                this.num_EntrustAmount.Minimum = 0;
                this.num_EntrustAmount.MinAllow = true;

                // The side taken from the direction is passed to the direction combo and both
                // numeric inputs.
                SaleStyle saleStyle = buySell == BuySell.Buy ? SaleStyle.Buy : SaleStyle.Sell;

                this.cmb_Direction.SaleStype = saleStyle;
                this.num_EntrustPrice.SaleStype = saleStyle;
                this.num_EntrustAmount.SaleStype = saleStyle;

                // Runs only after price, amount, amount type and direction are all on the context,
                // because the pipeline reads them from there.
                GeneratePreviewDataInternal();
                this.num_EntrustPrice.Focus();
            }
            catch (Exception err)
            {
                OMsgBoxUtility.ShowException(this.FindForm(), err, false);
            }
        }
        #endregion

        #region 根据操作重新生成预览内容
        /// <summary>
        /// Runs the registered pipeline on the shared context and shows the result; called after
        /// every price, amount or price-type change.
        /// </summary>
        public void GeneratePreviewDataInternal()
        {
            //构建委托上下文对象对象
            var context = FairInsPreviewContext.Instance;
            // Reread from the parameters on every run, so a change saved through btnSet_Click
            // applies to the next preview.
            context.NumberMode = FutureInsParam.Intance.EntrustFloatInMultiTrade;
            FutureInsContext.Get<FairInsPreviewService>().RunFlow();
            // The summary is refreshed before the status checks, so its totals match the context
            // even for a pending or failed run.
            this.SetSummaryPanel();
            // Geting returns quietly, Fail shows context.PreviewRemark, and a null result list
            // leaves the grid as it was.
            if (context.Status == ProcessStatus.Geting)
            {
                return;
            }
            if (context.Status == ProcessStatus.Fail)
            {
                OMsgBoxUtility.ShowTips(this.FindForm(), context.PreviewRemark, true);
                return;
            }
            if (context.PreviewResults != null)
            {
                this.grc_InsEntPreview.DataSource = context.PreviewResults;
                this.grv_InsEntPreview.RefreshData();
            }
        }

        #endregion

        #region 构建预览流程接口
        /// <summary>
        /// Clears the modules first so that repeated builds do not stack duplicates, then adds them
        /// in run order: data check, raw rows, per-row amounts, ratios recomputed from those
        /// amounts, then contract value, which SetSummaryPanel reads afterwards.
        /// </summary>
        private void GeneratePreviewPipeFlows()
        {
            FutureInsContext.Get<FairInsPreviewService>().ClearFlowModules();
            FutureInsContext.Get<FairInsPreviewService>().AddFlowModule(FutureInsContext.Get<FairInsPreviewService>().DataCheck);
            FutureInsContext.Get<FairInsPreviewService>().AddFlowModule(FutureInsContext.Get<FairInsPreviewService>().GenerateRawPreviewData);
            FutureInsContext.Get<FairInsPreviewService>().AddFlowModule(FutureInsContext.Get<FairInsPreviewService>().GetPreviewEntrustAmount);
            FutureInsContext.Get<FairInsPreviewService>().AddFlowModule(FutureInsContext.Get<FairInsPreviewService>().ReGenerateEntrustRatio);
            FutureInsContext.Get<FairInsPreviewService>().AddFlowModule(FutureInsContext.Get<FairInsPreviewService>().GenerateContractValue);
        }
        #endregion
        #endregion

        #region 下单

        #region 交易下单
        /// <summary>
        /// Turns each preview row into one entrust detail and marks invalid rows Cancel with a
        /// reason, then confirms and submits only the rows still marked Confirm.
        /// </summary>
        private void btnOrder_Click(object sender, EventArgs e)
        {
            FairInsPreviewContext context = FairInsPreviewContext.Instance;
            if ((context == null) || (context.PreviewResults == null) || (context.PreviewResults.Count <= 0))
            {
                OMsgBoxUtility.ShowTips(this.FindForm(), "无委托数据,下单失败!", true);
                return;
            }

            // Close direction and price-type code are worked out once from the inputs and shared
            // by every row.
            char closeDir = this.GetCloseDirection(this.cmb_Direction.Direction);
            // The price check below reads context.PriceType, which
            // drp_PriceType_SelectedIndexChanged keeps in step with this dropdown.
            char priceType = GetPriceType(this.drp_PriceType.EnumSelectedGet<InsPriceType>(), context.Stock.MarketNo);

            // One builder is shared by all rows: it is cleared at the start of each row and read
            // at the end, and AddRange walks the rows in order, so each row gets only its own
            // messages.
            StringBuilder confirmInfo = new StringBuilder();

            List<IFutureEntrustInParam> entDetails = new List<IFutureEntrustInParam>();
            entDetails.AddRange(context.PreviewResults.Select(prv =>
            {
                confirmInfo.Clear();

                bool checkEntAmount = true;
                if (prv.EntrustAmount > 0)
                {
                    checkEntAmount = true;
                }
                else
                {
                    checkEntAmount = false;
                    confirmInfo.Append("委托数量必须大于0");
                }

                bool checkEntPrice = true;
                // The price is the single context price, so every row either passes or fails this
                // check; under 市价 a zero price is accepted.
                if (context.PriceType != InsPriceType.市价 && context.EntrustPrice <= 0)
                {
                    checkEntPrice = false;
                    confirmInfo.Append("委托价格必须大于0");
                }
                else
                {
                    checkEntPrice = true;
                }
                // Account, amount, direction and instruction ids come from the row; contract,
                // invest type and price are shared from the context. RiskWarningInteractive starts
                // at '1', and Entrust sets it to '0' on each detail before the second submission.
                return new FutureEntrustInDetail()
                {
                    FundId = prv.FundId,
                    AssetId = prv.AssetId,
                    CombiId = prv.CombiId,
                    ReportCode = context.Stock.ReportCode,
                    MarketNo = context.Stock.MarketNo,
                    InvestType = context.InvestType,
                    CmborderType = '0',
                    CloseDirection = closeDir,
                    EntrustAmount = prv.EntrustAmount,
                    EntrustPrice = context.EntrustPrice,
                    EntrustDirection = prv.InsStock.EntrustDirection,
                    EntrustPriceType = priceType,
                    RiskWarningInteractive = '1',
                    LimitEntrustRatio = 0,
                    InnerRemark = "期货指令公平委托",
                    TradeInterfaceType = InnerTradeInterfaceType.商品期货,
                    InsId = prv.InsStock.InsId,
                    InsStockId = prv.InsStock.InsStockId,
                    ConfirmResult = (checkEntAmount && checkEntPrice) ? ConfirmType.Confirm : ConfirmType.Cancel,
                    ConfirmStr = confirmInfo.ToString()
                };
            }));
            if (entDetails.Count <= 0)
            {
                OMsgBoxUtility.ShowTips(this.FindForm(), "无委托数据,下单失败!", true);
                return;
            }
            #region 确认窗口
            // Wrapped in confirm models so the dialog and the filter below work on the same list.
            List<FutureEntrustDetailConfirmModel> entitys = entDetails.Select(p => new FutureEntrustDetailConfirmModel(p)).ToList();
            // When the parameter asks for a second confirmation, Cancel in the dialog aborts the
            // whole order.
            if (FutureInsParam.Intance.下单前是否需要二次确认)
            {
                using (var form = new ConfirmDialog<FutureEntrustDetailConfirmModel>(entitys, "委托确认"))
                {
                    form.ExcludeFieldName = new string[] { "TradeAccount", "ReportCode" };
                    form.Active = "委托";
                    form.Unit = "手";
                    form.Noun = "合约";
                    if (form.ShowDialog(this.FindForm()) == DialogResult.Cancel)
                    {
                        return;
                    }
                }
            }
            // Rows marked Cancel are dropped even when no dialog was shown: for example, with
            // three rows of which one has amount 0, two are submitted. If none remain, the method
            // returns without a message.
            entitys = entitys.Where(ent => ent.ConfirmResult == ConfirmType.Confirm).ToList();
            if (entitys.Count <= 0)
            {
                return;
            }
            #endregion
            // Captured before submission so that Entrust can log the total elapsed milliseconds.
            DateTime entrustTime = DateTime.Now;
            this.Entrust(entitys, entrustTime);
        }
        #endregion

        #region 获取平仓方向
        /// <summary>
        /// 买平 or 买强平 gives '1', 卖平 or 卖强平 gives '2', and every other value, including opening
        /// directions and 默认值, gives '0'.
        /// </summary>
        private char GetCloseDirection(FutureDirection dir)
        {
            if (dir == FutureDirection.买平 || dir == FutureDirection.买强平)
            {
                return '1';
            }
            else if (dir == FutureDirection.卖平 || dir == FutureDirection.卖强平)
            {
                return '2';
            }
            return '0';
        }
        #endregion

        #region 获取价格类型
        /// <summary>
        /// 限价 maps to '0'; 市价 maps to '1' only when IsFutureMarket accepts the market, and
        /// otherwise falls back to '0', as does any other type.
        /// </summary>
        private char GetPriceType(InsPriceType insPriceType, int marketNo)
        {
            switch (insPriceType)
            {
                case InsPriceType.限价:
                    return '0';
                case InsPriceType.市价:
                    if (FutureCommonService.GetService().IsFutureMarket(marketNo))
                    {
                        return '1';
                    }
                    return '0';
                default:
                    return '0';
            }
        }
        #endregion

        #region 组装参数，执行下单
        /// <summary>
        /// Submits once; if risk warnings come back and the user accepts them, it clears the
        /// interaction flag on every detail and submits the same request again. Declining returns
        /// with no result dialog and no reset. The panel is cleared only when at least one result
        /// succeeded.
        /// </summary>
        private void Entrust(List<FutureEntrustDetailConfirmModel> entDetails, DateTime entrustTime)
        {
            try
            {
                FutureEntrustInModel entrustInParam = new FutureEntrustInModel();
                List<FutureEntrustResultConfirmModel> resultEntitys = new List<FutureEntrustResultConfirmModel>();
                List<FutureRiskWarnDetailModel> riskEntitys = new List<FutureRiskWarnDetailModel>();
                entrustInParam.AdviseFlag = CNS_AdviseFlag.CNS_0_自由交易;
                entrustInParam.EntrustType = EntrustType.多个投资计划委托 ;
                entrustInParam.CanSplit = FutureInsParam.Intance.允许拆单;
                //在滑点的时候对委托数据进行随机排序，然后在党委托的时候就下同一个合约的滑点数据的时候并且在同一个可用的范围波动就直接拆单，这样可以保证下出来的单不是一笔大的单
                entDetails = FutureCommonService.GetService().RandomSort(entDetails);

                entrustInParam.EntrustDetails.AddRange(entDetails);
                // The presenter must assign both out lists, so the lists created above are
                // replaced by its results.
                _presenter.Entrust(entrustInParam, out riskEntitys, out resultEntitys);

                if (riskEntitys.Count > 0)
                {
                    if (this.ConfirmRisk(riskEntitys, resultEntitys.Count))
                    {
                        entrustInParam.EntrustDetails.ForEach(p =>
                        {
                            var param = p.EntrsutModel;
                            if (param != null)
                            {
                                param.RiskWarningInteractive = '0';
                            }
                        });
                        // The second call reuses entrustInParam, whose EntrustDetails already hold
                        // the shuffled details.
                        riskEntitys.Clear();
                        resultEntitys.Clear();
                        _presenter.Entrust(entrustInParam, out riskEntitys, out resultEntitys);
                    }
                    else { return; }
                }
                // For results with ErrorNo 0 and 5, hasFailure is true and isNoneSuccess is false,
                // so the dialog opens and the panel is cleared; an empty result list clears
                // nothing and shows nothing.
                bool hasFailure = resultEntitys.Exists(p => p.ErrorNo != 0);
                bool isNoneSuccess = !resultEntitys.Exists(p => p.ErrorNo == 0);

                if (resultEntitys.Count > 0)
                {
                    if (FutureLocalParam.Get().下单成功后弹出提示框 || hasFailure)
                    {
                        //显示结果
                        using (EntrustOrInsResult<FutureEntrustResultConfirmModel> form = new EntrustOrInsResult<FutureEntrustResultConfirmModel>(resultEntitys, "委托结果", false))
                        {
                            form.Unit = "手";
                            form.Active = "委托";
                            form.Noun = "合约";
                            form.ShowDialog(this.FindForm());
                        }
                    }
                }
                if (!isNoneSuccess)
                {
                    this.Clear();
                }
                // btnOrder_Click returns when no confirmed rows remain, so the list has at least
                // one item here.
                GContext.Get<ILogManager>().LogMenu("期货指令交易", string.Format("委托合约<{0}>结束，总共耗时{1}毫秒", entDetails[0].ReportCode, (DateTime.Now - entrustTime).TotalMilliseconds));
            }
            catch (Exception err)
            {
                // The time is logged and the exception is rethrown; btnOrder_Click does not catch
                // it.
                GContext.Get<ILogManager>().LogMenu("期货指令交易", string.Format("委托合约<{0}>出错，总共耗时{1}毫秒", entDetails[0].ReportCode, (DateTime.Now - entrustTime).TotalMilliseconds));
                throw err;
            }
        }
        #endregion

        #region 风险确认
        /// <summary>
        /// Maps every warning into a RuleInfo with fixed unit labels and passes it to RuleJudge
        /// together with the number of results. The last flag is true only when RiskFocus equals
        /// "委托转单证". A true result lets Entrust resubmit.
        /// </summary>
        private bool ConfirmRisk(List<FutureRiskWarnDetailModel> entitys, int iEntrustCount)
        {
            var result = RuleJudge.Judge(entitys.Select(p =>
            {
                return new RuleInfo()
                {
                    FundID = p.EntrustModel.FundId,
                    AssetID = p.EntrustModel.AssetId,
                    CombiID = p.EntrustModel.CombiId,
                    CalcValue = p.RiskModel.CalcValue,
                    EntrustAmount = p.EntrustAmount,
                    EntrustDirection = p.EntrustModel.EntrustDirection,
                    EntrustPrice = p.EntrustModel.EntrustPrice,
                    MarketNo = p.EntrustModel.MarketNo,
                    Remark = p.RiskModel.RemarkShort,
                    ReportCode = p.EntrustModel.ReportCode,
                    RuleID = p.RiskModel.RuleId,
                    RuleSummary = p.RiskModel.RuleSummary,
                    RuleType = p.RiskModel.RuleType,
                    SetValue = p.RiskModel.SetValue,
                    WarnOperation = p.RiskModel.WarnOperation,
                    RiskSerialNo = p.RiskModel.RiskSerialNo,
                    CompareDirection = p.RiskModel.CompareDirection.ToString(),
                    EntrustAmountUnit = "张",
                    EntrustPriceUnit = "元",
                    DisplayUnit = p.RiskModel.DisplayUnit
                };
            }).ToList(), iEntrustCount, false, TriggerRuleSource.Pointing, this.FindForm(), FutureInsParam.Intance.RiskFocus.Equals("委托转单证"));
            return result;
        }
        #endregion
        #endregion

        #region 数量和价格的合并显示

        #region 显示汇总信息
        /// <summary>
        /// Shows row count, total lots and contract value, each formatted with two decimals; a null
        /// context or empty results show the zero-count text and blank totals.
        /// </summary>
        public void SetSummaryPanel()
        {
            var context = FairInsPreviewContext.Instance;
            // Layout is suspended so that the three label updates are laid out once.
            this.SuspendLayout();
            if ((context == null) || (context.PreviewResults == null) || (context.PreviewResults.Count <= 0))
            {
                this.lblCount.Text = "预计委托0条";
                this.lblAmount.Text = string.Empty;
                this.lblBalance.Text = string.Empty;
            }
            else
            {
                this.lblCount.Text = string.Format("预计委托{0}条", context.PreviewResults.Count);
                this.lblAmount.Text = "合计张数：" + NumberHelper.DisplayFormat(context.ActualAmount, NumberDisplayFormat.Next2, "F2");

                this.lblBalance.Text = "预计合约价值：" + NumberHelper.DisplayFormat(Convert.ToDecimal(context.ContractValue), NumberDisplayFormat.Next2, "F2") + "元";
            }
            this.ResumeLayout();
        }
        #endregion
        #endregion

        #region 界面清空操作
        /// <summary>
        /// Returns the panel to its empty state: the inputs are reset, the amount unit goes back to
        /// 张数, the price type to 限价, and the price input is visible again.
        /// </summary>
        public void Clear()
        {
            this.cmb_Contract.ClearStockInfo();
            this.IsPreviewing = false;
            this.cmb_Direction.SelectedIndex = -1;
            this.cmb_Direction.Text = string.Empty;
            this.cmb_Direction.Clear();
            this.cmb_InvestType.SelectedIndex = -1;
            this.cmb_InvestType.Text = string.Empty;
            this.cmb_InvestType.Clear();
            this.drp_AmountType.EnumSelectedSet(InsAmountType.张数);

            this.drp_PriceType.Enabled = true;
            this.drp_PriceType.EnumSelectedSet(InsPriceType.限价);

            this.lbl_AnyPrice.Visible = false;
            this.lbl_AnyPrice.SendToBack();
            this.num_EntrustPrice.Visible = true;
            this.num_EntrustPrice.BringToFront();

            this.num_EntrustPrice.Value = 0;
            this.num_EntrustAmount.Value = 0;
            this.grc_InsEntPreview.DataSource = new List<InsEntrustPreviewViewModel>();

            // Once the shared context is null, the value-changed handlers do nothing until a new
            // context arrives and GeneratePreviewData runs again; the summary below then shows the
            // zero-count text.
            FairInsPreviewContext.Instance = null;
            this.SetSummaryPanel();
        }
        #endregion

        #region 重置操作
        private void btnReset_Click(object sender, EventArgs e)
        {
            this.Clear();
        }
        #endregion

        #region 类型改变事件

        #region 委托价格改变事件
        /// <summary>
        /// Copies amount type, price and amount from the inputs to the context and runs the preview
        /// again; the amount handler below does the same.
        /// </summary>
        private void num_EntrustPrice_ValueChanged(object sender, EventArgs e)
        {
            FairInsPreviewContext context = FairInsPreviewContext.Instance;
            if (context == null)
            {
                return;
            }
            context.InsAmountType = this.drp_AmountType.EnumSelectedGet<InsAmountType>();
            context.EntrustPrice = (double)this.num_EntrustPrice.Value;
            context.EntrustAmount = (double)this.num_EntrustAmount.Value;
            this.GeneratePreviewDataInternal();
        }
        #endregion

        #region 委托数量改变事件
        private void num_EntrustAmount_ValueChanged(object sender, EventArgs e)
        {
            FairInsPreviewContext context = FairInsPreviewContext.Instance;
            if (context == null)
            {
                return;
            }
            context.InsAmountType = this.drp_AmountType.EnumSelectedGet<InsAmountType>();
            context.EntrustPrice = (double)this.num_EntrustPrice.Value;
            context.EntrustAmount = (double)this.num_EntrustAmount.Value;
            this.GeneratePreviewDataInternal();
        }
        #endregion

        #region 成交量选择下拉框选择类型改变事件
        /// <summary>
        /// Converts the current amount to the new unit using the remaining instruction amount. For
        /// example, 25% of 40 remaining becomes 10 lots, and 10 lots of 40 becomes 25%. The value
        /// is read before the range and precision change.
        /// </summary>
        private void drp_AmountType_SelectedIndexChanged(object sender, SplitItemEventArgs e)
        {
            //变更后的选择类型
            var amountType = this.drp_AmountType.EnumSelectedGet<InsAmountType>();
            FairInsPreviewContext context = FairInsPreviewContext.Instance;
            if (amountType == InsAmountType.张数)//如果变化前的选择类型是比例，则切换到张数
            {
                decimal percent = this.num_EntrustAmount.Value;
                this.num_EntrustAmount.DecimalPlaces = 0;
                this.num_EntrustAmount.Increment = 1;
                if (context != null)
                {
                    // Lots are capped at the remaining amount, or at 99999999 when there is no
                    // context.
                    this.num_EntrustAmount.Maximum = (decimal)context.InsRemainAmount;
                }
                else
                {
                    this.num_EntrustAmount.Maximum = 99999999;
                }
                this.num_EntrustAmount.MaxAllow = true;
                this.num_EntrustAmount.Minimum = 0;
                this.num_EntrustAmount.MinAllow = true;
                this.num_EntrustAmount.NumericUpDownUnit = "张";
                // With no context or nothing remaining, the amount is zeroed and the saved unit is
                // not updated.
                if (context == null || context.InsRemainAmount <= 0)
                {
                    this.num_EntrustAmount.Value = 0;
                    return;
                }
                if (context == null)
                {
                    this.num_EntrustAmount.Value = 0;
                }
                else
                {
                    // percent is at most 100, so the result never exceeds the new maximum.
                    this.num_EntrustAmount.Value = (decimal)context.InsRemainAmount * percent / 100m;
                }
                FutureInsParam.Intance.InsAmountType = InsAmountType.张数;
            }
            else//如果变化前的选择类型是张数，则切换到比例
            {
                decimal lots = this.num_EntrustAmount.Value;
                this.num_EntrustAmount.DecimalPlaces = 2;
                this.num_EntrustAmount.Increment = (decimal)0.01;
                this.num_EntrustAmount.Maximum = 100;
                this.num_EntrustAmount.MaxAllow = true;
                this.num_EntrustAmount.Minimum = 0;
                this.num_EntrustAmount.MinAllow = true;
                this.num_EntrustAmount.NumericUpDownUnit = "%";
                if (context == null || context.InsRemainAmount <= 0)
                {
                    this.num_EntrustAmount.Value = 0;
                    return;
                }
                if (context == null || context.InsRemainAmount == 0)
                {
                    this.num_EntrustAmount.Value = 0;
                }
                else
                {
                    // lots never exceed the remaining amount in lots mode, so the result stays
                    // within 0 to 100.
                    this.num_EntrustAmount.Value = lots / (decimal)context.InsRemainAmount * 100;
                }
                FutureInsParam.Intance.InsAmountType = InsAmountType.比例;
            }
        }
        #endregion

        #region 指定价格下拉框选择类型改变事件
        /// <summary>
        /// Switches the price input between a number and the 任意价 label, copies the type into the
        /// context and runs the preview again; it does nothing without a valid contract.
        /// </summary>
        private void drp_PriceType_SelectedIndexChanged(object sender, SplitItemEventArgs e)
        {
            var context = FairInsPreviewContext.Instance;
            var stock = this.cmb_Contract.StandardContract;
            if (stock == null || !FutureCommonService.GetService().CheckContractValidNS(stock.ReportCode, stock.MarketNo))
            {
                return;
            }
            InsPriceType priceType = this.drp_PriceType.EnumSelectedGet<InsPriceType>();
            if (priceType == InsPriceType.市价)
            {
                // A market that does not support 市价 shows a tip and is put back to 限价.
                if (!FutureCommonService.GetService().SupportMarketPrice(stock.MarketNo))
                {
                    OMsgBoxUtility.ShowTips(this.FindForm(), "该合约市场不支持市价", true);
                    this.drp_PriceType.EnumSelectedSet(InsPriceType.限价);
                    return;
                }
                this.num_EntrustPrice.SendToBack();
                this.num_EntrustPrice.Visible = false;
                // Zero price under 市价 matches the price check in btnOrder_Click and the price
                // validation, which both skip 市价.
                this.num_EntrustPrice.Value = 0;
                this.lbl_AnyPrice.BringToFront();
                this.lbl_AnyPrice.Visible = true;
            }
            else
            {
                this.num_EntrustPrice.BringToFront();
                this.num_EntrustPrice.Visible = true;
                if (context != null)
                {
                    // Returning to a limit price restores the instruction's InsPrice, not the
                    // quoted default chosen in GeneratePreviewData.
                    this.num_EntrustPrice.Value = (decimal)context.InsPrice;
                }
                this.lbl_AnyPrice.SendToBack();
                this.lbl_AnyPrice.Visible = false;
            }
            // In design mode the preview is skipped and the context is left unchanged.
            if (FormHelper.IsDesignMode())
            {
                return;
            }
            if (context != null)
            {
                context.PriceType = priceType;
            }
            this.GeneratePreviewDataInternal();
        }
        #endregion

        #region 成交量选择单击切换事件
        /// <summary>
        /// A click flips the unit; the lots/percent conversion is done in
        /// drp_AmountType_SelectedIndexChanged.
        /// </summary>
        private void drp_AmountType_Click(object sender, EventArgs e)
        {
            var type = this.drp_AmountType.EnumSelectedGet<InsAmountType>();
            if (type == InsAmountType.比例)
            {
                this.drp_AmountType.EnumSelectedSet(InsAmountType.张数);
            }
            else
            {
                this.drp_AmountType.EnumSelectedSet(InsAmountType.比例);
            }
        }
        #endregion

        #region 价格类型单击切换事件
        private void drp_PriceType_Click(object sender, EventArgs e)
        {
            if (!this.drp_AmountType.Enabled)
            {
                return;
            }
            // Flips between 限价 and 市价; the selection-changed handler decides whether 市价 is
            // allowed.
            InsPriceType priceType = this.drp_PriceType.EnumSelectedGet<InsPriceType>();
            if (priceType == InsPriceType.限价)
            {
                this.drp_PriceType.EnumSelectedSet(InsPriceType.市价);
            }
            else
            {
                this.drp_PriceType.EnumSelectedSet(InsPriceType.限价);
            }
        }
        #endregion
        #endregion

        #region 其它操作
        #region 设置操作
        /// <summary>
        /// After OK the options are saved and reloaded, so later previews and orders read the new
        /// FutureInsParam values, such as the second-confirmation and split-order settings.
        /// </summary>
        private void btnSet_Click(object sender, EventArgs e)
        {
            using (InsOptionForm form = new InsOptionForm(FutureInsUtil.默认设置区域Key))
            {
                if (form.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    FutureInsParam.Intance.Save();
                    FutureInsParam.Intance.RefreshLocalParam();
                }
            }
        }
        #endregion
        #region 鼠标响应操作
        #region 委托价格获取到焦点延时的选中光标最小单位之前的字符
        /// <summary>
        /// Selects only the last character of IsText; for example, "3500.0" selects the final "0".
        /// An empty text selects nothing.
        /// </summary>
        private void num_EntrustPrice_Enter(object sender, EventArgs e)
        {
            if (sender != null)
            {
                OLabelNumericUpDown labelNumericUpDown = sender as OLabelNumericUpDown;
                if (labelNumericUpDown != null)
                {
                    if (labelNumericUpDown.IsText.Length > 0)
                    {
                        labelNumericUpDown.Select(labelNumericUpDown.IsText.Length - 1, 1);
                    }
                }
            }
        }
        #endregion

        #region 委托价格画面上点击时记录坐标
        private void num_EntrustPrice_MouseDown(object sender, MouseEventArgs e)
        {
            start = new Point(e.X, e.Y);
        }
        #endregion

        #region 委托价格画面上点击抬起时判断坐标是否和按下时相同
        /// <summary>
        /// Same position as mouse-down with the left button counts as a plain click and repeats the
        /// entry selection; a drag keeps the user's own selection.
        /// </summary>
        private void num_EntrustPrice_MouseUp(object sender, MouseEventArgs e)
        {
            if ((start.X == e.X) && (start.Y == e.Y) && (e.Button == MouseButtons.Left))
            {
                if (sender != null)
                {
                    OLabelNumericUpDown labelNumericUpDown = sender as OLabelNumericUpDown;
                    if (labelNumericUpDown != null)
                    {
                        if (labelNumericUpDown.IsText.Length > 0)
                        {
                            labelNumericUpDown.Select(labelNumericUpDown.IsText.Length - 1, 1);
                        }
                    }
                }
            }
        }
        #endregion
        #endregion

        #region 数据验证
        #region 委托价格验证事件
        /// <summary>
        /// Only a 限价 price must be positive; under 市价 the hidden input holds 0 and passes.
        /// </summary>
        private void num_EntrustPrice_HSValidating(object sender, HSUCF.Controls.HSValidatingEventArgs e)
        {
            InsPriceType priceType = this.drp_PriceType.EnumSelectedGet<InsPriceType>();
            if (priceType == InsPriceType.限价)
            {
                decimal price = this.num_EntrustPrice.Value;
                if (price <= 0)
                {
                    e.ErrorMessage = "请输入大于0的委托价格";
                    e.Result = false;
                }
            }
        }
        #endregion

        #region 委托数量验证事件
        /// <summary>
        /// The check applies in both units, so 0 lots and 0% both fail.
        /// </summary>
        private void num_EntrustAmount_HSValidating(object sender, HSUCF.Controls.HSValidatingEventArgs e)
        {
            decimal amount = this.num_EntrustAmount.Value;
            if (amount <= 0)
            {
                e.ErrorMessage = "请输入大于0的委托数量";
                e.Result = false;
            }
        }
        #endregion

        #region 买卖方向验证事件
        /// <summary>
        /// 默认值 is the direction InitializeComponent assigns, so the user must end up with a real
        /// direction.
        /// </summary>
        private void cmb_Direction_HSValidating(object sender, HSUCF.Controls.HSValidatingEventArgs e)
        {
            if (this.cmb_Direction.Direction == FutureDirection.默认值)
            {
                e.ErrorMessage = "请选择买卖方向";
                e.Result = false;
            }
        }
        #endregion

        #region 合约验证事件
        /// <summary>
        /// Fails for an empty contract and for any contract that CheckContractValidNS rejects.
        /// </summary>
        private void cmb_Contract_HSValidating(object sender, HSUCF.Controls.HSValidatingEventArgs e)
        {
            var stock = this.cmb_Contract.StandardContract;
            if (stock == null || !FutureCommonService.GetService().CheckContractValidNS(stock.ReportCode, stock.MarketNo))
            {
                e.ErrorMessage = "请选择香港期货合约";
                e.Result = false;
            }
        }
        #endregion

        #region 投资类型验证事件
        /// <summary>
        /// Registered in the "order" group but adds no check, so the invest type always passes
        /// here.
        /// </summary>
        private void cmb_InvestType_HSValidating(object sender, HSUCF.Controls.HSValidatingEventArgs e)
        {
        }

        #endregion

        #endregion

        #endregion

        #region 组件设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the controls and registers the inputs in the "order" group. It also
        /// wires the change, click and validation handlers; the price input's focus and mouse
        /// handlers are attached in Init instead. Docked controls added later are docked first, so
        /// the Fill grid, added first, takes the space left between the top and bottom panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.orderPanel = new OPanel();
            this.cmb_Direction = new ComboFutureDirection();
            this.num_EntrustAmount = new OLabelNumericUpDown();
            this.drp_AmountType = new OFlatSplitButton();
            this.num_EntrustPrice = new OLabelNumericUpDown();
            this.drp_PriceType = new OFlatSplitButton();
            this.separateLabel4 = new OSeparateLabel();
            this.cmb_InvestType = new ComboInvestType();
            this.cmb_Contract = new ComboFuturesContract();
            this.lbl_AnyPrice = new OLabel();
            this.toolsPanel = new OPanel();
            this.btnSet = new OButton();
            this.btnOrder = new OFlatButtonH30();
            this.btnReset = new OFlatButtonH30();
            this.summaryPanel = new OPanel();
            this.lblBalance = new OLabel();
            this.lblAmount = new OLabel();
            this.lblCount = new OLabel();
            this.pic_Sum = new OPictureBox();
            this.label2 = new OLabel();
            this.h3SeparateLabel1 = new OSeparateLabel();
            this.lbl_bottom = new OSeparateLabel();
            this.lbl_gridTop = new OSeparateLabel();
            this.lbl_gridBottom = new OSeparateLabel();
            this.grc_InsEntPreview = new OGridControl();
            this.grv_InsEntPreview = new OGridView();
            this.comboFuturesContract1 = new ComboFuturesContract();
            this.orderPanel.SuspendLayout();
            this.toolsPanel.SuspendLayout();
            this.summaryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_Sum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grc_InsEntPreview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grv_InsEntPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // orderPanel
            // 
            this.orderPanel.Controls.Add(this.cmb_Direction);
            this.orderPanel.Controls.Add(this.num_EntrustAmount);
            this.orderPanel.Controls.Add(this.drp_AmountType);
            this.orderPanel.Controls.Add(this.num_EntrustPrice);
            this.orderPanel.Controls.Add(this.drp_PriceType);
            this.orderPanel.Controls.Add(this.separateLabel4);
            this.orderPanel.Controls.Add(this.cmb_InvestType);
            this.orderPanel.Controls.Add(this.cmb_Contract);
            this.orderPanel.Controls.Add(this.lbl_AnyPrice);
            this.orderPanel.Dock = DockStyle.Top;
            this.orderPanel.Location = new Point(0, 0);
            this.orderPanel.Name = "orderPanel";
            this.orderPanel.Size = new Size(572, 114);
            this.orderPanel.TabIndex = 0;
            // 
            // cmb_Direction
            // 
            this.cmb_Direction.Direction = FutureDirection.默认值;
            this.cmb_Direction.DirectionNo = -1;
            this.cmb_Direction.Font = new Font("微软雅黑", 10F);
            this.cmb_Direction.KeyName = "EntrustDirection";
            this.cmb_Direction.LabelText = "买卖方向";
            this.cmb_Direction.Location = new Point(8, 43);
            this.cmb_Direction.Name = "cmb_Direction";
            this.cmb_Direction.Size = new Size(264, 28);
            this.cmb_Direction.TabIndex = 1;
            this.btnOrder.SetValidateGroup(this.cmb_Direction, "order");
            this.cmb_Direction.VisibleColumnNames = "DirectionName";
            this.cmb_Direction.HSValidating += new EventHandler<HSValidatingEventArgs>(this.cmb_Direction_HSValidating);
            // 
            // num_EntrustAmount
            // 
            this.num_EntrustAmount.DataRangeType = NumericRangeType.Custom;
            this.num_EntrustAmount.ErrorMessage = "输入值超出范围";
            this.num_EntrustAmount.Font = new Font("微软雅黑", 10F);
            this.num_EntrustAmount.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.num_EntrustAmount.LabelText = "数值";
            this.num_EntrustAmount.LabelUnitWidth = 24;
            this.num_EntrustAmount.LabelWidth = 0;
            this.num_EntrustAmount.Location = new Point(366, 44);
            this.num_EntrustAmount.MaxAllow = true;
            this.num_EntrustAmount.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.num_EntrustAmount.Minimum = new decimal(new int[] { -1, -1, -1, -2147483648 });
            this.num_EntrustAmount.Mode = NumericUpDownMode.Normal;
            this.num_EntrustAmount.Name = "num_EntrustAmount";
            this.num_EntrustAmount.NumericUpDownForeColor = Color.FromArgb(221, 221, 221);
            this.num_EntrustAmount.NumericUpDownUnit = "张";
            this.num_EntrustAmount.Size = new Size(191, 28);
            this.num_EntrustAmount.TabIndex = 6;
            this.num_EntrustAmount.ThousandsSeparator = true;
            this.btnOrder.SetValidateGroup(this.num_EntrustAmount, "order");
            this.num_EntrustAmount.HSValidating += new EventHandler<HSValidatingEventArgs>(this.num_EntrustAmount_HSValidating);
            this.num_EntrustAmount.ValueChanged += new EventHandler(this.num_EntrustAmount_ValueChanged);
            // 
            // drp_AmountType
            // 
            this.drp_AmountType.FlatSplitButtonStyle = OFlatSplitButtonStyle.Flat;
            this.drp_AmountType.Font = new Font("微软雅黑", 10F);
            this.drp_AmountType.Location = new Point(295, 44);
            this.drp_AmountType.MinimumSize = new Size(0, 26);
            this.drp_AmountType.Name = "drp_AmountType";
            this.drp_AmountType.Size = new Size(65, 28);
            this.drp_AmountType.TabIndex = 5;
            this.drp_AmountType.TabStop = false;
            this.drp_AmountType.Text = "张数";
            this.drp_AmountType.SelectedIndexChanged += new EventHandler<SplitItemEventArgs>(this.drp_AmountType_SelectedIndexChanged);
            this.drp_AmountType.Click += new EventHandler(this.drp_AmountType_Click);
            // 
            // num_EntrustPrice
            // 
            this.num_EntrustPrice.DataRangeType = NumericRangeType.Custom;
            this.num_EntrustPrice.DecimalPlaces = 2;
            this.num_EntrustPrice.ErrorMessage = "输入值超出范围";
            this.num_EntrustPrice.Font = new Font("微软雅黑", 10F);
            this.num_EntrustPrice.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.num_EntrustPrice.LabelText = "数值";
            this.num_EntrustPrice.LabelUnitWidth = 24;
            this.num_EntrustPrice.LabelWidth = 0;
            this.num_EntrustPrice.Location = new Point(366, 11);
            this.num_EntrustPrice.MaxAllow = true;
            this.num_EntrustPrice.Maximum = new decimal(new int[] { 99999999, 0, 0, 0 });
            this.num_EntrustPrice.Minimum = new decimal(new int[] { 99999999, 0, 0, -2147483648 });
            this.num_EntrustPrice.Mode = NumericUpDownMode.Normal;
            this.num_EntrustPrice.Name = "num_EntrustPrice";
            this.num_EntrustPrice.NumericUpDownForeColor = Color.FromArgb(221, 221, 221);
            this.num_EntrustPrice.Size = new Size(191, 28);
            this.num_EntrustPrice.TabIndex = 4;
            this.num_EntrustPrice.ThousandsSeparator = true;
            this.btnOrder.SetValidateGroup(this.num_EntrustPrice, "order");
            this.num_EntrustPrice.HSValidating += new EventHandler<HSValidatingEventArgs>(this.num_EntrustPrice_HSValidating);
            this.num_EntrustPrice.ValueChanged += new EventHandler(this.num_EntrustPrice_ValueChanged);
            // 
            // drp_PriceType
            // 
            this.drp_PriceType.FlatSplitButtonStyle = OFlatSplitButtonStyle.Flat;
            this.drp_PriceType.Font = new Font("微软雅黑", 10F);
            this.drp_PriceType.Location = new Point(295, 10);
            this.drp_PriceType.MinimumSize = new Size(0, 26);
            this.drp_PriceType.Name = "drp_PriceType";
            this.drp_PriceType.Size = new Size(65, 28);
            this.drp_PriceType.TabIndex = 3;
            this.drp_PriceType.TabStop = false;
            this.drp_PriceType.Text = "限价";
            this.drp_PriceType.SelectedIndexChanged += new EventHandler<SplitItemEventArgs>(this.drp_PriceType_SelectedIndexChanged);
            this.drp_PriceType.Click += new EventHandler(this.drp_PriceType_Click);
            // 
            // separateLabel4
            // 
            this.separateLabel4.Location = new Point(287, 10);
            this.separateLabel4.Name = "separateLabel4";
            this.separateLabel4.SeparateDirection = SeparateDirection.Vertical;
            this.separateLabel4.SeparateLine3 = OBorderColorStyle.Separator;
            this.separateLabel4.SeparateLineDashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            this.separateLabel4.SeparateLineDashStyle1 = System.Drawing.Drawing2D.DashStyle.Dash;
            this.separateLabel4.Size = new Size(1, 95);
            this.separateLabel4.TabIndex = 94;
            this.separateLabel4.UseBorderColorStyle = true;
            // 
            // cmb_InvestType
            // 
            this.cmb_InvestType.Font = new Font("微软雅黑", 10F);
            this.cmb_InvestType.InvestTypeValue = '\0';
            this.cmb_InvestType.KeyName = "InvestType";
            this.cmb_InvestType.LabelText = "投资类型";
            this.cmb_InvestType.Location = new Point(9, 78);
            this.cmb_InvestType.Name = "cmb_InvestType";
            this.cmb_InvestType.ReadOnly = true;
            this.cmb_InvestType.Size = new Size(264, 28);
            this.cmb_InvestType.TabIndex = 2;
            this.btnOrder.SetValidateGroup(this.cmb_InvestType, "order");
            this.cmb_InvestType.VisibleColumnNames = "InvestTypeName";
            this.cmb_InvestType.HSValidating += new EventHandler<HSValidatingEventArgs>(this.cmb_InvestType_HSValidating);
            // 
            // cmb_Contract
            // 
            this.cmb_Contract.EmptyTextTip1 = null;
            this.cmb_Contract.EmptyTextTip2 = null;
            this.cmb_Contract.EnableInstantValidation = false;
            this.cmb_Contract.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.cmb_Contract.Location = new Point(9, 10);
            this.cmb_Contract.Margin = new Padding(0);
            this.cmb_Contract.Name = "cmb_Contract";
            this.cmb_Contract.OrderMode = FuturesOrderMode.Normal;
            this.cmb_Contract.ReadOnly = true;
            this.cmb_Contract.Size = new Size(264, 28);
            this.cmb_Contract.TabIndex = 0;
            this.btnOrder.SetValidateGroup(this.cmb_Contract, "order");
            this.cmb_Contract.HSValidating += new EventHandler<HSValidatingEventArgs>(this.cmb_Contract_HSValidating);
            // 
            // lbl_AnyPrice
            // 
            this.lbl_AnyPrice.Location = new Point(372, 12);
            this.lbl_AnyPrice.Name = "lbl_AnyPrice";
            this.lbl_AnyPrice.Padding = new Padding(0, 6, 0, 0);
            this.lbl_AnyPrice.Size = new Size(161, 23);
            this.lbl_AnyPrice.TabIndex = 100;
            this.lbl_AnyPrice.Text = "任意价";
            this.lbl_AnyPrice.Visible = false;
            // 
            // toolsPanel
            // 
            this.toolsPanel.BackColorStyle = PnlBackColorEnum.ToolBar;
            this.toolsPanel.Controls.Add(this.btnSet);
            this.toolsPanel.Controls.Add(this.btnOrder);
            this.toolsPanel.Controls.Add(this.btnReset);
            this.toolsPanel.Dock = DockStyle.Bottom;
            this.toolsPanel.Location = new Point(0, 381);
            this.toolsPanel.Name = "toolsPanel";
            this.toolsPanel.Size = new Size(572, 37);
            this.toolsPanel.TabIndex = 3;
            // 
            // btnSet
            // 
            this.btnSet.ButtonStyle = OButtonStyle.Setting;
            this.btnSet.Location = new Point(366, 7);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new Size(32, 24);
            this.btnSet.TabIndex = 2;
            this.btnSet.TabStop = false;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            // 
            // btnOrder
            // 
            this.btnOrder.EButtonType = EButtonTypeH30.Primary;
            this.btnOrder.EnabledValidate = true;
            this.btnOrder.Font = new Font("微软雅黑", 10F);
            this.btnOrder.Location = new Point(481, 3);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.Size = new Size(76, 30);
            this.btnOrder.TabIndex = 0;
            this.btnOrder.Text = "下单";
            this.btnOrder.ValidateGroup = "order";
            this.btnOrder.Click += new EventHandler(this.btnOrder_Click);
            // 
            // btnReset
            // 
            this.btnReset.EButtonType = EButtonTypeH30.Normal;
            this.btnReset.Font = new Font("微软雅黑", 10F);
            this.btnReset.Location = new Point(399, 3);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(76, 30);
            this.btnReset.TabIndex = 1;
            this.btnReset.Text = "重置";
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            // 
            // summaryPanel
            // 
            this.summaryPanel.BackColorStyle = PnlBackColorEnum.ToolBar;
            this.summaryPanel.Controls.Add(this.lblBalance);
            this.summaryPanel.Controls.Add(this.lblAmount);
            this.summaryPanel.Controls.Add(this.lblCount);
            this.summaryPanel.Controls.Add(this.pic_Sum);
            this.summaryPanel.Controls.Add(this.label2);
            this.summaryPanel.Controls.Add(this.h3SeparateLabel1);
            this.summaryPanel.Dock = DockStyle.Bottom;
            this.summaryPanel.Location = new Point(0, 346);
            this.summaryPanel.Name = "summaryPanel";
            this.summaryPanel.Size = new Size(572, 34);
            this.summaryPanel.TabIndex = 2;
            // 
            // lblBalance
            // 
            this.lblBalance.Font = new Font("微软雅黑", 9F);
            this.lblBalance.Location = new Point(350, 10);
            this.lblBalance.Name = "lblBalance";
            this.lblBalance.Padding = new Padding(0, 0, 10, 0);
            this.lblBalance.Size = new Size(219, 18);
            this.lblBalance.TabIndex = 19;
            // 
            // lblAmount
            // 
            this.lblAmount.Font = new Font("微软雅黑", 9F);
            this.lblAmount.Location = new Point(190, 10);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Padding = new Padding(0, 0, 6, 0);
            this.lblAmount.RightToLeft = RightToLeft.No;
            this.lblAmount.Size = new Size(160, 18);
            this.lblAmount.TabIndex = 20;
            // 
            // lblCount
            // 
            this.lblCount.Font = new Font("微软雅黑", 9F);
            this.lblCount.Location = new Point(54, 10);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new Size(139, 18);
            this.lblCount.TabIndex = 18;
            this.lblCount.Text = "预计委托0条";
            // 
            // pic_Sum
            // 
            this.pic_Sum.BackColorStyle = PictureBoxBackColorStyle.Transparent;
            this.pic_Sum.ImageStyle = OSkinManager.ImageSetEnum.无;
            this.pic_Sum.Location = new Point(41, 0);
            this.pic_Sum.Margin = new Padding(0);
            this.pic_Sum.Name = "pic_Sum";
            this.pic_Sum.Size = new Size(12, 34);
            this.pic_Sum.TabIndex = 17;
            this.pic_Sum.TabStop = false;
            // 
            // label2
            // 
            this.label2.Font = new Font("微软雅黑", 9F);
            this.label2.Location = new Point(13, 10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(33, 15);
            this.label2.TabIndex = 16;
            this.label2.Text = "汇总";
            // 
            // h3SeparateLabel1
            // 
            this.h3SeparateLabel1.Location = new Point(7, 12);
            this.h3SeparateLabel1.Margin = new Padding(0);
            this.h3SeparateLabel1.Name = "h3SeparateLabel1";
            this.h3SeparateLabel1.SeparateDirection = SeparateDirection.Vertical;
            this.h3SeparateLabel1.SeparateLine = OBorderColorStyle.Highlight;
            this.h3SeparateLabel1.SeparateLine2 = OBorderColorStyle.Highlight;
            this.h3SeparateLabel1.SeparateLine3 = OBorderColorStyle.Highlight;
            this.h3SeparateLabel1.Size = new Size(2, 12);
            this.h3SeparateLabel1.TabIndex = 15;
            this.h3SeparateLabel1.UseBorderColorStyle = true;
            // 
            // lbl_bottom
            // 
            this.lbl_bottom.Dock = DockStyle.Bottom;
            this.lbl_bottom.Location = new Point(0, 380);
            this.lbl_bottom.Name = "lbl_bottom";
            this.lbl_bottom.SeparateLine3 = OBorderColorStyle.Separator;
            this.lbl_bottom.Size = new Size(572, 1);
            this.lbl_bottom.TabIndex = 101;
            this.lbl_bottom.UseBorderColorStyle = true;
            // 
            // lbl_gridTop
            // 
            this.lbl_gridTop.Dock = DockStyle.Top;
            this.lbl_gridTop.Location = new Point(0, 114);
            this.lbl_gridTop.Name = "lbl_gridTop";
            this.lbl_gridTop.SeparateLine3 = OBorderColorStyle.Separator;
            this.lbl_gridTop.Size = new Size(572, 1);
            this.lbl_gridTop.TabIndex = 102;
            this.lbl_gridTop.UseBorderColorStyle = true;
            // 
            // lbl_gridBottom
            // 
            this.lbl_gridBottom.Dock = DockStyle.Bottom;
            this.lbl_gridBottom.Location = new Point(0, 345);
            this.lbl_gridBottom.Name = "lbl_gridBottom";
            this.lbl_gridBottom.SeparateLine3 = OBorderColorStyle.Separator;
            this.lbl_gridBottom.Size = new Size(572, 1);
            this.lbl_gridBottom.TabIndex = 103;
            this.lbl_gridBottom.UseBorderColorStyle = true;
            // 
            // grc_InsEntPreview
            // 
            this.grc_InsEntPreview.Dock = DockStyle.Fill;
            this.grc_InsEntPreview.Location = new Point(0, 115);
            this.grc_InsEntPreview.MainView = this.grv_InsEntPreview;
            this.grc_InsEntPreview.Name = "grc_InsEntPreview";
            this.grc_InsEntPreview.Size = new Size(572, 230);
            this.grc_InsEntPreview.TabIndex = 1;
            this.grc_InsEntPreview.TabStop = false;
            this.grc_InsEntPreview.UseDisabledStatePainter = false;
            this.grc_InsEntPreview.ViewCollection.AddRange(new BaseView[] {
            this.grv_InsEntPreview});
            // 
            // grv_InsEntPreview
            // 
            this.grv_InsEntPreview.GridControl = this.grc_InsEntPreview;
            this.grv_InsEntPreview.IsCustomSort = false;
            this.grv_InsEntPreview.Name = "grv_InsEntPreview";
            this.grv_InsEntPreview.OFindControlView = null;
            this.grv_InsEntPreview.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.grv_InsEntPreview.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grv_InsEntPreview.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grv_InsEntPreview.RefreshDataAction = null;
            // 
            // comboFuturesContract1
            // 
            this.comboFuturesContract1.EmptyTextTip1 = null;
            this.comboFuturesContract1.EmptyTextTip2 = null;
            this.comboFuturesContract1.EnableInstantValidation = false;
            this.comboFuturesContract1.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.comboFuturesContract1.Location = new Point(9, 10);
            this.comboFuturesContract1.Margin = new Padding(0);
            this.comboFuturesContract1.Name = "comboFuturesContract1";
            this.comboFuturesContract1.OrderMode = FuturesOrderMode.Normal;
            this.comboFuturesContract1.Size = new Size(228, 28);
            this.comboFuturesContract1.TabIndex = 0;
            // 
            // FutureFairEntrustPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grc_InsEntPreview);
            this.Controls.Add(this.lbl_gridBottom);
            this.Controls.Add(this.lbl_gridTop);
            this.Controls.Add(this.summaryPanel);
            this.Controls.Add(this.lbl_bottom);
            this.Controls.Add(this.toolsPanel);
            this.Controls.Add(this.orderPanel);
            this.Font = new Font("微软雅黑", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Name = "FutureFairEntrustPanel";
            this.Size = new Size(572, 418);
            this.orderPanel.ResumeLayout(false);
            this.toolsPanel.ResumeLayout(false);
            this.summaryPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_Sum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grc_InsEntPreview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grv_InsEntPreview)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
