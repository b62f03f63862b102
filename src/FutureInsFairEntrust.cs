/*
 * Builds a trading screen for fair-value (公允) futures instructions. An instruction grid sits on
 * top; below it are a market depth panel, an entry panel and three tabs of order, report and deal
 * queries. Double-clicking instruction rows gathers the matching open instructions into
 * FairInsPreviewContext, marks them read through the async manager and points the depth panel at
 * that contract. Clicking a depth price then copies it into the entry panel while a preview is
 * open. The query panels are built only when their tab is first shown, keep only commodity-futures
 * rows of the logged-in operator, and follow FutureInsParam changes until Dispose unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using O.Common.Public;
using O.DerCommon;
using O.BizControl.GridControls;
using O.BizControl.Derivative;
using O.BizControl;
using HSUCF.Controls;
using O.Common.GlobalContext;
using O.Common.LogicServiceDE;
using O.BizCommon.Cache;
using O.Menu.Ins.DerCommon;
using O.BizCommon.DerCache;
using IClientCacheReader = O.BizCommon.Cache.IClientCacheReader;
using O.BizControl.BaseControl;
using O.Common.Thread;

namespace O.Menu.Trade.FutureIns
{
    /// <summary>
    /// 公允指令交易控件
    /// </summary>
    [System.ComponentModel.ToolboxItem(true)]
    public class FutureInsFairEntrust : OUserControl
    {
        #region 变量控件
        /// <summary>
        /// Asyn 管理
        /// </summary>
        private AsyncManager _asynManager;

        /// <summary>
        /// Entrust status codes whose rows the 委托 tab keeps; orderQryPanel_CacheFiltering drops any
        /// row whose status is not in this array.
        /// </summary>
        private readonly char[] orderPanelShownStatus;
        /// <summary>
        /// Entrust status codes kept by the 报单 tab; every code in orderPanelShownStatus is also
        /// here, so the 报单 tab shows a superset of the 委托 tab's statuses.
        /// </summary>
        private readonly char[] entPanelShownStatus;

        /// <summary>
        /// 委托Panel
        /// </summary>
        OrderTreeQueryPanel orderQryPanel;
        /// <summary>
        /// 报单Panel
        /// </summary>
        EntrustTreeQueryPanel entrustQryPanel;
        /// <summary>
        /// 成交Panel
        /// </summary>
        DealQueryPanel dealQryPanel;

        /// <summary>
        /// Designer container; Dispose releases it only when disposing is true and it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private OSplitContainer oSplitContainer1;
        /// <summary>
        /// Market depth panel; its price clicks are routed to orderPanel by
        /// pankouPanel_PanKouPriceClickEvent, and its model is replaced on every accepted
        /// double-click.
        /// </summary>
        private FuturePankouPanel pankouPanel;
        private OSeparateLabel oSeparateLabel1;
        private OSeparateLabel oSeparateLabel2;
        /// <summary>
        /// Entry panel that shows the preview built from the double-clicked instructions; it is
        /// cleared when the selection spans more than one contract.
        /// </summary>
        private FutureFairEntrustPanel orderPanel;
        private OTabControl tabcontrol;
        private System.Windows.Forms.TabPage tab_Ent;
        private System.Windows.Forms.TabPage tab_Deal;
        /// <summary>
        /// Instruction grid in the top half; it raises the double-click event, and its DataSource
        /// is scanned by GetInsStocksForEntrust.
        /// </summary>
        private FuturePackageInsPanel insPanel;
        private System.Windows.Forms.TabPage tab_Order;
        #endregion

        #region 构造函数
        /// <summary>
        /// 公允指令交易控件
        /// </summary>
        public FutureInsFairEntrust()
        {
            // Both status sets are filled before InitializeComponent, so they already exist when
            // any filter can run.
            orderPanelShownStatus = new char[] { '1', '2', '3', '4', '6', 'a' };
            entPanelShownStatus = new char[] { '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a' };

            InitializeComponent();
        }
        #endregion

        #region OnLoad
        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // In the designer, Init is skipped, so no services are reached and no events are
            // wired.
            if (FormHelper.IsDesignMode())
            {
                return;
            }
            Init();
        }
        #endregion

        #region Init
        /// <summary>
        /// 初始化
        /// </summary>
        void Init()
        {
            // 初始化异步线程
            _asynManager = new AsyncManager(p => OMsgBoxUtility.ShowException(FindForm(), p, false));

            // Type and trade mode are set before insPanel.Init, overriding the 普通 type that
            // InitializeComponent assigns.
            insPanel.InsTradeMode = true;
            insPanel.InsPanelType = InsPanelType.公允;
            insPanel.Init();
            insPanel.InsFairGridDoubleClickEvent += insPanel_InsFairGridDoubleClickEvent;
            pankouPanel.Init();
            pankouPanel.PanKouPriceClickEvent += new FuturePankouPanel.PanKouPriceClickDel(pankouPanel_PanKouPriceClickEvent);
            orderPanel.Init();

            // The handler is called once by hand with null arguments, which it ignores, so the
            // initially selected tab builds its panel without waiting for a tab change.
            tabcontrol.SelectedIndexChanged += tabcontrol_SelectedIndexChanged;
            tabcontrol_SelectedIndexChanged(null, null);
            // The instruction grid loads only after its double-click handler is attached and the
            // first tab panel exists.
            insPanel.LoadData();

            // Subscribed here and removed in Dispose, so the param object stops calling this
            // control once it is disposed.
            FutureInsParam.Intance.ParamChangedEvent += Intance_ParamChangedEvent;
        }

        /// <summary>
        /// Builds each tab's panel and loads its data once, on the first selection of that tab;
        /// later selections find the field set and do nothing, since the panel keeps itself
        /// current.
        /// </summary>
        void tabcontrol_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabcontrol.SelectedTab == tab_Order)
            {
                if (orderQryPanel == null)
                {
                    OrderPanelInit();
                    orderQryPanel.LoadData();
                }
                
            }
            else if (tabcontrol.SelectedTab == tab_Ent)
            {
                if (entrustQryPanel == null)
                {
                    EntrustPanelInit();
                    entrustQryPanel.LoadData();
                }
            }
            else if (tabcontrol.SelectedTab == tab_Deal)
            {
                if (dealQryPanel == null)
                {
                    DealPanelInit();
                    dealQryPanel.LoadData();
                }
            }
        }

        /// <summary>
        /// 委托Panel初始化
        /// </summary>
        void OrderPanelInit()
        {
            // Guard that makes repeated calls harmless; only the first call creates the panel.
            if (orderQryPanel != null)
                return;

            try
            {
                // Layout is suspended while the new panel is added and configured, and resumed on
                // both the success and the exception paths.
                SuspendLayout();

                orderQryPanel = new OrderTreeQueryPanel();
                tab_Order.Controls.Add(orderQryPanel);
                orderQryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                orderQryPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                orderQryPanel.Location = new System.Drawing.Point(0, 0);
                orderQryPanel.Name = "orderQryPanel";
                orderQryPanel.Size = new System.Drawing.Size(409, 328);
                orderQryPanel.TabIndex = 0;
                orderQryPanel.TreeGridName = "委托面板[公允指令]";
                orderQryPanel.Init();
                orderQryPanel.CanSplit = FutureInsParam.Intance.允许拆单;
                // Rows are filtered by orderQryPanel_CacheFiltering, which enforces the status set
                // and the operator and contract-type rules.
                orderQryPanel.CacheFiltering += new Predicate<IFutureEntrustCache>(orderQryPanel_CacheFiltering);

                // Applies the current FutureInsParam confirmation and split settings, so a tab
                // opened after the settings changed still starts with the latest values.
                RefreshParam_OrderPanel();

                ResumeLayout();
            }
            catch (Exception ex)
            {
                // A failed init leaves the field non-null if construction succeeded, so the tab
                // will not retry. Layout is resumed here too, as the try block's ResumeLayout was
                // not reached.
                ResumeLayout();
                // The error is shown against the parent form rather than thrown, so the other
                // panels keep working.
                OMsgBoxUtility.ShowException(FindForm(), new OException("初始化委托面板失败.", ex, true), false);
            }
        }
        /// <summary>
        /// 报单Panel初始化
        /// </summary>
        void EntrustPanelInit()
        {
            if (entrustQryPanel != null)
                return;

            try
            {
                SuspendLayout();

                entrustQryPanel = new EntrustTreeQueryPanel();
                tab_Ent.Controls.Add(entrustQryPanel);
                entrustQryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                entrustQryPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                entrustQryPanel.Location = new System.Drawing.Point(0, 0);
                entrustQryPanel.Name = "entrustQryPanel";
                entrustQryPanel.Size = new System.Drawing.Size(409, 328);
                entrustQryPanel.TabIndex = 0;
                entrustQryPanel.TreeGridName = "报单面板[公允指令]";
                entrustQryPanel.Init();
                entrustQryPanel.TopSplitLineVisible = false;
                entrustQryPanel.TopToolBarVisible = false;
                entrustQryPanel.CacheFiltering += new Predicate<IFutureEntrustCache>(entrustQryPanel_CacheFiltering);
                // Custom filtering is turned off for this panel; the rows it keeps come from the
                // CacheFiltering predicate attached above.
                entrustQryPanel.EnableCustomFilter = false;
                entrustQryPanel.CanSplit = FutureInsParam.Intance.允许拆单;

                RefreshParam_EntrustPanel();
                ResumeLayout();
            }
            catch (Exception ex)
            {
                ResumeLayout();
                OMsgBoxUtility.ShowException(FindForm(), new OException("初始化报单面板失败.", ex, true), false);
            }
        }
        /// <summary>
        /// 成交Panel初始化
        /// </summary>
        void DealPanelInit()
        {
            if (dealQryPanel != null)
                return;

            try
            {
                SuspendLayout();

                dealQryPanel = new DealQueryPanel();
                tab_Deal.Controls.Add(dealQryPanel);
                // The Checked sum flags are set before Init and the Enable flags after it; the
                // deal panel gets no RefreshParam call, because none of the FutureInsParam
                // settings apply to it.
                dealQryPanel.CheckedBatchSum = false;
                dealQryPanel.CheckedCodeSum = false;
                dealQryPanel.CheckedEntSum = false;
                dealQryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                dealQryPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                dealQryPanel.GridName = "成交面板[公允指令]";
                dealQryPanel.Location = new System.Drawing.Point(0, 0);
                dealQryPanel.Margin = new System.Windows.Forms.Padding(0);
                dealQryPanel.Name = "dealQryPanel";
                dealQryPanel.NeedRefreshView = false;
                dealQryPanel.Size = new System.Drawing.Size(409, 328);
                dealQryPanel.TabIndex = 0;
                dealQryPanel.分割线1是否显示 = true;
                dealQryPanel.工具栏1是否显示 = true;
                dealQryPanel.DisplayMode = DisplayMode.工具栏合并不分割线;
                dealQryPanel.Init();
                dealQryPanel.EnableBatchSum = false;
                dealQryPanel.EnableDetailSum = true;
                dealQryPanel.EnableEntSum = true;
                dealQryPanel.EnableCodeSum = true;
                dealQryPanel.CheckedDetailSum = true;
                dealQryPanel.CacheFiltering += new Predicate<IFutureRealdealCache>(dealQryPanel_CacheFiltering);
                ResumeLayout();
            }
            catch (Exception ex)
            {
                ResumeLayout();
                OMsgBoxUtility.ShowException(FindForm(), new OException("初始化成交面板失败.", ex, true), false);
            }
        }

        /// <summary>
        /// Copies the confirmation, double-click-cancel and split settings from FutureInsParam onto
        /// the order panel; it does nothing before the 委托 tab has been opened.
        /// </summary>
        public void RefreshParam_OrderPanel()
        {
            if (orderQryPanel == null)
            {
                return;
            }

            orderQryPanel.ConfirmBeforeModify = FutureInsParam.Intance.改单时需要二次确认;
            orderQryPanel.ConfirmBeforeModifyForGrid = FutureInsParam.Intance.直接点击委托价格进行改单需要二次确认;
            orderQryPanel.EnableDoubleClickCancel = FutureInsParam.Intance.启用双击委托撤单功能;
            orderQryPanel.ConfirmAfterCancelSuccess = FutureInsParam.Intance.撤单申请提交成功后弹出提示框;
            orderQryPanel.ConfirmBeforeCancel = FutureInsParam.Intance.撤单二次确认;
            orderQryPanel.CanSplit = FutureInsParam.Intance.允许拆单;
        }

        /// <summary>
        /// Applies the same six settings as RefreshParam_OrderPanel to the report panel; it does
        /// nothing before the 报单 tab has been opened.
        /// </summary>
        public void RefreshParam_EntrustPanel()
        {
            if (entrustQryPanel == null)
            {
                return;
            }

            entrustQryPanel.ConfirmBeforeModify = FutureInsParam.Intance.改单时需要二次确认;
            entrustQryPanel.ConfirmBeforeModifyForGrid = FutureInsParam.Intance.直接点击委托价格进行改单需要二次确认;
            entrustQryPanel.EnableDoubleClickCancel = FutureInsParam.Intance.启用双击委托撤单功能;
            entrustQryPanel.ConfirmAfterCancelSuccess = FutureInsParam.Intance.撤单申请提交成功后弹出提示框;
            entrustQryPanel.ConfirmBeforeCancel = FutureInsParam.Intance.撤单二次确认;
            entrustQryPanel.CanSplit = FutureInsParam.Intance.允许拆单;
        }

        /// <summary>
        /// Runs on every FutureInsParam change and updates only the panels that already exist.
        /// </summary>
        private void Intance_ParamChangedEvent()
        {
            RefreshParam_OrderPanel();
            RefreshParam_EntrustPanel();
        }
        #endregion

        /// <summary>
        /// Builds an entry preview from the selected instruction rows; an empty or null selection
        /// is ignored.
        /// </summary>
        void insPanel_InsFairGridDoubleClickEvent(object sender, List<FuturePackageInsViewEntity> models)
        {
            if (models == null || models.Count <= 0)
                return;

            var model = models.First();
            // A selection is accepted only if every row shares the first row's StockCode and
            // MarketNo; for example, two rows on different markets clear the entry panel and stop
            // here.
            if (models.Count > 1 && models.Exists(ins => ins.StockCode != model.StockCode || ins.MarketNo != model.MarketNo))
            {
                orderPanel.Clear();
                return;
            }

            FairInsPreviewContext context = new FairInsPreviewContext();
            context.Stock = GContext.Get<IClientCacheReader>().Stock.GetPK(model.StockCode, model.MarketNo, false);
            context.Future = GContext.Get<IClientCacheReader>().Future.GetPK(model.MarketNo, model.StockCode, false);
            context.Direction = model.EntrustDirection;
            context.InvestType = FutureCommonService.GetService().GetInvestType(model.FutureInvestType);
            // GetInsStocksForEntrust also writes price and amount totals into
            // FairInsPreviewContext.Instance while it collects the matching instruction records.
            context.InsStocks = GetInsStocksForEntrust();

            // IDs of the matched instructions and of the selected rows are merged without
            // duplicates; for example, matches {7, 9} and selection {9, 12} give [7, 9, 12], which
            // are sent to SetInsReaded.
            var nos = context.InsStocks.Select(p => p.InsId).Distinct().ToList();
            nos.AddRange(models.Select(ins => ins.InsId));
            nos = nos.Distinct().ToList();
            _asynManager.BeginInvoke<List<int>>(SetInsReaded, nos);

            // The preview is generated after the context has its stock, direction, invest type and
            // instruction records.
            orderPanel.GeneratePreviewData();

            // 盘口
            var group = new QuotationGroupItem(context.Stock);
            // The depth panel is rebuilt for the contract of the first selected row.
            var quoteModel = new TableRowQuoteSingleModel(group);
            pankouPanel.PankouModel = new PankouModel(quoteModel);
        }

        /// <summary>
        /// Scans every row of the instruction grid and returns the ChildCacheItem of each row that
        /// matches the preview context. A row matches on stock, market, direction and invest type,
        /// with status '3' and UnEntrustNum above 0. It reads and writes
        /// FairInsPreviewContext.Instance. An empty grid returns an empty list before the context
        /// is touched.
        /// </summary>
        List<IDerInsStockCache> GetInsStocksForEntrust()
        {
            var context = FairInsPreviewContext.Instance;
            var entModels = insPanel.DataSource;
            // 指令记录
            var stocks = new List<IDerInsStockCache>();
            if (entModels.Count <= 0)
                return stocks;

            // Buy or sell is resolved once from the context direction; it decides below whether
            // the lowest or the highest instruction price wins.
            var buySell = FutureCommonService.GetService().GetBuySell(context.Direction);
            // Defaults used when no matched row carries a positive price: the price type stays 对手价
            // and the price stays 0.
            context.PriceType = InsPriceType.对手价;
            context.InsPrice = 0;
            entModels.ForEach(ins =>
            {
                var entModel = ins as FuturePackageInsViewEntity;
                if (entModel == null)
                    return;
                if (entModel.StockCode == context.Stock.ReportCode && entModel.MarketNo == context.Stock.MarketNo
                    && entModel.EntrustDirection == context.Direction && entModel.ChildCacheItem.InvestType == context.InvestType
                    && entModel.InsStatus == '3' && entModel.UnEntrustNum > 0)
                {
                    stocks.Add(entModel.ChildCacheItem);
                    // The three amounts are added onto whatever values the context already holds;
                    // the remaining and entrust amounts each grow by InsAmount minus
                    // EntrustAmount.
                    context.InsAmount += entModel.InsAmount;
                    context.InsRemainAmount += entModel.InsAmount - entModel.EntrustAmount;
                    context.EntrustAmount += entModel.InsAmount - entModel.EntrustAmount;

                    // Rows without a positive price do not affect the price; the first positive
                    // price is taken as it is.
                    if (ins.InsPrice > 0)
                    {
                        if (context.InsPrice <= 0)
                        {
                            context.InsPrice = ins.InsPrice;
                        }
                        else
                        {
                            // A buy keeps the lowest positive instruction price and a sell the
                            // highest; for example, a buy with prices 10.5 then 10.2 ends at 10.2,
                            // while a sell ends at 10.5.
                            if (buySell == BuySell.买)
                            {
                                context.InsPrice = ins.InsPrice < context.InsPrice ? ins.InsPrice : context.InsPrice;
                            }
                            else
                            {
                                context.InsPrice = ins.InsPrice > context.InsPrice ? ins.InsPrice : context.InsPrice;
                            }
                        }
                        // Any matched row with a positive price switches the preview to a limit
                        // price.
                        context.PriceType = InsPriceType.限价;
                    }
                }
            });
            // The entry price starts equal to the chosen instruction price, so it is 0 when the
            // price type stayed 对手价.
            context.EntrustPrice = context.InsPrice;
            return stocks;
        }

        /// <summary>
        /// 设置指令为已阅读指令
        /// </summary>
        /// <param name="context"></param>
        /// <param name="insIds"></param>
        void SetInsReaded(AsyncContext context, List<int> insIds)
        {
            // Runs through _asynManager; an empty ID list returns before the service call and
            // skips the grid refresh.
            if (insIds.Count <= 0)
                return;

            List<LSOUTPUT_期货指令_指令查看状态更新> outs = new List<LSOUTPUT_期货指令_指令查看状态更新>();
            FutureInsContext.Get<FutureInsService>().SetInsNewFlag(insIds, false, ref outs);

            // Only rows whose InnerErrorNo is nonzero are kept; each becomes one line of the
            // logged message, holding its instruction ID and error text.
            outs = outs.Where(ins => ins.InnerErrorNo != 0).ToList();
            if (outs.Count > 0)
            {
                StringBuilder errorInfo = new StringBuilder();
                outs.ForEach(err => errorInfo.AppendFormat("指令编号:{0}[{1}].\r\n", err.InsId, err.ErrorInfo));
                GContext.Get<ILogManager>().LogCache_Error("更新指令查看状态时报错", errorInfo.ToString());
            }

            // The grid is refreshed through CallView whether or not some updates failed, so
            // instructions that were marked read drop their new flag on screen.
            _asynManager.CallView(() => insPanel.RefreshData());
        }

        /// <summary>
        /// Copies a clicked depth price into the entry panel only while a preview is open, a
        /// preview context exists and the price is positive; contractType and buySell are not used.
        /// </summary>
        void pankouPanel_PanKouPriceClickEvent(ContractType contractType, double price, BuySell buySell)
        {
            if (orderPanel.IsPreviewing && FairInsPreviewContext.Instance != null && price > 0)
            {
                orderPanel.EntrustPrice = price;
            }
        }
        /// <summary>
        /// Asks the instruction grid and each query panel that has been built to force a refresh;
        /// tabs never opened are skipped.
        /// </summary>
        public void AsyncRefreshData()
        {
            
            insPanel.AsynForceRefreshData();

            if (orderQryPanel != null)
            {
                orderQryPanel.AsynForceRefreshData();
            }

            if (entrustQryPanel != null)
            {
                entrustQryPanel.AsynForceRefreshData();
            }

            if (dealQryPanel != null)
            {
                dealQryPanel.AsynForceRefreshData();
            }
        }

        /// <summary>
        /// Reloads the instruction grid and each query panel that has already been built.
        /// </summary>
        void LoadData()
        {
            insPanel.LoadData();

            if (orderQryPanel != null)
            {
                orderQryPanel.LoadData();
            }

            if (entrustQryPanel != null)
            {
                entrustQryPanel.LoadData();
            }

            if (dealQryPanel != null)
            {
                dealQryPanel.LoadData();
            }
        }

        /// <summary>
        /// Keeps a deal row only when its contract is neither 期货现货 nor 期货套利, it came through the
        /// 商品期货 interface, and it belongs to the logged-in operator; the deal tab applies no status
        /// filter.
        /// </summary>
        private bool dealQryPanel_CacheFiltering(IFutureRealdealCache cache)
        {
            var stock = GContext.Get<IClientCacheReader>().Stock.GetPK(cache.ReportCode, cache.MarketNo, false);
            if (stock.StockType == InnerStockType.期货现货 || stock.StockType == InnerStockType.期货套利)
                return false;

            if (cache.TradeInterfaceType != InnerTradeInterfaceType.商品期货)
                return false;
            if (cache.OperatorNo != GContext.Get<IAppSession>().OperatorInfo.OperatorNo)
                return false;

            return true;
        }

        private bool orderQryPanel_CacheFiltering(IFutureEntrustCache cache)
        {
            // The status check runs first, so rows outside the 委托 status set are dropped before
            // the stock cache lookup.
            if (!orderPanelShownStatus.Contains(cache.EntrustStatus))
                return false;

            var stock = GContext.Get<IClientCacheReader>().Stock.GetPK(cache.ReportCode, cache.MarketNo, false);
            if (stock.StockType == InnerStockType.期货现货 || stock.StockType == InnerStockType.期货套利)
                return false;

            if (cache.TradeInterfaceType != InnerTradeInterfaceType.商品期货)
                return false;
            if (cache.OperatorNo != GContext.Get<IAppSession>().OperatorInfo.OperatorNo)
                return false;

            return true;
        }

        private bool entrustQryPanel_CacheFiltering(IFutureEntrustCache cache)
        {
            // Same rules as orderQryPanel_CacheFiltering, but with the wider 报单 status set.
            if (!entPanelShownStatus.Contains(cache.EntrustStatus))
                return false;

            var stock = GContext.Get<IClientCacheReader>().Stock.GetPK(cache.ReportCode, cache.MarketNo, false);
            if (stock.StockType == InnerStockType.期货现货 || stock.StockType == InnerStockType.期货套利)
                return false;

            if (cache.TradeInterfaceType != InnerTradeInterfaceType.商品期货)
                return false;
            if (cache.OperatorNo != GContext.Get<IAppSession>().OperatorInfo.OperatorNo)
                return false;

            return true;
        }

        /// <summary>
        /// The param event is removed only on an explicit dispose, before the designer components
        /// and the base control are released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                FutureInsParam.Intance.ParamChangedEvent -= Intance_ParamChangedEvent;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the designer controls. The top half of the split holds the instruction grid.
        /// The bottom half is fixed at 355 pixels; from the left it holds the 222-pixel depth
        /// panel, a 1-pixel separator, the 572-pixel entry panel, another separator, and the tab
        /// control filling the rest. Because the bottom panel is fixed, resizing the control
        /// changes only the height of the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.oSplitContainer1 = new O.BizControl.BaseControl.OSplitContainer();
            this.insPanel = new O.Menu.Ins.DerCommon.FuturePackageInsPanel();
            this.tabcontrol = new O.BizControl.BaseControl.OTabControl();
            this.tab_Order = new System.Windows.Forms.TabPage();
            this.tab_Ent = new System.Windows.Forms.TabPage();
            this.tab_Deal = new System.Windows.Forms.TabPage();
            this.oSeparateLabel2 = new O.BizControl.BaseControl.OSeparateLabel();
            this.orderPanel = new FutureFairEntrustPanel();
            this.oSeparateLabel1 = new O.BizControl.BaseControl.OSeparateLabel();
            this.pankouPanel = new O.BizControl.Derivative.FuturePankouPanel();
            ((System.ComponentModel.ISupportInitialize)(this.oSplitContainer1)).BeginInit();
            this.oSplitContainer1.Panel1.SuspendLayout();
            this.oSplitContainer1.Panel2.SuspendLayout();
            this.oSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabcontrol)).BeginInit();
            this.tabcontrol.SuspendLayout();
            this.SuspendLayout();
            // 
            // oSplitContainer1
            // 
            this.oSplitContainer1._minSize = 0;
            this.oSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.oSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oSplitContainer1.DoubleBuffered = true;
            this.oSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.oSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.oSplitContainer1.Name = "oSplitContainer1";
            this.oSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.oSplitContainer1.Panel1.Controls.Add(this.insPanel);
            this.oSplitContainer1.Panel2.Controls.Add(this.tabcontrol);
            this.oSplitContainer1.Panel2.Controls.Add(this.oSeparateLabel2);
            this.oSplitContainer1.Panel2.Controls.Add(this.orderPanel);
            this.oSplitContainer1.Panel2.Controls.Add(this.oSeparateLabel1);
            this.oSplitContainer1.Panel2.Controls.Add(this.pankouPanel);
            this.oSplitContainer1.Panel2MinSize = 355;
            this.oSplitContainer1.percentPanel1 = 0D;
            this.oSplitContainer1.Size = new System.Drawing.Size(1205, 632);
            this.oSplitContainer1.SpliterPanelState = HSUCF.Controls.SplitContainer.hsSpliterPanelState.Expand;
            this.oSplitContainer1.SplitterDistance = 276;
            this.oSplitContainer1.SplitterWidth = 1;
            this.oSplitContainer1.TabIndex = 0;
            // 
            // insPanel
            // 
            this.insPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.insPanel.InsPanelType = O.BizControl.Derivative.InsPanelType.普通;
            this.insPanel.InsTradeMode = true;
            this.insPanel.Location = new System.Drawing.Point(0, 0);
            this.insPanel.Name = "insPanel";
            this.insPanel.Presenter = null;
            this.insPanel.Size = new System.Drawing.Size(1205, 276);
            this.insPanel.TabIndex = 0;
            // 
            // tabcontrol
            // 
            this.tabcontrol.Controls.Add(this.tab_Order);
            this.tabcontrol.Controls.Add(this.tab_Ent);
            this.tabcontrol.Controls.Add(this.tab_Deal);
            this.tabcontrol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabcontrol.Location = new System.Drawing.Point(796, 0);
            this.tabcontrol.Name = "tabcontrol";
            this.tabcontrol.SelectedIndex = 0;
            this.tabcontrol.Size = new System.Drawing.Size(409, 355);
            this.tabcontrol.TabIndex = 4;
            // 
            // tab_Order
            // 
            this.tab_Order.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.tab_Order.Location = new System.Drawing.Point(0, 27);
            this.tab_Order.Margin = new System.Windows.Forms.Padding(0);
            this.tab_Order.Name = "tab_Order";
            this.tab_Order.Size = new System.Drawing.Size(409, 328);
            this.tab_Order.TabIndex = 2;
            this.tab_Order.Text = "委托";
            // 
            // tab_Ent
            // 
            this.tab_Ent.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.tab_Ent.Location = new System.Drawing.Point(0, 27);
            this.tab_Ent.Margin = new System.Windows.Forms.Padding(0);
            this.tab_Ent.Name = "tab_Ent";
            this.tab_Ent.Size = new System.Drawing.Size(409, 328);
            this.tab_Ent.TabIndex = 0;
            this.tab_Ent.Text = "报单";
            // 
            // tab_Deal
            // 
            this.tab_Deal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.tab_Deal.Location = new System.Drawing.Point(0, 27);
            this.tab_Deal.Margin = new System.Windows.Forms.Padding(0);
            this.tab_Deal.Name = "tab_Deal";
            this.tab_Deal.Size = new System.Drawing.Size(409, 328);
            this.tab_Deal.TabIndex = 1;
            this.tab_Deal.Text = "成交";
            // 
            // oSeparateLabel2
            // 
            this.oSeparateLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.oSeparateLabel2.Location = new System.Drawing.Point(795, 0);
            this.oSeparateLabel2.Name = "oSeparateLabel2";
            this.oSeparateLabel2.SeparateDirection = O.BizControl.BaseControl.SeparateDirection.Vertical;
            this.oSeparateLabel2.Size = new System.Drawing.Size(1, 355);
            this.oSeparateLabel2.TabIndex = 3;
            this.oSeparateLabel2.UseBorderColorStyle = true;
            // 
            // orderPanel
            // 
            this.orderPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.orderPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.orderPanel.Location = new System.Drawing.Point(223, 0);
            this.orderPanel.Name = "orderPanel";
            this.orderPanel.Size = new System.Drawing.Size(572, 355);
            this.orderPanel.TabIndex = 2;
            // 
            // oSeparateLabel1
            // 
            this.oSeparateLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.oSeparateLabel1.Location = new System.Drawing.Point(222, 0);
            this.oSeparateLabel1.Name = "oSeparateLabel1";
            this.oSeparateLabel1.SeparateDirection = O.BizControl.BaseControl.SeparateDirection.Vertical;
            this.oSeparateLabel1.Size = new System.Drawing.Size(1, 355);
            this.oSeparateLabel1.TabIndex = 1;
            this.oSeparateLabel1.UseBorderColorStyle = true;
            // 
            // pankouPanel
            // 
            this.pankouPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pankouPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pankouPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.pankouPanel.Location = new System.Drawing.Point(0, 0);
            this.pankouPanel.Name = "pankouPanel";
            this.pankouPanel.Size = new System.Drawing.Size(222, 355);
            this.pankouPanel.TabIndex = 0;
            // 
            // FutureInsFairEntrust
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.oSplitContainer1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "FutureInsFairEntrust";
            this.Size = new System.Drawing.Size(1205, 632);
            this.oSplitContainer1.Panel1.ResumeLayout(false);
            this.oSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.oSplitContainer1)).EndInit();
            this.oSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabcontrol)).EndInit();
            this.tabcontrol.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
