/*
 * Builds a futures instruction trading screen: an instruction grid on top and, below it, a
 * quote-depth panel, an order entry panel and tabs of entrust and deal grids. OnLoad starts an
 * AsyncManager job whose AsyncInit hands InitView to the manager, which runs Init and then
 * LoadData. Init wires the events: double-clicking an instruction row fills the order panel,
 * clicking a depth price or amount fills those fields, and an option change re-applies local
 * parameters. The "全部" and "成交" tab panels are built only when their tab is first selected, so
 * every later use of entQryPanel or dealQryPanel checks them for null first. The filters show only
 * the current operator's records and drop contracts whose stock type is 期货现货 or 期货套利.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using O.BizCommon.Cache;
using O.BizCommon.DerCache;
using IClientCacheReader = O.BizCommon.Cache.IClientCacheReader;
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.BizControl.GridControls;
using O.Common.GlobalContext;
using O.Common.LogicServiceDE;
using O.Common.Public;
using O.Common.Skin;
using O.Common.Thread;
using O.DerCommon;
using O.Menu.Ins.DerCommon;
using O.Menu.Trade.FutureIns.Properties;

namespace O.Menu.Trade.FutureIns
{
    /// <summary>
    /// 期货指令交易面板的用户控件
    /// </summary>
    public class FutureInsTradePanel : OUserControl
    {
        /// <summary>
        /// API异步处理器
        /// </summary>
        private AsyncManager _asynManager;

        /// <summary>
        /// 期货指令交易控制器
        /// </summary>
        public FutureInsTradePresenter Presenter { get { return _presenter; } }

        /// <summary>
        /// 公司编号
        /// </summary>
        private int _companyId;

        #region 指令不显示的状态

      /// <summary>
      /// Filled by the constructor with four instruction status codes. insQryPanel_CacheFiltering
      /// hides any instruction whose InsStatus is one of them.
      /// </summary>
      private char[] unshownStatus ;


        #endregion

        #region 委托状态可显示的状态

        /// <summary>
        /// 委托列表面板可以显示的状态
        /// </summary>
        private readonly char[] entPanelShownStatus = 
            new char[] { '1', '2', '3', '4', '5', '6', '7', '8', '9', 'a' };

        /// <summary>
        /// 下单界面显示的委托列表面板可以显示的状态
        /// </summary>
        private readonly char[] orderPanelShownStatus =
            new char[] { '1', '2', '3', '4', '6', 'a' }; 
        //不包含撤废单，全成，撤单已报，失败，部成状态

        #endregion

        /// <summary>
        /// 期货指令交易控制器
        /// </summary>
        private FutureInsTradePresenter _presenter;

        /// <summary>
        /// Container for designer-created components. Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private O.BizControl.BaseControl.OSplitContainer oSplitContainer1;
        /// <summary>
        /// Quote-depth panel. Its price and amount clicks fill orderPanel, and its PankouModel is
        /// replaced whenever the order panel's contract changes.
        /// </summary>
        private O.BizControl.Derivative.FuturePankouPanel pankou;
        private O.BizControl.BaseControl.OSeparateLabel oSeparateLabel1;
        /// <summary>
        /// Order entry panel. insQryPanel_InsTradeGridDoubleClickEvent fills it from an instruction
        /// row, and SetImportOption enables or disables it per fund.
        /// </summary>
        private OrderPanel orderPanel;
        private O.BizControl.BaseControl.OTabControl tabControl;
        private System.Windows.Forms.TabPage pageOrder;
        private System.Windows.Forms.TabPage pageEntrust;
        private O.BizControl.BaseControl.OSeparateLabel oSeparateLabel2;
        private System.Windows.Forms.TabPage pageDeal;
        /// <summary>
        /// Grid on the first tab ("未成交"). It exists from construction and is filtered with
        /// orderPanelShownStatus, the narrower of the two status lists.
        /// </summary>
        private O.BizControl.Derivative.OrderQueryPanel orderQryPanel;
        /// <summary>
        /// Stays null until the "pageEntrust" tab is first selected;
        /// tabControl_SelectedIndexChanged then creates it. RefreshLocalParams, AsyncRefreshData
        /// and LoadData each skip it while it is null.
        /// </summary>
        private O.BizControl.Derivative.EntrustQueryPanel entQryPanel;
        /// <summary>
        /// Stays null until the "pageDeal" tab is first selected, with the same lazy creation and
        /// null checks as entQryPanel.
        /// </summary>
        private O.BizControl.Derivative.DealQueryPanel dealQryPanel;
        /// <summary>
        /// Instruction grid in the top split panel. Its rows are the source for filling the order
        /// panel.
        /// </summary>
        private O.Menu.Ins.DerCommon.FuturePackageInsPanel insQryPanel;


        #region thread类的实现

        /// <summary>
        /// 用于进行界面初始化
        /// </summary>
        void AsyncInit(AsyncContext context)
        {
            // Runs as the background job started by OnLoad. It passes InitView to
            // _asynManager.CallView instead of touching the controls from the job itself.
            _asynManager.CallView(InitView);
        }

        /// <summary>
        /// 界面初始化
        /// </summary>
        public void InitView()
        {
            // Init must run before LoadData: it attaches the cache filters, sets the display modes
            // and calls each panel's Init that LoadData then relies on.
            Init();
            // At this point only insQryPanel and orderQryPanel exist, so only those two load here.
            // The tab panels load themselves when they are created.
            LoadData();
        }

        #endregion

        /// <summary>
        /// Win32 LockWindowUpdate stops a window from redrawing; passing IntPtr.Zero unlocks it. It
        /// brackets the lazy creation of the tab panels.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        static extern bool LockWindowUpdate(IntPtr hWndLock);

        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Each call to Init creates a new presenter. Calling Init again replaces the previous
            // one.
            _presenter = new FutureInsTradePresenter();

            // The company id stays -1 from the constructor until this line. SetImportOption needs
            // it for the fund parameter lookup, so instruction double-clicks only make sense after
            // Init.
            _companyId = GContext.Get<IAppSession>().OperatorInfo.CompanyId;

            pankou.Init();

            // The panel type and the filter handler are set before insQryPanel.Init, so they are
            // already in place when the grid first loads.
            insQryPanel.InsPanelType = InsPanelType.最新指令界面;
            insQryPanel.CacheFiltering += insQryPanel_CacheFiltering;
            insQryPanel.Init();
            _presenter.AsyncRefreshLocalParams();
            insQryPanel.InsTradeMode = true;

            // The order panel gets its own presenter. AllowMaxEntrustAmount is turned on here,
            // although the designer sets it to false.
            orderPanel.Init(new OrderPanelPresenter(orderPanel));
            orderPanel.AllowMaxEntrustAmount = true;

            // Switches off cancel-all, conditional cancel, modify-from-depth and summarising for
            // the unfilled-order grid. EnableDoubleClickCancel and EnableGridModify are
            // overwritten later by RefreshLocalParams at the end of Init.
            orderQryPanel.DisplayMode = DisplayMode.指令交易模式;
            orderQryPanel.EnableCancelAll = false;
            orderQryPanel.EnableCancelCondition = false;
            orderQryPanel.EnableModifyByGuadan = false;
            orderQryPanel.EnableModifyByPankou = false;
            orderQryPanel.EnableDataSummarize = false;
            orderQryPanel.EnableDoubleClickCancel = true;
            orderQryPanel.EnableGridModify = true;
            orderQryPanel.AdviseFlag = false;
            orderQryPanel.GridName = Resources.期货3指令交易界面委托五档;
            orderQryPanel.EnableCancelAll = false;
            orderQryPanel.EnableCancelCondition = false;
            orderQryPanel.EnableModifyByGuadan = false;
            orderQryPanel.EnableModifyByPankou = false;
            orderQryPanel.CanSplit = FutureInsParam.Intance.允许拆单;
            // Both query grids read the last entrust number through this delegate, which returns
            // FutureInsParam.Intance.LastEntrustNo.
            orderQryPanel.GetLastEntrustNo = GetLastEntrustNo;
            orderQryPanel.Init();
            orderQryPanel.ResetQueryFunctions();

            // Wires the interactions between panels: an instruction double-click fills the order
            // panel, a contract change swaps the depth model, and an option change refreshes the
            // parameters.
            insQryPanel.InsTradeGridDoubleClickEvent += new Action<object, IFuturePackageInsViewEntity>(insQryPanel_InsTradeGridDoubleClickEvent);
            orderPanel.OrderPanelContractChangeEvent += new OrderPanel.OrderPanelContractChangeDel(orderPanel_OrderPanelContractChangeEvent);
            orderPanel.FutureInsOptionChangedEvent += new OrderPanel.FutureInsOptionChanged(orderPanel_FutureInsOptionChangedEvent);

            // The filter is attached after orderQryPanel.Init. Rows are first loaded by LoadData
            // in InitView, after Init returns.
            orderQryPanel.CacheFiltering += new Predicate<IFutureEntrustCache>(orderQryPanel_CacheFiltering);

            pankou.PanKouPriceClickEvent += new FuturePankouPanel.PanKouPriceClickDel(pankou_PanKouPriceClickEvent);
            pankou.PanKouAmountClickEvent += new FuturePankouPanel.PanKouAmountClickDel(pankou_PanKouAmountClickEvent);
            this.tabControl.SelectedIndexChanged += new EventHandler(tabControl_SelectedIndexChanged);
            // Runs last, so the parameter-driven flags replace the literal values assigned above.
            RefreshLocalParams();
        }

        /// <summary>
        /// 指令列表过滤
        /// </summary>
        /// <param name="cache">指令Cache</param>
        /// <returns>是否显示</returns>
        bool insQryPanel_CacheFiltering(IDerInsCache cache)
        {
            // Accepts only InsDisplayType 2 with InsType '1'. It then hides statuses listed in
            // unshownStatus, and finally any instruction whose TradeOperator is not the logged-in
            // operator.
            if (cache.InsDisplayType != 2 || cache.InsType != '1')
                return false;
            if (unshownStatus.Contains(cache.InsStatus))
                return false;
            // The operator number is read from the session on every call, not cached.
            if (cache.TradeOperator != GContext.Get<IAppSession>().OperatorInfo.OperatorNo)
                return false;
            return true;
        }

        /// <summary>
        /// 按照品种显示委托列表过滤
        /// </summary>
        /// <param name="cache">委托Cache</param>
        /// <returns>是否显示</returns>
        bool entQryPanel_CacheFiltering(IFutureEntrustCache cache)
        {
            // The checks run cheapest first: interface type, then operator, then status, and only
            // then a stock cache lookup. Example: the current operator's entrust with status 'b'
            // is rejected at the status check, before any lookup.
            if (cache.TradeInterfaceType != InnerTradeInterfaceType.股指期货)
                return false;
            if (cache.OperatorNo != GContext.Get<IAppSession>().OperatorInfo.OperatorNo)
                return false;
            if (!entPanelShownStatus.Contains(cache.EntrustStatus))
                return false;
            // Looks up the contract by report code and market to read its stock type. Spot and
            // arbitrage contracts are then excluded.
            IStockCache stockCache = GContext.Get<IClientCacheReader>().Stock.GetPK(cache.ReportCode, cache.MarketNo, false);
            if (stockCache.StockType == InnerStockType.期货现货 || stockCache.StockType == InnerStockType.期货套利)
                return false;
            return true;
        }

        /// <summary>
        /// 期货指令交易界面的成交查询面板过滤器
        /// </summary>
        /// <param name="cache">委托Cache</param>
        /// <returns>是否显示</returns>
        bool dealQryPanel_CacheFiltering(IFutureRealdealCache cache)
        {
            // Same as the entrust filter but without a status check, so a deal in any state passes
            // once the interface type, operator and stock type match.
            if (cache.TradeInterfaceType != InnerTradeInterfaceType.股指期货)
                return false;
            if (cache.OperatorNo != GContext.Get<IAppSession>().OperatorInfo.OperatorNo)
                return false;
            IStockCache stockCache = GContext.Get<IClientCacheReader>().Stock.GetPK(cache.ReportCode, cache.MarketNo, false);
            if (stockCache.StockType == InnerStockType.期货现货 || stockCache.StockType == InnerStockType.期货套利)
                return false;

            return true;
        }

        /// <summary>
        /// 期货指令交易界面的未成交查询面板过滤器
        /// </summary>
        /// <param name="cache">委托Cache</param>
        /// <returns>是否显示</returns>
        bool orderQryPanel_CacheFiltering(IFutureEntrustCache cache)
        {
            // orderPanelShownStatus leaves out '5', '7', '8' and '9'. Example: an entrust with
            // status '5' appears on the full entrust tab but not on this unfilled tab.
            if (cache.TradeInterfaceType != InnerTradeInterfaceType.股指期货)
                return false;
            if (cache.OperatorNo != GContext.Get<IAppSession>().OperatorInfo.OperatorNo)
                return false;
            if (!orderPanelShownStatus.Contains(cache.EntrustStatus))
                return false;
            IStockCache stockCache = GContext.Get<IClientCacheReader>().Stock.GetPK(cache.ReportCode, cache.MarketNo, false);
            if (stockCache.StockType == InnerStockType.期货现货 || stockCache.StockType == InnerStockType.期货套利)
                return false;
            return true;
        }

        /// <summary>
        /// 下单面板合约变化时，刷新盘口
        /// </summary>
        void orderPanel_OrderPanelContractChangeEvent(object contract)
        {
            // Design-time hosting skips the handler, because it would reach runtime services.
            if (FormHelper.IsDesignMode())
                return;
            try
            {
                // Only a ComboFuturesContract argument is handled; anything else returns with the
                // depth panel unchanged.
                ComboFuturesContract comboContract = contract as ComboFuturesContract;
                if (comboContract == null)
                    return;
                if (FutureCommonService.GetService().CheckStockValidNS(comboContract.StandardArbitrage))
                    throw new Exception("");
                // When the standard contract passes the check, a new depth model is built from a
                // quotation item for it, replacing the previous subscription.
                if (FutureCommonService.GetService().CheckStockValidNS(comboContract.StandardContract))
                {
                    QuotationGroupItem groupItem = new QuotationGroupItem(comboContract.StandardContract);
                    TableRowQuoteSingleModel quoteModel = new TableRowQuoteSingleModel(groupItem);
                    pankou.PankouModel = new PankouModel(quoteModel);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a message box and not rethrown, so a failed contract change
                // leaves the old depth model in place.
                OMsgBoxUtility.ShowException(FindForm(), new OException("", ex, false), true);
            }
        }

        /// <summary>
        /// 买卖盘报价五档点击*事件，需根据点击的五档信息填充下单面板
        /// </summary>
        void pankou_PanKouAmountClickEvent(ContractType contractType, long amount, BuySell buySell)
        {
            if (FormHelper.IsDesignMode())
                return;
            switch (contractType)
            {
                case ContractType.期货合约:
                    // The clicked amount is capped at MaxEntrustAmount. Example: with max 10, a
                    // click on 5 sets 5 and a click on 15 sets 10. A click on 0, or a max of 0,
                    // leaves InsAmount unchanged.
                    if (amount <= orderPanel.MaxEntrustAmount && amount > 0)
                    {
                        orderPanel.InsAmount = amount;
                    }
                    else if (amount > orderPanel.MaxEntrustAmount && orderPanel.MaxEntrustAmount > 0 )
                    {
                        // MaxEntrustAmount is decimal and InsAmount is double, hence the cast.
                        orderPanel.InsAmount = (double)orderPanel.MaxEntrustAmount;
                    }
                    break;
                // Bond-futures and option contracts fill nothing, but the auto-fill follow-up
                // below still runs for them.
                case ContractType.国债期货合约:
                    break;
                case ContractType.期权合约:
                    break;
            }
            // Runs after every click type, with the amount-side mode (AccordingBidAsk).
            orderPanel.AfterAutoFillOrderDo(AfterAutoFillOrderDo.AccordingBidAsk);
        }

        /// <summary>
        /// 买卖盘价格*事件，需根据点击的价格信息填充下单面板
        /// </summary>
        void pankou_PanKouPriceClickEvent(ContractType contractType, double price, BuySell buySell)
        {
            // Design-time hosting skips the handler.
            if (FormHelper.IsDesignMode())
                return;
            switch (contractType)
            {
                case ContractType.期货合约:
                    // Only futures contracts copy the clicked price into the order panel.
                    orderPanel.InsPrice = price;
                    break;
                case ContractType.国债期货合约:
                    break;
                case ContractType.期权合约:
                    break;
            }
            // The price-side follow-up mode (AccordingPrice) is used here, unlike the amount
            // handler.
            orderPanel.AfterAutoFillOrderDo(AfterAutoFillOrderDo.AccordingPrice);
        }

        #region 点击指令面板表格行时，主动填充下单面板的动作

        /// <summary>
        /// Passed as a delegate to both orderQryPanel and the lazily built entQryPanel.
        /// </summary>
        private int GetLastEntrustNo()
        {
            return FutureInsParam.Intance.LastEntrustNo;
        }

        /// <summary>
        /// 点击指令面板表格行时，主动填充下单面板.
        /// </summary>
        void insQryPanel_InsTradeGridDoubleClickEvent(object sender, IFuturePackageInsViewEntity model)
        {
            // Design-time hosting skips the handler.
            if (FormHelper.IsDesignMode())
                return;
            // A null row clears the order panel instead of leaving stale values from the previous
            // instruction.
            if (model == null)
            {
                orderPanel.ResetOrderPanel();
                return;
            }
            FuturePackageInsViewEntity fmodel = model as FuturePackageInsViewEntity;
            // Clears and stops for a non-concrete entity, for status '8', or when the entrust or
            // deal ratio has reached 100, meaning nothing is left to place.
            if (fmodel == null || fmodel.InsStatus == '8' || fmodel.EntrustRatioDisplay == 100 || fmodel.DealRatioDisplay == 100)
            {
                orderPanel.ResetOrderPanel();
                return;
            }

            // The contract is resolved from the instruction's stock code and market and becomes
            // the order panel's standard contract.
            IStockCache stockCache = GContext.Get<IClientCacheReader>().Stock.GetPK(fmodel.StockCode, fmodel.MarketNo, false);
            orderPanel.StandardContract = stockCache;

            // Maps the four entrust directions to buy/sell and open/close. Any other direction
            // value leaves both fields as they were.
            switch (fmodel.EntrustDirection)
            {
                case (int)EntrustDirection.买入开仓: //买开
                    orderPanel.BuySell = BuySell.买入;
                    orderPanel.OpenClose = OpenClose.开仓;
                    break;

                case (int)EntrustDirection.买入平仓: //买平
                    orderPanel.BuySell = BuySell.买入;
                    orderPanel.OpenClose = OpenClose.平仓;
                    break;

                case (int)EntrustDirection.卖出开仓: //卖开
                    orderPanel.BuySell = BuySell.卖出;
                    orderPanel.OpenClose = OpenClose.开仓;
                    break;

                case (int)EntrustDirection.卖出平仓: //卖平
                    orderPanel.BuySell = BuySell.卖出;
                    orderPanel.OpenClose = OpenClose.平仓;
                    break;
            }

            // Resets the price bounds before the prices below are assigned.
            orderPanel.MaxPriceValue = 99999999.00M;
            orderPanel.MinPriceValue = 0M;

            // Keeps the instruction's own price, separate from the entrust price worked out next.
            orderPanel.InsOrgPrice = fmodel.InsPrice;

            double entrustPrice = 0;
            bool isDefault = false;
            try
            {
                // Buy side: the default price is queried with false first, then queried again with
                // true if it is not a default or is not positive. It is then capped at a positive
                // instruction price. Example: default 10.5 with instruction 10.2 gives 10.2.
                if (fmodel.EntrustDirection == (int)EntrustDirection.买入开仓 || fmodel.EntrustDirection == (int)EntrustDirection.买入平仓)
                {
                    entrustPrice = FutureCommonService.GetService().GetEntrustPrice(FutureInsParam.Intance.DefaultBuyPriceType, BuySell.买入, 0, fmodel.StockCode, fmodel.MarketNo, false, out isDefault);
                    if (!isDefault || entrustPrice <= 0)
                        entrustPrice = FutureCommonService.GetService().GetEntrustPrice(FutureInsParam.Intance.DefaultBuyPriceType, BuySell.买入, 0, fmodel.StockCode, fmodel.MarketNo, true, out isDefault);
                    if (entrustPrice > fmodel.InsPrice && fmodel.InsPrice > 0)
                    {
                        entrustPrice = fmodel.InsPrice;
                    }
                    // Buy orders use PriceLimitDir false and sell orders use true, matching the
                    // cap for buys and the floor for sells.
                    orderPanel.PriceLimitDir = false;
                }
                else
                {
                    // Sell side: the same two-step query, then the price is raised to a positive
                    // instruction price. Example: default 9.8 with instruction 10.0 gives 10.0.
                    entrustPrice = FutureCommonService.GetService().GetEntrustPrice(FutureInsParam.Intance.DefaultSellPriceType, BuySell.卖出, 0, fmodel.StockCode, fmodel.MarketNo, false, out isDefault);
                    if (!isDefault || entrustPrice <= 0)
                        entrustPrice = FutureCommonService.GetService().GetEntrustPrice(FutureInsParam.Intance.DefaultSellPriceType, BuySell.卖出, 0, fmodel.StockCode, fmodel.MarketNo, true, out isDefault);
                    if (entrustPrice < fmodel.InsPrice && fmodel.InsPrice > 0)
                    {
                        entrustPrice = fmodel.InsPrice;
                    }
                    orderPanel.PriceLimitDir = true;
                }

            }
            catch (Exception ex)
            {
                // If the price service throws, the error is shown and the instruction price is
                // used as the entrust price.
                OMsgBoxUtility.ShowException(FindForm(), new OException(Resources.获取默认委托价格失败, ex, false), true);
                entrustPrice = fmodel.InsPrice;
            }
            // A positive instruction price becomes a locked price limit with the price type fixed.
            // Otherwise there is no limit and the user may choose the price type.
            if (fmodel.InsPrice > 0)
            {
                orderPanel.EnablePriceLimit = true;
                orderPanel.PriceTypeEnable = false;
                orderPanel.PriceLimit = fmodel.InsPrice;
                orderPanel.InsPrice = entrustPrice;
            }
            else
            {
                orderPanel.EnablePriceLimit = false;
                orderPanel.PriceTypeEnable = true;
                orderPanel.InsPrice = entrustPrice;
            }

            // FundId is set before SetImportOption, which enables or disables the whole order
            // panel for that fund.
            orderPanel.FundId = fmodel.FundCache.FundId;
            SetImportOption(fmodel.FundCache.FundId);
            orderPanel.AssetId = fmodel.AssetCache.AssetId;
            orderPanel.CombiId = fmodel.CombiCache.CombiId;
            orderPanel.InsId = fmodel.InsId;
            orderPanel.DerInsStockId = fmodel.InsStockId;
            orderPanel.InvestType = fmodel.FutureInvestType;
            // The remaining amount caps the order. Example: InsAmount 10 with EntrustAmount 4
            // gives a maximum of 6.
            orderPanel.MaxEntrustAmount = (decimal)(fmodel.InsAmount - fmodel.EntrustAmount);
            double defaultEntrustAmount = 0;
            try
            {
                // A failed lookup is reported and leaves the default at 0, which takes the branch
                // below.
                defaultEntrustAmount = FutureInsParam.Intance.GetDefaultEntrustAmount(fmodel.StockCode, fmodel.MarketNo);
            }
            catch (Exception ex)
            {
                OMsgBoxUtility.ShowException(FindForm(), new OException(Resources.获取默认手数失败, ex, false), true);
            }
            // A default of 0 fills the whole unentrusted quantity. Otherwise the smaller of the
            // two is used. Example: default 5 with 3 unentrusted gives 3.
            if (defaultEntrustAmount == 0)
                orderPanel.InsAmount = fmodel.UnEntrustNum;
            else
                orderPanel.InsAmount = defaultEntrustAmount < fmodel.UnEntrustNum ? defaultEntrustAmount : fmodel.UnEntrustNum;
            orderPanel.EntAmountType = SplitEntrustAmountFormat.主力月合约数值1与标准合约数值2;
            orderPanel.AfterAutoFillOrderDo(AfterAutoFillOrderDo.AccordingPrice);

            // For status '6' the panel is filled and then cleared again, but the new-flag update
            // below still runs.
            if (fmodel.InsStatus == '6')
                orderPanel.ResetOrderPanel();

            // Passes the clicked instruction's id to the presenter's new-flag update, with the
            // flag set to true.
            var list = new List<int>();list.Add(model.InsId);
            _presenter.UpdateInsNewFlagFunc(list, true);
        }

        #endregion

        /// <summary>
        /// 当下单面板上的Option选项变化时，刷新
        /// </summary>
        void orderPanel_FutureInsOptionChangedEvent()
        {
            // Re-applies the parameters to the query grids after an option change in the order
            // panel.
            RefreshLocalParams();
        }

        #region Tab页切换面板初始化

        //向Tab页添加委托面板
        void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Builds the entrust panel on the first selection of its tab only. Later selections
            // find it non-null and skip this block.
            if (tabControl.SelectedTab.Name == "pageEntrust" && entQryPanel == null)
            {
                try
                {
                    // Redraw of the parent window is locked while the panel is built. The finally
                    // block unlocks it even if construction throws.
                    LockWindowUpdate(this.Parent.Handle);
                    entQryPanel = new EntrustQueryPanel();
                    this.entQryPanel.AssetIdList = null;
                    this.entQryPanel.CombiIdList = null;
                    this.entQryPanel.DisplayMode = DisplayMode.指令交易模式;
                    this.entQryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.entQryPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this.entQryPanel.FundIdList = null;
                    this.entQryPanel.GridName = "";
                    this.entQryPanel.Location = new System.Drawing.Point(0, 0);
                    this.entQryPanel.Margin = new System.Windows.Forms.Padding(0);
                    this.entQryPanel.Name = "qryEntPanel";
                    this.entQryPanel.NeedRefreshView = false;
                    this.entQryPanel.Size = new System.Drawing.Size(496, 329);
                    this.entQryPanel.TabIndex = 0;
                    this.entQryPanel.分割线2是否显示 = true;
                    this.entQryPanel.工具栏2是否显示 = true;
                    this.pageEntrust.Controls.Add(entQryPanel);

                    // Behaviour flags are set after the panel is added to the page. CanSplit and
                    // GetLastEntrustNo match the setup of orderQryPanel.
                    this.entQryPanel.DisplayMode = DisplayMode.指令交易模式;
                    this.entQryPanel.EnableCancel = true;
                    this.entQryPanel.EnableCancelAll = false;
                    this.entQryPanel.EnableCancelCondition = false;
                    this.entQryPanel.EnableCancelLast = true;
                    this.entQryPanel.EnableDataSummarize = false;
                    this.entQryPanel.EnableDoubleClickCancel = true;
                    this.entQryPanel.EnableGridModify = true;
                    this.entQryPanel.EnableModify = true;
                    this.entQryPanel.EnableModifyByGuadan = false;
                    this.entQryPanel.EnableModifyByPankou = false;
                    this.entQryPanel.GridName = Resources.期货3指令交易界面委托五档;
                    this.entQryPanel.AdviseFlag = false;
                    this.entQryPanel.EnableCancelAll = false;
                    this.entQryPanel.EnableCancelCondition = false;
                    this.entQryPanel.EnableModifyByGuadan = false;
                    this.entQryPanel.EnableModifyByPankou = false;
                    this.entQryPanel.CanSplit = FutureInsParam.Intance.允许拆单;
                    this.entQryPanel.GetLastEntrustNo = GetLastEntrustNo;

                    // Here ResetQueryFunctions runs before the filter is attached and before Init,
                    // the reverse of the order used for orderQryPanel.
                    entQryPanel.ResetQueryFunctions();
                    entQryPanel.CacheFiltering += new Predicate<IFutureEntrustCache>(entQryPanel_CacheFiltering);
                    entQryPanel.Init();
                    // The panel missed the LoadData call in InitView, so it loads its own data
                    // now.
                    entQryPanel.LoadData();
                }
                finally
                {
                    LockWindowUpdate(System.IntPtr.Zero);
                }
            }
            // Same lazy pattern for the deal panel, checked separately, so each tab builds only
            // its own panel.
            if (tabControl.SelectedTab.Name == "pageDeal" && dealQryPanel == null)
            {
                try
                {
                    LockWindowUpdate(this.Parent.Handle);
                    dealQryPanel = new DealQueryPanel();
                    this.dealQryPanel.AssetIdList = null;
                    this.dealQryPanel.CombiIdList = null;
                    this.dealQryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                    this.dealQryPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                    this.dealQryPanel.FundIdList = null;
                    this.dealQryPanel.GridName = "";
                    this.dealQryPanel.Location = new System.Drawing.Point(0, 0);
                    this.dealQryPanel.Margin = new System.Windows.Forms.Padding(0);
                    this.dealQryPanel.Name = "qryDealPanel";
                    this.dealQryPanel.NeedRefreshView = false;
                    this.dealQryPanel.Size = new System.Drawing.Size(496, 329);
                    this.dealQryPanel.TabIndex = 0;
                    this.pageDeal.Controls.Add(dealQryPanel);

                    //面板的外观常量控制
                    this.dealQryPanel.DisplayMode = DisplayMode.指令交易模式;
                    this.dealQryPanel.EnableBatchSum = false;
                    this.dealQryPanel.AdviseFlag = false;
                    // The filter is attached before Init and LoadData, so the first load is
                    // already filtered.
                    this.dealQryPanel.CacheFiltering += new Predicate<IFutureRealdealCache>(dealQryPanel_CacheFiltering);
                    this.dealQryPanel.GridName = Resources.期货3指令交易界面成交表格;
                    this.dealQryPanel.EnableDetailSum = true;
                    this.dealQryPanel.EnableEntSum = true;
                    this.dealQryPanel.EnableCodeSum = true;
                    this.dealQryPanel.EnableBatchSum = false;
                    this.dealQryPanel.CheckedDetailSum = true;
                    this.dealQryPanel.Init();
                    // Loads immediately, because the panel did not exist when InitView ran.
                    this.dealQryPanel.LoadData();
                }
                finally
                {
                    LockWindowUpdate(System.IntPtr.Zero);
                }
            }

        }

        /// <summary>
        /// 刷新本地设定的参数
        /// </summary>
        public void RefreshLocalParams()
        {
            // The grid-click modify setting comes from FutureLocalParam.Get(); every other setting
            // comes from FutureInsParam.Intance.
            orderQryPanel.EnableGridModify = FutureLocalParam.Get().启用表格单击直接改单功能;
            orderQryPanel.EnableDoubleClickCancel = FutureInsParam.Intance.启用双击委托撤单功能;
            orderQryPanel.ConfirmBeforeCancel = FutureInsParam.Intance.撤单二次确认;
            orderQryPanel.ConfirmAfterCancelSuccess = FutureInsParam.Intance.撤单申请提交成功后弹出提示框;
            orderQryPanel.ConfirmBeforeModify = FutureInsParam.Intance.改单时需要二次确认;
            orderQryPanel.ConfirmBeforeModifyForGrid = FutureInsParam.Intance.直接点击委托价格进行改单需要二次确认;
            orderQryPanel.CanSplit = FutureInsParam.Intance.允许拆单;
            orderQryPanel.RefreshLocalParam(true);

            // Applied only if the entrust panel already exists. A panel built later keeps its
            // creation-time flags until the next refresh.
            if (entQryPanel != null)
            {
                entQryPanel.EnableGridModify = FutureLocalParam.Get().启用表格单击直接改单功能;
                entQryPanel.EnableDoubleClickCancel = FutureInsParam.Intance.启用双击委托撤单功能;
                entQryPanel.ConfirmBeforeCancel = FutureInsParam.Intance.撤单二次确认;
                entQryPanel.ConfirmAfterCancelSuccess = FutureInsParam.Intance.撤单申请提交成功后弹出提示框;
                entQryPanel.ConfirmBeforeModify = FutureInsParam.Intance.改单时需要二次确认;
                entQryPanel.ConfirmBeforeModifyForGrid = FutureInsParam.Intance.直接点击委托价格进行改单需要二次确认;
                entQryPanel.CanSplit = FutureInsParam.Intance.允许拆单;
                entQryPanel.RefreshLocalParam(true);
            }
        }

        /// <summary>
        /// 当切换资金账户时，需要切入不同的缓存
        /// </summary>
        private void SetImportOption(int fundId)
        {
            //获取是否允许手工交易参数
            string allowManualTrade = GContext.Get<IClientCacheReader>().FundParamValue.GetPK(100011, _companyId, fundId, false).ParamValue;
            // Reads fund parameter 100011 for this company and fund. The value "0" disables the
            // order panel; any other value enables it.
            if (allowManualTrade == "0")
            {
                orderPanel.Enabled = false;
            }
            else
            {
                orderPanel.Enabled = true;
            }
        }
        #endregion

        #region HistContractTradePanel 成员

        /// <summary>
        /// 强制重载面板的全部数据
        /// </summary>
        public void AsyncRefreshData()
        {
            // Forces a reload of each existing panel. Tab panels not yet created are skipped.
            insQryPanel.AsynForceRefreshData();

            this.orderQryPanel.AsynForceRefreshData();

            if (entQryPanel != null)
            {
                entQryPanel.AsynForceRefreshData();
            }
            if (dealQryPanel != null)
            {
                dealQryPanel.AsynForceRefreshData();
            }
        }

        /// <summary>
        /// 统一异常显示
        /// </summary>
        public void ShowException(Exception ex)
        {
            // Does nothing while the control is disposing or already disposed, so late callbacks
            // do not show dialogs for a closed screen.
            if (this.Disposing || this.IsDisposed)
                return;
            // An OException is logged and shown as is. Any other exception is logged and shown
            // with the generic 期货交易发生异常 message.
            if (ex is OException)
            {
                OException oex = ex as OException;
                GContext.Get<ILogManager>().LogException(Resources.期货指令交易菜单, Resources.异常处理, oex);
                OMsgBoxUtility.ShowException(FindForm(), oex, true);
            }
            else
            {
                GContext.Get<ILogManager>().LogException(Resources.期货指令交易菜单, Resources.异常处理, ex);
                OMsgBoxUtility.ShowException(FindForm(), ex, Resources.期货交易发生异常, true);
            }

        }

        /// <summary>
        /// 以同步方式加载数据
        /// </summary>
        public void LoadData()
        {
            // Loads synchronously in the same order as AsyncRefreshData, with the same null checks
            // on the lazy panels.
            insQryPanel.LoadData();

            this.orderQryPanel.LoadData();

            if (entQryPanel != null)
            {
                entQryPanel.LoadData();
            }
            if (dealQryPanel != null)
            {
                dealQryPanel.LoadData();
            }
        }

        #endregion

        #region 构造函数

        /// <summary>
        /// -1 marks the company id as not yet read from the session; Init replaces it.
        /// </summary>
        public FutureInsTradePanel()
        {
            _companyId = -1;
            // Set before InitializeComponent, so the hidden-status list exists before any child
            // control is created.
            unshownStatus = new char[] { '2', '8', '1', '4' };
            InitializeComponent();
        }
        #endregion

        #region OverWrite

        /// <summary>
        /// 注册窗体的释放动作
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components only on an explicit dispose, then lets the base
            // class dispose the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 当控件被调入进窗体时，会触发，这时进行初始化
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The base OnLoad runs first. Design-time hosting then stops before any runtime
            // context is touched.
            base.OnLoad(e);
            if (FormHelper.IsDesignMode())
                return;
            // The derivative context is initialised on the UI thread before the async job starts.
            DerivativeContext.Get().Init();

            // The manager's error callback shows a load failure message box for any exception
            // raised by the job.
            _asynManager = new AsyncManager(delegate(Exception p)
            {
                OMsgBoxUtility.ShowException(FindForm(), new OException("加载程序出错,可关闭程序重试！", p, false), true);
            });
            // Does not start AsyncInit again if the manager reports it as already running.
            if (_asynManager.IsRunning(AsyncInit))
                return;
            _asynManager.BeginInvoke(AsyncInit);
        }

        #endregion

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.oSplitContainer1 = new O.BizControl.BaseControl.OSplitContainer();
            this.insQryPanel = new O.Menu.Ins.DerCommon.FuturePackageInsPanel();
            this.tabControl = new O.BizControl.BaseControl.OTabControl();
            this.pageOrder = new System.Windows.Forms.TabPage();
            this.orderQryPanel = new O.BizControl.Derivative.OrderQueryPanel();
            this.pageEntrust = new System.Windows.Forms.TabPage();
            this.pageDeal = new System.Windows.Forms.TabPage();
            this.oSeparateLabel2 = new O.BizControl.BaseControl.OSeparateLabel();
            this.oSeparateLabel1 = new O.BizControl.BaseControl.OSeparateLabel();
            this.pankou = new O.BizControl.Derivative.FuturePankouPanel();
            this.orderPanel = new OrderPanel();
            ((System.ComponentModel.ISupportInitialize)(this.oSplitContainer1)).BeginInit();
            this.oSplitContainer1.Panel1.SuspendLayout();
            this.oSplitContainer1.Panel2.SuspendLayout();
            this.oSplitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pageOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // oSplitContainer1
            // 
            this.oSplitContainer1._minSize = 25;
            this.oSplitContainer1.CollapsePanel = HSUCF.Controls.SplitContainer.CollapsePanel.None;
            this.oSplitContainer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.oSplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oSplitContainer1.DoubleBuffered = true;
            this.oSplitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.oSplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.oSplitContainer1.Name = "oSplitContainer1";
            this.oSplitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // oSplitContainer1.Panel1
            // 
            this.oSplitContainer1.Panel1.Controls.Add(this.insQryPanel);
            // 
            // oSplitContainer1.Panel2
            // 
            this.oSplitContainer1.Panel2.Controls.Add(this.tabControl);
            this.oSplitContainer1.Panel2.Controls.Add(this.oSeparateLabel2);
            this.oSplitContainer1.Panel2.Controls.Add(this.orderPanel);
            this.oSplitContainer1.Panel2.Controls.Add(this.oSeparateLabel1);
            this.oSplitContainer1.Panel2.Controls.Add(this.pankou);
            this.oSplitContainer1.Panel2MinSize = 356;
            this.oSplitContainer1.percentPanel1 = new System.Nullable<double>(0.4144736842105263D);
            this.oSplitContainer1.Size = new System.Drawing.Size(1007, 609);
            this.oSplitContainer1.SpliterPanelState = HSUCF.Controls.SplitContainer.hsSpliterPanelState.UnSplit;
            this.oSplitContainer1.SplitterDistance = 252;
            this.oSplitContainer1.SplitterWidth = 1;
            this.oSplitContainer1.TabIndex = 0;
            this.oSplitContainer1.TabStop = false;
            // 
            // insQryPanel
            // 
            this.insQryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.insQryPanel.InsTradeMode = true;
            this.insQryPanel.Location = new System.Drawing.Point(0, 0);
            this.insQryPanel.Name = "insQryPanel";
            this.insQryPanel.Size = new System.Drawing.Size(1007, 252);
            this.insQryPanel.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.pageOrder);
            this.tabControl.Controls.Add(this.pageEntrust);
            this.tabControl.Controls.Add(this.pageDeal);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(511, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(496, 356);
            this.tabControl.TabIndex = 4;
            // 
            // pageOrder
            // 
            this.pageOrder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.pageOrder.Controls.Add(this.orderQryPanel);
            this.pageOrder.Location = new System.Drawing.Point(0, 27);
            this.pageOrder.Margin = new System.Windows.Forms.Padding(0);
            this.pageOrder.Name = "pageOrder";
            this.pageOrder.Size = new System.Drawing.Size(496, 329);
            this.pageOrder.TabIndex = 0;
            this.pageOrder.Text = Resources.未成交;
            // 
            // orderQryPanel
            // 
            this.orderQryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orderQryPanel.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.orderQryPanel.GridName = "";
            this.orderQryPanel.Location = new System.Drawing.Point(0, 0);
            this.orderQryPanel.Margin = new System.Windows.Forms.Padding(0);
            this.orderQryPanel.Name = "qryOrderPanel";
            this.orderQryPanel.NeedRefreshView = false;
            this.orderQryPanel.SingleMultFlag = true;
            this.orderQryPanel.Size = new System.Drawing.Size(496, 329);
            this.orderQryPanel.TabIndex = 0;
            this.orderQryPanel.分割线1是否显示 = true;
            this.orderQryPanel.工具栏1是否显示 = true;
            // 
            // pageEntrust
            // 
            this.pageEntrust.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.pageEntrust.Location = new System.Drawing.Point(0, 27);
            this.pageEntrust.Margin = new System.Windows.Forms.Padding(0);
            this.pageEntrust.Name = "pageEntrust";
            this.pageEntrust.Size = new System.Drawing.Size(496, 329);
            this.pageEntrust.TabIndex = 1;
            this.pageEntrust.Text = Resources.全部;
            // 
            // pageDeal
            // 
            this.pageDeal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(15)))), ((int)(((byte)(15)))));
            this.pageDeal.Location = new System.Drawing.Point(0, 27);
            this.pageDeal.Margin = new System.Windows.Forms.Padding(0);
            this.pageDeal.Name = "pageDeal";
            this.pageDeal.Size = new System.Drawing.Size(496, 329);
            this.pageDeal.TabIndex = 2;
            this.pageDeal.Text = Resources.成交;
            // 
            // oSeparateLabel2
            // 
            this.oSeparateLabel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.oSeparateLabel2.Location = new System.Drawing.Point(510, 0);
            this.oSeparateLabel2.Name = "oSeparateLabel2";
            this.oSeparateLabel2.SeparateDirection = O.BizControl.BaseControl.SeparateDirection.Vertical;
            this.oSeparateLabel2.Size = new System.Drawing.Size(1, 356);
            this.oSeparateLabel2.TabIndex = 3;
            this.oSeparateLabel2.UseBorderColorStyle = true;
            // 
            // oSeparateLabel1
            // 
            this.oSeparateLabel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.oSeparateLabel1.Location = new System.Drawing.Point(222, 0);
            this.oSeparateLabel1.Name = "oSeparateLabel1";
            this.oSeparateLabel1.SeparateDirection = O.BizControl.BaseControl.SeparateDirection.Vertical;
            this.oSeparateLabel1.Size = new System.Drawing.Size(1, 356);
            this.oSeparateLabel1.TabIndex = 1;
            this.oSeparateLabel1.UseBorderColorStyle = true;
            // 
            // pankou
            // 
            this.pankou.Dock = System.Windows.Forms.DockStyle.Left;
            this.pankou.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pankou.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.pankou.Location = new System.Drawing.Point(0, 0);
            this.pankou.Name = "pankou";
            this.pankou.Size = new System.Drawing.Size(222, 356);
            this.pankou.TabIndex = 0;
            // 
            // orderPanel
            // 
            this.orderPanel.AllowMaxEntrustAmount = false;
            this.orderPanel.DerInsStockId = -1;
            this.orderPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.orderPanel.EnableAmount = 0D;
            this.orderPanel.EnablePriceLimit = true;
            this.orderPanel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.orderPanel.InsId = -1;
            this.orderPanel.IsCycleTab = true;
            this.orderPanel.LastQuoteUpdateTime = new System.DateTime(2017, 7, 12, 22, 37, 30, 878);
            this.orderPanel.Location = new System.Drawing.Point(223, 0);
            this.orderPanel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.orderPanel.MaxEntrustAmount = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.orderPanel.MaxPriceValue = new decimal(new int[] {
            99999999,
            0,
            0,
            0});
            this.orderPanel.MinPriceValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.orderPanel.Name = "orderPanel";
            this.orderPanel.NeedRefreshEnableAmount = false;
            this.orderPanel.PriceLimit = 0D;
            this.orderPanel.PriceType = O.BizControl.Derivative.PriceType.五档市价;
            this.orderPanel.Size = new System.Drawing.Size(287, 356);
            this.orderPanel.TabIndex = 2;
            this.orderPanel.下单前确认 = true;
            this.orderPanel.无市价指令市场的市价委托采用涨跌停价格报单 = true;
            // 
            // FutureInsTradePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.oSplitContainer1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "FutureInsTradePanel";
            this.Size = new System.Drawing.Size(1007, 609);
            this.oSplitContainer1.Panel1.ResumeLayout(false);
            this.oSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.oSplitContainer1)).EndInit();
            this.oSplitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pageOrder.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
