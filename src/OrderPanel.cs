/*
 * Implements a futures order-entry panel: the user or the host picks a fund, an asset or
 * combination, a single contract, a direction, a price type, a price and an amount, and Entrust
 * turns them into one order sent through the presenter. Handlers on every input mirror their
 * values into the shared OrderModel _entity and raise _needRefreshEnableAmount. A periodic
 * callback registered in OnLoad reads that flag, recomputes the instruction's available amount
 * from cache, and re-prices plan, stop and auction orders when a newer quote arrives. Init must
 * run before Entrust or the options link, because both call the presenter. InitView restores the
 * last used selection and wires the combo events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using HSUCF.Controls;
using O.BizCommon.Cache;
using O.BizControl;
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.Common.Public;
using O.Menu.Ins.DerCommon;
using O.Common.Skin;
using O.Common.GlobalContext;
using O.DerCommon;
using O.Common.Thread;
using O.BizCommon.DerCache;
using O.BizControl.GridControls;
using O.BizCommon.H5Service;
using O.Common.LogicServiceDE;
using IClientCacheReader = O.BizCommon.Cache.IClientCacheReader;

namespace O.Menu.Trade.FutureIns
{
    /// <summary>
    /// 下单面板
    /// </summary>
    [Description("下单面板")]
    [ToolboxItem(true)]
    public partial class OrderPanel : OUserControl
    {
        #region 构造&初始化

        /// <summary>
        /// Builds the child controls, then fills the split-button choices and copies the direction
        /// control's reset state into _entity. _entity is the OrderModel that UpdateEnableAmount
        /// compares incoming results against.
        /// </summary>
        public OrderPanel() : base()
        {         
            InitializeComponent();
            // Exceptions from work started through _asynManager are reported to this callback,
            // which shows them in a message box owned by the form hosting the panel.
            _asynManager = new AsyncManager(delegate(Exception ex)
            {
                OMsgBoxUtility.ShowException(this.FindForm(), ex, false);
            });

            //界面输入部分初始化
            splEntrustPriceType.Appearance.BackgroundImage = null;
            // The background image is cleared for the normal, disabled, pressed and hover states,
            // so none of the four leaves a skin image on the price-type button.
            splEntrustPriceType.Appearance.BackgroundImageDisable = null;
            splEntrustPriceType.Appearance.BackgroundImageMouseDown = null;
            splEntrustPriceType.Appearance.BackgroundImageMouseHover = null;
            // The panel offers exactly these five price types, in this order. UpdateEntrustPrice
            // and RefreshOrderView branch on the same values.
            this.splEntrustPriceType.EnumItemsSet<PriceType>(null, PriceType.计划价格, PriceType.限价, PriceType.竞价, PriceType.计划止损, PriceType.市价);
            // These three choices are the only ones splEntAmountType_Click maps to a divisor: 1, 2
            // or 3 parts of the available amount.
            this.splEntAmountType.EnumItemsSet<SplitEntrustAmountFormat>(null, new[] { 
                SplitEntrustAmountFormat.可委托, 
                SplitEntrustAmountFormat.二分之一可委托, 
                SplitEntrustAmountFormat.三分之一可委托 });
            // Both bounds of the price input are enabled here. ResetOrderPanel and SetPriceLimit
            // later set the actual Minimum and Maximum values.
            lbnumInsPrice.MinAllow = true;
            lbnumInsPrice.MaxAllow = true;
            // The direction control is reset before its BuySell and OpenClose are read. That way
            // _entity starts with the same direction the control shows.
            this.futureDirection.Reset();
            _entity.BuySell = this.BuySell;
            _entity.OpenClose = this.OpenClose;

        }

        #region 事件

        /// <summary>
        /// Delegate types for the panel's public events. They carry a list of entrust rows,
        /// nothing, asset-change arguments, the contract combo object, or a fund id.
        /// </summary>
        public delegate void AfterEntrustDelegate(List<TableRowEntrustModel> entList);
        public delegate void FutureInsOptionChanged();
        public delegate void OrderPanelAssetChangedDel(AssetChangedEventArgs args);
        public delegate void OrderPanelContractChangeDel(object contract);
        public delegate void OrderPanelFundChangedDel(int fundId);

        /// <summary>
        /// Raised by comboContract_HSValueChanged only after a valid contract has been stored in
        /// _entity and the price limits are set. The argument is the contract combo control itself.
        /// </summary>
        public event OrderPanelContractChangeDel OrderPanelContractChangeEvent;
        /// <summary>
        /// Raised by comboFund_ValueChanged with the selected fund's id, after the asset list has
        /// been reloaded for that fund.
        /// </summary>
        public event OrderPanelFundChangedDel OrderPanelFundChangeEvent;
        /// <summary>
        /// Raised by comboAsset_ValueChanged with the asset and combination ids, after both have
        /// been stored and saved as the last used values.
        /// </summary>
        public event OrderPanelAssetChangedDel OrderPanelAssetChangeEvent;
        public event AfterEntrustDelegate AfterEntrustEvent;
        public event FutureInsOptionChanged FutureInsOptionChangedEvent;

        #endregion

        #region 成员变量

        /// <summary>
        /// Runs background work such as AsyncLoadQuoteInfo so the quote request does not block the
        /// panel's handlers.
        /// </summary>
        private AsyncManager _asynManager;
        /// <summary>
        /// Cursor position at the last left or right press in the price box. lbnumInsPrice_MouseUp
        /// compares it with the release position to tell a plain click from a drag.
        /// </summary>
        POINT start = new POINT();
        /// <summary>
        /// Null until Init is called. Entrust and the options dialog call it without a null check.
        /// </summary>
        private OrderPanelPresenter _presenter;

        #endregion

        /// <summary>
        /// Read-only access to the presenter passed to Init.
        /// </summary>
        public OrderPanelPresenter Presenter
        {
            get { return _presenter; }
        }

        #region 方法

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        public void Init(OrderPanelPresenter presenter)
        {
            _presenter = presenter;
            _presenter.AsyncInitView();
        }

        /// <summary>
        /// Restores the last used fund and asset (or combination) from FutureInsParam and copies
        /// the selection into _entity. It then subscribes the combo handlers, locks the externally
        /// supplied fields and resets the order inputs. The combo events are subscribed only after
        /// the initial selection, so restoring does not raise the panel's change events.
        /// </summary>
        public void InitView()
        {
            #region 产品组合初始化

            //理财产品名称,投资组合
            int iLastComboId = FutureInsParam.Intance.LastCombiId;
            // The last asset and combination ids were saved by comboAsset_ValueChanged on an
            // earlier selection.
            int iLastAssetId = FutureInsParam.Intance.LastAssetId;
            // The fund list is loaded before any fund is selected by value below.
            comboFund.RefreshData();
            comboAsset.AssetLabelText = Properties.Resources.单元名称;
            comboAsset.ComboLabelText = Properties.Resources.组合名称;
            // Without combination mode, the selection is keyed by asset id. With it, the selection
            // is keyed by combination id.
            if (!GContext.Get<IAppSession>().OperatorInfo.CombiEnable)
            {
                // Both cache entries must still exist; if either is gone, the first fund and asset
                // are chosen instead.
                IAssetCache dtAsset = GContext.Get<IClientCacheReader>().Asset.GetPK(iLastAssetId);
                ICombiCache dtCombi = GContext.Get<IClientCacheReader>().Combi.GetPK(iLastComboId);
                //如果原来投资组合名称缓存还在，表示组合没有被删除，否则选中第一条数据。 
                if (!dtAsset.IsNull() && !dtCombi.IsNull())
                {
                    // The fund is chosen first. Then the asset list is reloaded for that fund so
                    // the saved asset id can be found in it. FundID stays at or below 0 when the
                    // fund value did not match, and the asset list is then left untouched.
                    comboFund.Value = dtAsset.FundId.ToString();
                    if (comboFund.FundID > 0)
                    {
                        comboAsset.FundID = comboFund.FundID.ToString();
                        comboAsset.RefreshData();
                        comboAsset.Value = iLastAssetId.ToString();
                    }
                }
                else
                {
                    // Fallback: first fund, then the first asset of that fund, provided the fund
                    // yields a positive id.
                    comboFund.ItemIndex = 0;
                    if (comboFund.FundID > 0)
                    {
                        comboAsset.FundID = comboFund.FundID.ToString();
                        comboAsset.RefreshData();
                        comboAsset.ItemIndex = 0;
                    }
                }
            }
            else
            {
                // In combination mode, only the combination cache entry decides whether the saved
                // selection is restored. Its FundId drives the fund choice.
                ICombiCache dtCombi = GContext.Get<IClientCacheReader>().Combi.GetPK(iLastComboId);
                //如果原来投资组合名称缓存还在，表示组合没有被删除，否则选中第一条数据。 
                if (!dtCombi.IsNull())
                {
                    // The fund is selected first and the asset list reloaded, for the same reason
                    // as in the asset branch. Then the saved combination id is selected.
                    comboFund.Value = dtCombi.FundId.ToString();
                    if (comboFund.FundID > 0)
                    {
                        comboAsset.FundID = comboFund.FundID.ToString();
                        comboAsset.RefreshData();
                        comboAsset.Value = iLastComboId.ToString();
                    }
                }
                else
                {
                    comboFund.ItemIndex = 0;
                    if (comboFund.FundID > 0)
                    {
                        comboAsset.FundID = comboFund.FundID.ToString();
                        comboAsset.RefreshData();
                        comboAsset.ItemIndex = 0;
                    }
                }
            }

            // These values are read back from the combos after selection, so _entity holds what
            // was actually selected, not the saved ids.
            _entity.FundId = this.FundId;
            _entity.AssetId = this.AssetId;
            _entity.CombiId = this.CombiId;
            _entity.InvestType = this.InvestType;

            _entity.BuySell = this.BuySell;
            _entity.OpenClose = this.OpenClose;
            #endregion

            #region 事件响应
            // The handlers are attached after the selection above, so the assignments made during
            // restore do not run them.
            comboFund.ValueChanged += new EventHandler<ComboBoxValueChangedEventArgs>(comboFund_ValueChanged);
            comboAsset.ValueChanged += new EventHandler<ComboBoxValueChangedEventArgs>(comboAsset_ValueChanged);
            this.comboContract.HSValueChanged += new EventHandler(comboContract_HSValueChanged);
            #endregion

            #region 外部传入值
            //理财产品名称
            comboFund.Enabled = false;
            // Fund, asset, contract and direction are disabled here. They are meant to be driven
            // from outside through AssetId, CombiId, StandardContract and EntrustDirection rather
            // than edited in the panel.
            comboFund.EnableLockMode = false;
            //投资组合
            comboAsset.Enabled = false;
            comboAsset.EnableLockMode = false;
            // 期货合约
            comboContract.Enabled = false;
            comboContract.EnableLockMode = false;
            //开平选择框, 不可用
            futureDirection.Enabled = false;
            futureDirection.BuySellChangedEvent += new FutureDirectionSelected.BuySellChanged(this.radBuySell_SelectedIndexChanged);
            futureDirection.OpenCloseChangedEvent += new FutureDirectionSelected.OpenCloseChanged(this.radOpenClosed_SelectedIndexChanged);
            // InvestType is recopied because its setter detaches the checkbox handlers, so the
            // handlers do not keep _entity in sync when the property is set.
            _entity.InvestType = this.InvestType;
            #endregion

            #region 设置界面样式
            // Buy styling matches the direction, which was reset to buy in the constructor.
            // radBuySell_SelectedIndexChanged switches it when the side changes.
            lbnumInsPrice.SaleStype = SaleStyle.买入;
            lbnumInsAmount.SaleStype = SaleStyle.买入;
            labShijiaTip.ForeColorStyle = LblForeColorEnum.OrangeRed;

            picBox.Image = OSkinManager.GetImageByFileName("picBackgournd");
            // Clears the contract, amount and price and restores the default price range. This
            // runs after the combo handlers are attached, so clearing the contract goes through
            // comboContract_HSValueChanged.
            ResetOrderPanel();
            //由于无效输入数据,会自动重置,导致选中状态无效 所以做高亮显示处理,为了自动选中所有
            lbnumInsPrice.IsSelectAll = false;
            // Select-all on entry is turned off. These three handlers instead select only the last
            // character of the price text.
            lbnumInsPrice.Enter += lbnumInsPrice_Enter;
            lbnumInsPrice.MouseDown += lbnumInsPrice_MouseDown;
            lbnumInsPrice.MouseUp += lbnumInsPrice_MouseUp;
            #endregion
        }

        /// <summary>
        /// Fires only for a left click released at the exact press position with non-empty text.
        /// For text "12.50" (length 5) it selects one character at index 4, the final "0".
        /// </summary>
        void lbnumInsPrice_MouseUp(object sender, MouseEventArgs e)
        {
            if (start.X == e.X && start.Y == e.Y && e.Button == MouseButtons.Left && lbnumInsPrice.IsText.Length > 0)
            {
                lbnumInsPrice.Select(lbnumInsPrice.IsText.Length - 1, 1);
            }
        }

        /// <summary>
        /// Saves the press position that lbnumInsPrice_MouseUp compares against.
        /// </summary>
        void lbnumInsPrice_MouseDown(object sender, MouseEventArgs e)
        {
            start = new POINT(e.X, e.Y);
        }

        /// <summary>
        /// On focus entry, selects the last character of the price text if there is any.
        /// </summary>
        void lbnumInsPrice_Enter(object sender, EventArgs e)
        {
            if (lbnumInsPrice.IsText.Length > 0)
            {
                lbnumInsPrice.Select(lbnumInsPrice.IsText.Length - 1, 1);
            }
        }

        /// <summary>
        /// Runs the follow-up step configured for auto-filled orders: submit, focus a field, or set
        /// the direction. It does nothing at design time. Values not listed in the switch are
        /// ignored.
        /// </summary>
        public void AfterAutoFillOrderDo(AfterAutoFillOrderDo afterAutoFillOrderDo)
        {
            if (FormHelper.IsDesignMode())
                return;
            switch (afterAutoFillOrderDo)
            {
                case O.BizControl.Derivative.AfterAutoFillOrderDo.下单:
                    {
                        // Submission errors are caught here and shown as a formatted failure
                        // message, so the auto-fill caller never sees the exception.
                        try { this.Entrust(); }
                        catch (Exception ex) { OMsgBoxUtility.ShowError(this.FindForm(), string.Format(Properties.Resources.下单失败X, ex.Message)); }
                    }
                    break;
                case O.BizControl.Derivative.AfterAutoFillOrderDo.合约信息:
                    {
                        this.comboContract.Focus();
                        break;
                    }
                case O.BizControl.Derivative.AfterAutoFillOrderDo.开平仓_开平:
                    {
                        // 2 is the raw value the OpenClose property maps to open.
                        this.futureDirection.OpenClose = 2;
                        this.futureDirection.OpenRadioFocused = true;
                        break;
                    }
                case O.BizControl.Derivative.AfterAutoFillOrderDo.开平仓_平仓:
                    {
                        // 3 is the raw value the OpenClose property maps to close.
                        this.futureDirection.OpenClose = 3;
                        this.futureDirection.CloseRadioFocused = true;
                        break;
                    }
                case O.BizControl.Derivative.AfterAutoFillOrderDo.买入:
                    {
                        // 0 is the raw value the BuySell property maps to buy.
                        this.futureDirection.BuySell = 0;
                        this.futureDirection.BuyRadioFocused = true;
                    }
                    break;
                case O.BizControl.Derivative.AfterAutoFillOrderDo.卖出:
                    {
                        // 1 is the raw value the BuySell property maps to sell.
                        this.futureDirection.BuySell = 1;
                        this.futureDirection.SellRadioFocused = true;
                        break;
                    }
                case O.BizControl.Derivative.AfterAutoFillOrderDo.指令价格:
                    {
                        this.lbnumInsPrice.Focus();
                        break;
                    }
                case O.BizControl.Derivative.AfterAutoFillOrderDo.下单数量:
                    {
                        this.lbnumInsAmount.Focus();
                        break;
                    }
                case O.BizControl.Derivative.AfterAutoFillOrderDo.下单按钮:
                    {
                        this.btnOk.Focus();
                        break;
                    }
            }


        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void Entrust()
        {
            // The start time is passed on so the log records total elapsed time, including any
            // time spent in the confirmation dialog.
            DateTime dtStart = DateTime.Now;
            int fundId = FundId;
            int assetId = AssetId;
            int combiId = CombiId;
            // Ids below 1 count as "not selected"; the panel's unset default is -1.
            if (fundId < 1)
                throw new Exception(string.Format(Properties.Resources.没有选择X, Properties.Resources.产品));
            if (assetId < 1)
                throw new Exception(string.Format(Properties.Resources.没有选择X, Properties.Resources.单元));

            int marketNo = 0;
            string reportCode = string.Empty;
            IStockCache stock = null;

            // Converts the panel's investment type into the character code the order carries.
            char investType = FutureCommonService.GetService().GetInvestType(this.InvestType);

            // Arbitrage combinations are refused. Only a valid single contract gets through, and
            // it supplies the market number and report code.
            if (!FutureCommonService.GetService().CheckStockValidNS(this.comboContract.StandardArbitrage))
            {
                stock = this.comboContract.StandardContract;
                if (!FutureCommonService.GetService().CheckStockValidNS(stock))
                    throw new Exception(string.Format(Properties.Resources.没有选择X, Properties.Resources.期货合约));

                marketNo = stock.MarketNo;
                reportCode = stock.ReportCode;
            }
            else
            {
                throw new Exception(Properties.Resources.期货指令不支持套利单委托);           
            }

            // For markets 3 and 34, when the market-price option is off, a market-price order is
            // refused with a tip and nothing is sent. Any other price type is re-priced through
            // GetEntrustPrice. When the option is on (the default), the price is taken as entered.
            if (marketNo == 3 || marketNo == 34)
            {
                if (无市价指令市场的市价委托采用涨跌停价格报单 == false)
                {
                    if (PriceType == PriceType.市价)
                    {
                        OMsgBoxUtility.ShowTips(this.FindForm(), string.Format(Properties.Resources.没设置上期所市价选项提示,marketNo));
                        return;
                    }
                    bool isDefault = false;
                    // The isDefault result is not used here; only the recomputed price is written
                    // back into the input.
                    InsPrice = GetEntrustPrice(PriceType, this.BuySell, InsPrice, reportCode, marketNo, out isDefault);
                }
            }

            List<FutureEntrustInDetail> entList = new List<FutureEntrustInDetail>();
            // The amount must be positive, otherwise this throws. So at most one detail is ever
            // built here.
            if (InsAmount > 0)
            {
                #region 单合约委托
                FutureEntrustInDetail ent = new FutureEntrustInDetail();
                ent.FundId = fundId;
                ent.AssetId = assetId;
                ent.CombiId = combiId;
                ent.MarketNo = marketNo;
                ent.InsId = this.InsId;
                ent.InsStockId = this.DerInsStockId;
                ent.CmborderType = '0'; // 普通单
                ent.ReportCode = reportCode;
                ent.InvestType = investType;
                ent.EntrustDirection = this.EntrustDirection;
                // The wire price-type code depends on both the market and the selected price type.
                ent.EntrustPriceType = DerivativeContext.Get().期货公共服务.GetEntrustPriceType(marketNo, this.PriceType);
                ent.EntrustPrice = this.InsPrice;
                ent.EntrustAmount = this.InsAmount;
                ent.InnerRemark = "";//内部注记
                ent.TradeInterfaceType = DerivativeContext.Get().期货公共服务.GetTradeInterfaceType(DisplayMode.合约套利品种单腿);
                // '1' marks the order as not yet warned. The private Entrust overload changes it
                // to '0' after the user accepts the risk warnings.
                ent.RiskWarningInteractive = '1';
                entList.Add(ent);
                #endregion
            }
            else
            {
                throw new Exception(Properties.Resources.没有输入委托数量);
            }


            if (entList.Count <= 0)
            {
                OMsgBoxUtility.ShowTips(this.FindForm(), "没有符合要求的委托", true);
                return;
            }

            // Each detail is wrapped for the dialogs. The wrappers keep the detail objects, which
            // the private overload later casts back and modifies.
            List<FutureEntrustDetailConfirmModel> entDetails = entList.Select(p => new FutureEntrustDetailConfirmModel(p)).ToList();

            // When confirmation is on (the default), Cancel ends the method and nothing is
            // submitted.
            if (下单前确认)
            {
                using (var fDlg = new ConfirmDialog<FutureEntrustDetailConfirmModel>(entDetails, "确认委托信息"))
                {
                    fDlg.Active = ("委托");
                    fDlg.Unit = ("笔");
                    fDlg.Noun = ("合计");
                    // These three fields are left out of the confirmation grid.
                    fDlg.ExcludeFieldName = new string[3]{ "EntrustModel.ReportCode","EntrustModel.MarketNo" ,"EntrustModel.EntrustDirection"};

                    if (fDlg.ShowDialog(this.FindForm()) == DialogResult.Cancel)
                        return;
                }
            }

            Entrust(entDetails, dtStart);
        }


        /// <summary>
        /// 委托
        /// </summary>
        /// <param name="entDetails"></param>
        /// <param name="entrustTime"></param>
        private void Entrust(List<FutureEntrustDetailConfirmModel> entDetails, DateTime entrustTime)
        {
            try
            {
                FutureEntrustInModel entIn = new FutureEntrustInModel();
                List<FutureEntrustResultConfirmModel> outEnts = new List<FutureEntrustResultConfirmModel>();
                List<FutureRiskWarnDetailModel> warnEnts = new List<FutureRiskWarnDetailModel>();

                entIn.AdviseFlag = CNS_AdviseFlag.CNS_0_自由交易;
                entIn.EntrustType = O.BizControl.Derivative.EntrustType.期货下单;
                // The same confirm models are added, so changes made later to their inner details
                // are seen by entIn on the second submission.
                entIn.EntrustDetails.AddRange(entDetails);

                // Either output list may be filled. A non-empty warnEnts means the orders need the
                // user's risk decision before they go through.
                _presenter.Entrust(entIn, out warnEnts, out outEnts);

                if (warnEnts.Count > 0)
                {
                    if (ConfirmRisk(warnEnts, outEnts.Count))
                    {
                        // The cast with `as` requires a reference type. The '0' flag is therefore
                        // set on the same detail objects entIn carries, and the second call sends
                        // them as already warned.
                        entDetails.ForEach(p =>
                        {
                            var item = p.EntrsutModel as FutureEntrustInDetail;
                            if (item != null) { item.RiskWarningInteractive = '0'; } //已警示
                        });
                        warnEnts.Clear(); outEnts.Clear();
                        _presenter.Entrust(entIn, out warnEnts, out outEnts);
                    }
                    else
                        return;
                }

                if (outEnts.Count > 0)
                {
                    #region 显示报盘返回结果

                    // The result dialog appears when the local setting asks for it, or whenever
                    // any result has a non-OK error number, even if the setting is off.
                    if (FutureLocalParam.Get().下单成功后弹出提示框 || outEnts.Exists(p => (p.ErrorNo != ErrorInfo.OK.ErrorNo)))
                        using (var fDlg = new EntrustOrInsResult<FutureEntrustResultConfirmModel>(outEnts, "报盘结果"))
                        {
                            fDlg.Unit = ("笔");
                            fDlg.Active = ("委托");
                            fDlg.Noun = ("合计");
                            fDlg.ShowDialog(this.FindForm());
                        }

                    if (!outEnts.Exists(p => (p.ErrorNo != ErrorInfo.OK.ErrorNo)))
                    {
                        // The first result's entrust number is remembered only when every result
                        // succeeded. Orders from the public Entrust have exactly one detail.
                        FutureInsParam.Intance.LastEntrustNo = outEnts[0].EntrustNo;                     
                    }

                    #endregion
                }
                // The first detail's report code labels the log line. The time is measured from
                // the start time captured in the public Entrust.
                GContext.Get<ILogManager>().LogMenu("下单", string.Format("合约代码:{0}本次委托总共用时{1}毫秒", entDetails[0].ReportCode, (DateTime.Now - entrustTime).TotalMilliseconds));
            }
            catch (Exception ex)
            {
                GContext.Get<ILogManager>().LogMenu("下单",
                    string.Format("合约代码:{0}本次委托总共用时{1}毫秒", entDetails[0].ReportCode, (DateTime.Now - entrustTime).TotalMilliseconds));
                // The failure is passed on after logging, so the button handler or the auto-fill
                // handler can show it.
                throw ex;
            }
        }

        /// <summary>
        /// Narrows the price input to the quote's down and up limits. A negative limit becomes 0.
        /// For limits 3500 and 3800 the input accepts 3500 to 3800. StandardContract must be
        /// non-null; the contract handler checks validity before calling this.
        /// </summary>
        public virtual void SetPriceLimit()
        {
            IQuotationCache quote = O.DerCommon.FutureH5Helper.GetHelper().GetH5Quote(this.StandardContract.ReportCode, this.StandardContract.MarketNo);

            if (quote.DownlimitedPrice >= 0)
                this.MinPriceValue = (decimal)quote.DownlimitedPrice;
            else
                this.MinPriceValue = 0;

            if (quote.UplimitedPrice >= 0)
                this.MaxPriceValue = (decimal)quote.UplimitedPrice;
            else
                this.MaxPriceValue = 0;
        }

        /// <summary>
        /// Prepares the price input for a new contract. It first widens the range so the new limits
        /// can be applied, then takes the tick size from UpdatePriceInterval and derives the
        /// decimal places from its text. An increment printed as "0.2" gives 3 − 1 − 1 = 1 decimal
        /// place; "5" gives 0. Without a tick size, 2 places are used.
        /// </summary>
        private void ResetOrderPanelWhenContractChanged()
        {
            // Range at least 0 and a large maximum until SetPriceLimit applies the quote's limits.
            lbnumInsPrice.DataRangeType = NumericRangeType.大于或等于0;
            lbnumInsPrice.Maximum = 999999999;
 
            if(UpdatePriceInterval())
            {
              string str_Increment=lbnumInsPrice.Increment.ToString();
              int decimalPlaces=0;

              if(!string.IsNullOrEmpty(str_Increment))
              {
                    decimalPlaces= str_Increment.IndexOf(".") != -1 ? str_Increment.Length- str_Increment.IndexOf(".")-1:0;
                    lbnumInsPrice.DecimalPlaces = decimalPlaces;
              }
              else
              {
                  lbnumInsPrice.DecimalPlaces = 2;
              }
            }
            else
            {
                lbnumInsPrice.DecimalPlaces = 2;
            }
            // A new contract also resets the split to the full available amount and clears the
            // available amount until the next refresh sets it.
            splEntAmountType.EnumSelectedSet(SplitEntrustAmountFormat.可委托);
            EnableAmount = 0;           
        }

        /// <summary>
        /// Returns the order inputs to their defaults: no contract, speculation, buy and open,
        /// amount 0, price 0 in the range 0 to 99999999 with step 0.01 and 2 decimals, available
        /// amount 0, and price limit 0. It is also triggered by the Clear button and by the Escape
        /// key.
        /// </summary>
        public void ResetOrderPanel()
        {
            this.StandardContract = null;
            this.InvestType = FutureInvestType.投机;

            comboContract.ClearFuturesContracts();

            this.BuySell = BuySell.BUY;
            this.OpenClose = OpenClose.开仓;
            // The amount setter only ignores negatives, so 0 is written.
            this.InsAmount = 0;

            MaxPriceValue = 99999999;
            MinPriceValue = 0;
            lbnumInsPrice.DecimalPlaces = 2;
            // Step 0.01 goes with the 2 decimal places set just above.
            lbnumInsPrice.Increment = (decimal)0.01;
            this.InsPrice = 0;
            EnableAmount = 0;
            PriceLimit = 0;

          
            // The setter also writes -1 into _entity, which UpdateEnableAmount compares against.
            InsId = -1;

            // Set after PriceLimit because that setter writes the formatted limit into this same
            // label whenever the value changes.
            labPrice.Text = "-";

           splEntAmountType.EnumSelectedSet(SplitEntrustAmountFormat.可委托);
        }

        /// <summary>
        /// Sets the price step from the contract's tick size. Returns true only when the contract
        /// is valid and the service supplies a tick. An invalid contract gets step 1 and returns
        /// false. An exception is shown to the user, the step becomes 0, and it returns false. A
        /// step of 0 turns off both the tick check and the price snapping.
        /// </summary>
        private bool UpdatePriceInterval()
        {

            if (FormHelper.IsDesignMode())
                return false;

            try
            {
                IStockCache stock = this.StandardContract;
                if (!FutureCommonService.GetService().CheckStockValidNS(stock))
                {
                    lbnumInsPrice.Increment = 1;
                    return false;
                }

                // The service's tick is a double and is converted to decimal for the input's
                // Increment.
                lbnumInsPrice.Increment = (decimal)FutureCommonService.GetService().GetPriceInterval(stock.MarketNo,stock.ReportCode);
                return true;
            }
            catch (Exception ex)
            {
                OMsgBoxUtility.ShowException(this.FindForm(), ex, Properties.Resources.更新最小价差失败);
                lbnumInsPrice.Increment = 0;
                return false;
            }
        }

        /// <summary>
        /// 刷新额度
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="enableAmount"></param>
        public void UpdateEnableAmount(OrderModel entity, double enableAmount)
        {
            // Accepts an available amount computed elsewhere for a given OrderModel. The value is
            // dropped when the panel is disposing or disposed, or when that model does not compare
            // equal to the current _entity by OrderModel.Compare.
            try
            {
                if (this.Disposing || this.IsDisposed) return;

                if (!_entity.Compare(entity)) return;
                EnableAmount = enableAmount;
            }
            catch
            {
                throw;
            }
        }

        #region 异常处理

        /// <summary>
        /// 异常处理函数
        /// </summary>
        /// <param name="ex"></param>
        public void ShowException(Exception ex)
        {
            // Does nothing on a disposing panel. An OException is logged and shown with its own
            // content; any other exception is logged and shown under the generic futures-trading
            // error caption.
            if (this.Disposing || this.IsDisposed) return;

            try
            {
                OException ome = ex as OException;
                if (ome != null)
                {
                    GContext.Get<ILogManager>().LogException(Properties.Resources.期货指令交易菜单, Properties.Resources.异常处理, ome);
                    OMsgBoxUtility.ShowException(this.FindForm(), ome);
                }
                else
                {
                    GContext.Get<ILogManager>().LogException(Properties.Resources.期货指令交易菜单, Properties.Resources.异常处理, ex);
                    OMsgBoxUtility.ShowException(this.FindForm(), ex, Properties.Resources.期货交易发生异常);
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private bool ConfirmRisk(List<FutureRiskWarnDetailModel> entitys, int iEntrustCount)
        {
            return RuleJudge.Judge(entitys.Select(p =>
            {
                return new RuleInfo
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
                    EntrustAmountUnit = "手",
                    EntrustPriceUnit = "元",
                    DisplayUnit = p.RiskModel.DisplayUnit
                };
            }).ToList(), iEntrustCount, false, TriggerRuleSource.风控校验, this.FindForm(), FutureInsParam.Intance.RiskFocus.Equals(@"Y"), 0, "下单前风控检查", "对于下列指令", "共警示", "");
        }

        /// <summary>
        /// 更新价格
        /// </summary>
        private void UpdateEntrustPrice()
        {
            if (!FutureCommonService.GetService().CheckStockValidNS(this.StandardContract))
            {
                return;
            }

            bool isDefault = false;

            switch (ContractType)
            {
                case ContractType.合约:
                    if (!FutureCommonService.GetService().CheckStockValidNS(this.StandardContract))
                        return;
                    InsPrice = GetEntrustPrice(PriceType, this.BuySell, InsPrice, this.StandardContract.ReportCode, this.StandardContract.MarketNo, out isDefault);
                    break;
                case ContractType.期合套利:
                    InsPrice = 0;
                    break;
                case ContractType.方向套利:
                    InsPrice = 0;
                    break;
                case ContractType.品种套利:
                    InsPrice = 0;
                    break;
            }
        }

        /// <summary>
        /// For market-price orders, the contract and its futures cache entry must exist, or this
        /// throws. If the contract's MarketPriceEnable is '2' and the option is off, it shows a tip
        /// and returns 0. Otherwise the common service computes the price, and any negative result
        /// is clamped to 0; a service result of -1 becomes 0.
        /// </summary>
        private double GetEntrustPrice(PriceType priceType, BuySell buySell, double setPrice, string reportCode, int marketNo, out bool isDefault)
        {
            if (priceType == O.BizControl.Derivative.PriceType.市价)
            {
                IStockCache stock = GContext.Get<IClientCacheReader>().Stock.GetPK(reportCode, marketNo);
                if (!FutureCommonService.GetService().CheckStockValidNS(stock))
                    throw new Exception(string.Format(Properties.Resources.从缓存获取证券信息失败合约代码X市场编号X, reportCode, marketNo));

                IFutureCache futureCache = GContext.Get<IClientCacheReader>().Future.GetPK(stock.MarketNo, stock.ReportCode);
                if (!FutureCommonService.GetService().CheckFutureValidNS(futureCache))
                    throw new Exception(string.Format(Properties.Resources.从缓存获取期货信息失败证券内码X, stock.ReportCode));

                // The market entry is used only to build the tip message.
                IMarketCache market = GContext.Get<IClientCacheReader>().Market.GetPK(marketNo);


                if (futureCache.MarketPriceEnable == '2' && (无市价指令市场的市价委托采用涨跌停价格报单 == false))
                {
                    OMsgBoxUtility.ShowTips(this.FindForm(), string.Format(Properties.Resources.没设置上期所市价选项提示, market.MarketNo));
                    isDefault = false;
                    return 0;
                }
            }


            double price = DerivativeContext.Get().期货公共服务.GetEntrustPrice(priceType, buySell, setPrice, reportCode, marketNo, false, out isDefault);

            if (price >= 0)
                return price;
            else
                return 0;
        }

        /// <summary>
        /// 刷新或读取默认的投资类型
        /// </summary>
        private void ReSetDefaultInvestType()
        {
            if (FormHelper.IsDesignMode())
                return;
            if (Parent != null)
                Parent.SuspendLayout();
            this.SuspendLayout();
            try
            {
                if (!FutureCommonService.GetService().CheckStockValidNS(this.StandardContract))
                {
                    //隔离合约 投资类型下单方式 都支持设置
                    ckbHedge.ReadOnly = false;
                    ckbArbi.ReadOnly = false;
                    return;
                }


                if (FutureCommonService.GetService().CheckStockValidNS(this.StandardContract))
                {
                    ckbHedge.ReadOnly = false;
                    ckbArbi.ReadOnly = true;
                    ckbArbi.Checked = false;                  
                }
                else
                {
                    ckbHedge.ReadOnly = false;
                    ckbArbi.ReadOnly = false;
                }
            }
            finally
            {
                this.ResumeLayout();
                if (Parent != null)
                    Parent.ResumeLayout();
            }
        }

        /// <summary>
        /// Outside design time, registers RefreshOrderView as a repeating auto-run with 400 as its
        /// interval argument. This is the callback that consumes _needRefreshEnableAmount.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (FormHelper.IsDesignMode())
                return;

            this.RegisterVisibleAutoRunHandler(RefreshOrderView, 400, true);
        }

        #endregion



        #endregion

        #region 内部事件响应

        /// <summary>
        /// Handles a contract change. The price input is reset even when the contract was cleared.
        /// Only a valid contract is stored in _entity, gets quote-based price limits and a flagged
        /// amount refresh, raises the contract event, and triggers a background quote load. Errors
        /// are shown rather than thrown.
        /// </summary>
        void comboContract_HSValueChanged(object sender, EventArgs e)
        {
            if (FormHelper.IsDesignMode())
                return;
            try
            {
                ResetOrderPanelWhenContractChanged();
                
                if (!FutureCommonService.GetService().CheckStockValidNS(comboContract.StandardContract))
                    return;
                // Marks the model as a single contract, matching the arbitrage refusal in Entrust.
                _entity.IsCombi = false;
                _entity.StockInfo = comboContract.StandardContract;
               
                SetPriceLimit();
                _needRefreshEnableAmount = true;

                if(OrderPanelContractChangeEvent!=null)
                {
                    OrderPanelContractChangeEvent(comboContract);
                }


                // _entity.StockInfo was assigned just above, and AsyncLoadQuoteInfo reads its code
                // and market on the background path.
                _asynManager.BeginInvoke(AsyncLoadQuoteInfo);
            }
            catch (Exception ex)
            {
                OMsgBoxUtility.ShowException(this.FindForm(), ex);
            }
            finally
            {
                this.ResumeLayout();
            }
        }

        /// <summary>
        /// Requests the quote with the extra true flag through the async manager. Failures are only
        /// logged, with the contract code and market, and are never shown to the user.
        /// </summary>
        public void AsyncLoadQuoteInfo(AsyncContext context)
        {
            try
            {
                FutureH5Helper.GetHelper().GetH5Quote(_entity.StockInfo.ReportCode, _entity.StockInfo.MarketNo, true);
            }
            catch (Exception e)
            {
                 GContext.Get<ILogManager>().LogException(Properties.Resources.期货指令交易菜单,
                     string.Format(Properties.Resources.获取行情信息失败合约代码X市场编号X, _entity.StockInfo.ReportCode, _entity.StockInfo.MarketNo), e);
            }
        }

        /// <summary>
        /// Passes the fund value to the asset combo before checking the selection. If no fund item
        /// is selected it stops there. Otherwise it reloads the asset list, selects the first
        /// entry, updates _entity and raises the fund event.
        /// </summary>
        private void comboFund_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            comboAsset.FundID = comboFund.Value;//这里给个hsCombobox赋值
            IFundCache fund = comboFund.GetSelectItem<IFundCache>();
            if (fund == null || fund.IsNull())
            {
                return;
            }
            _fundId = fund.FundId;
            comboAsset.RefreshData();
            // The first asset is selected right after the reload. The existing note ties this to
            // keeping the instruction's available amount and asset display in step.
            comboAsset.SelectedIndex = 0; //指令可委托数量需要同步刷新有刷新资产柱子
            _entity.FundId = FundId;
            if(OrderPanelFundChangeEvent!=null)
            {
                OrderPanelFundChangeEvent(fund.FundId);
            }
        }

        /// <summary>
        /// Stores the selected asset and combination ids in the fields and in _entity, and saves
        /// them in FutureInsParam so InitView can restore them later. Then it raises the asset
        /// event. The finally block flags an amount refresh even after an early return or an error.
        /// </summary>
        private void comboAsset_ValueChanged(object sender, ComboBoxValueChangedEventArgs e)
        {
            try
            {
                if (FormHelper.IsDesignMode())
                    return;

                var asset = comboAsset.GetSelectItem<AssetCombo>();
                var fund = comboFund.GetSelectItem<IFundCache>();

                if ((asset == null) || (fund == null) || fund.IsNull())
                {
                    return;
                }

                _assetId = asset.AssetId;
                _entity.AssetId = AssetId;
                _combiId = asset.ComboId;
                _entity.CombiId = asset.ComboId;

                FutureInsParam.Intance.LastAssetId = asset.AssetId;
                FutureInsParam.Intance.LastCombiId = asset.ComboId;

                if (OrderPanelAssetChangeEvent != null)
                {
                    AssetChangedEventArgs aArgs = new AssetChangedEventArgs();
                    aArgs.AssetId = asset.AssetId;
                    aArgs.CombiId = asset.ComboId;
                    OrderPanelAssetChangeEvent(aArgs);
                }
            }
            catch (Exception ex)
            {
                OMsgBoxUtility.ShowException(this.FindForm(), ex);
            }
            finally
            {
                _needRefreshEnableAmount = true;
                
            }
        }

        /// <summary>
        /// Fills the amount from the available amount split into 1, 2 or 3 parts, rounded to whole
        /// lots by the configured mode. For 10 lots split in three (3.33), round-up gives 4,
        /// round-half gives 3 and truncate gives 3; halving 10 gives 5. A rounding setting outside
        /// the three cases leaves the amount unchanged.
        /// </summary>
        private void splEntAmountType_Click(object sender, EventArgs e)
        {
            double dParts = 0;
            switch (splEntAmountType.EnumSelectedGet<SplitEntrustAmountFormat>())
            {
                case SplitEntrustAmountFormat.可委托:
                    dParts = 1;
                    break;
                case SplitEntrustAmountFormat.二分之一可委托:
                    dParts = 2;
                    break;
                case SplitEntrustAmountFormat.三分之一可委托:
                    dParts = 3;
                    break;
            }

            switch (FutureInsParam.Intance.EntrustFloatInMultiTrade)
            {
                case EntrustNumFloat.取整:
                    InsAmount = NumberHelper.DoubleDivision(EnableAmount, dParts, 0, RoundMode.进一);
                    break;
                case EntrustNumFloat.四舍五入:
                    InsAmount = NumberHelper.DoubleDivision(EnableAmount, dParts, 0, RoundMode.四舍五入);
                    break;
                case EntrustNumFloat.舍去:
                    InsAmount = NumberHelper.DoubleDivision(EnableAmount, dParts, 0, RoundMode.舍去);
                    break;
            }
        }

        /// <summary>
        /// Choosing a split fills the amount immediately, the same as clicking the button.
        /// </summary>
        private void splEntAmountType_SelectedIndexChanged(object sender, SplitItemEventArgs e)
        {
            splEntAmountType_Click(splEntAmountType, new EventArgs());
        }

        /// <summary>
        /// 0 means buy and anything else means sell. The price and amount inputs and the
        /// market-price tip are recolored, and the amount refresh is flagged.
        /// </summary>
        private void radBuySell_SelectedIndexChanged(object sender, FutureDirectionEnventArgs e)
        {
            if (futureDirection.BuySell == 0)
            {
                _entity.BuySell = O.DerCommon.BuySell.BUY;
                lbnumInsPrice.SaleStype = SaleStyle.买入;
                lbnumInsAmount.SaleStype = SaleStyle.买入;
                labShijiaTip.ForeColorStyle = LblForeColorEnum.OrangeRed;              
            }
            else
            {
                _entity.BuySell = O.DerCommon.BuySell.SELL;
                lbnumInsPrice.SaleStype = SaleStyle.卖出;
                lbnumInsAmount.SaleStype = SaleStyle.卖出;
                labShijiaTip.ForeColorStyle = LblForeColorEnum.DeepSkyBlue;
            }
            _needRefreshEnableAmount = true;
        }

        private void radOpenClosed_SelectedIndexChanged(object sender, FutureDirectionEnventArgs e)
        {
            // 2 maps to open and any other raw value maps to close.
            _entity.OpenClose = futureDirection.OpenClose == 2 ? O.DerCommon.OpenClose.开仓 : O.DerCommon.OpenClose.平仓;

            _needRefreshEnableAmount = true;
        }

        /// <summary>
        /// The price is mirrored into _entity and flagged for refresh, since the available amount
        /// may depend on it.
        /// </summary>
        private void lbnumInsPrice_ValueChanged(object sender, EventArgs e)
        {
            _entity.InsPrice = (double)lbnumInsPrice.Value;
            _needRefreshEnableAmount = true;
        }

        /// <summary>
        /// The amount is only mirrored; changing it does not trigger an available-amount refresh.
        /// </summary>
        private void lbnumInsAmount_ValueChanged(object sender, EventArgs e)
        {
            _entity.InsAmount = (double)lbnumInsAmount.Value;
        }

        /// <summary>
        /// Shows or hides the price input for the new type first, then re-prices for it.
        /// </summary>
        private void splEntrustPriceType_SelectedIndexChanged(object sender, SplitItemEventArgs e)
        {
            EntrustPriceInputControlShowHide();
            UpdateEntrustPrice();
        }

        /// <summary>
        /// Any failure from Entrust, including the validation exceptions, is logged under the click
        /// action and shown as an order failure.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                this.Entrust();
            }
            catch (Exception ex)
            {
                GContext.Get<ILogManager>().LogException(Properties.Resources.期货指令交易菜单, Properties.Resources.点击下单按钮, ex);
                OMsgBoxUtility.ShowException(this.FindForm(), ex, Properties.Resources.下单失败);
            }
        }

        /// <summary>
        /// Opens the options dialog. On OK it saves the options through the presenter, reloads the
        /// local parameters, then raises the option-changed event. It requires Init to have set the
        /// presenter.
        /// </summary>
        private void h3LinkLabel1_LinkClicked(object sender, EventArgs e)
        {
            using (InsOptionForm dlg = new InsOptionForm(@"new"))
            {
                if (dlg.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    _presenter.SaveInsOption(FutureInsParam.Intance);
                    FutureInsParam.Intance.RefreshLocalParam();

                    if (FutureInsOptionChangedEvent != null) FutureInsOptionChangedEvent();
                }
            }
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            this.ResetOrderPanel();
        }

        /// <summary>
        /// Validates the price. Every failing check sets Result to false, and later checks
        /// overwrite the message, so the last failing check's message is the one shown. With step
        /// 0.2, a price of 3500.3 fails the tick check. When price limits are on, a price of 0 or
        /// less also fails. The limit messages format InsOrgPrice with the input's decimal places.
        /// </summary>
        private void lbnumInsPrice_HSValidating(object sender, HSValidatingEventArgs e)
        {
            if (!PriceIntervalCheck())
            {
                e.Result = false;
                e.ErrorMessage = string.Format(Properties.Resources.必须为最小价差X的整数倍, lbnumInsPrice.Increment);
            }
            if (EnablePriceLimit)
            {
                if (InsPrice <= 0)
                {
                    e.Result = false;
                    e.ErrorMessage = Properties.Resources.委托价格必须大于0;
                }

                int iCheckResult = PriceLimitCheck();
                if (iCheckResult != 0)
                {
                    e.Result = false;
                    if (iCheckResult == -1)
                        e.ErrorMessage = string.Format(Properties.Resources.必须小于指定价X, NumberHelper.DisplayMoney(InsOrgPrice, lbnumInsPrice.DecimalPlaces));
                    else
                        e.ErrorMessage = string.Format(Properties.Resources.必须大于指定价X, NumberHelper.DisplayMoney(InsOrgPrice, lbnumInsPrice.DecimalPlaces));
                }

            }
        }

        /// <summary>
        /// Passes when the step is 0. Otherwise the price must be an exact multiple of the step in
        /// decimal arithmetic: 3500.4 % 0.2 is 0 and passes, while 3500.3 % 0.2 is 0.1 and fails.
        /// </summary>
        private bool PriceIntervalCheck()
        {
            if (lbnumInsPrice.Increment == 0)
                return true;
            else
            {
                if ((decimal)InsPrice % lbnumInsPrice.Increment == 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Returns 0 when the price is acceptable or limits are off. With the direction false,
        /// prices above PriceLimit return -1. With the direction true (the default), prices below
        /// it return -2. With PriceLimit 0 and direction true, every non-negative price passes.
        /// </summary>
        private int PriceLimitCheck()
        {
            if (EnablePriceLimit)
            {
                if (!_priceLimitDir)
                {
                    if (InsPrice <= PriceLimit)
                        return 0;
                    else
                        return -1;
                }
                else
                {
                    if (InsPrice >= PriceLimit)
                        return 0;
                    else
                        return -2;
                }
            }
            else
                return 0;
        }

        /// <summary>
        /// The amount must be positive and must not exceed EnableAmount. With 10 available, 12
        /// fails. While EnableAmount is 0 (after a reset or a contract change), every positive
        /// amount fails.
        /// </summary>
        private void lbnumInsAmount_HSValidating(object sender, HSValidatingEventArgs e)
        {
            if (lbnumInsAmount.Value <= 0)
            {
                e.Result = false;
                e.ErrorMessage = Properties.Resources.委托数量必须大于0;
                return;
            }

            if (lbnumInsAmount.Value > (decimal)EnableAmount)
            {
                e.Result = false;
                e.ErrorMessage = string.Format(Properties.Resources.委托数量必须小于等于指令可委托数量X, EnableAmount);

            }
        }

        /// <summary>
        /// Fails validation whenever no valid single contract is selected.
        /// </summary>
        private void comboContract_HSValidating(object sender, HSValidatingEventArgs e)
        {

            if (!FutureCommonService.GetService().CheckStockValidNS(this.StandardContract))
            {
                e.Result = false;
                e.ErrorMessage = Properties.Resources.没有填写合约信息;
            }
        }

        /// <summary>
        /// 获取合法的价格
        /// </summary>
        /// <param name="price"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        private decimal GetProperPrice(decimal price, decimal interval)
        {
            // Rounds the price down to a multiple of the step. 3501.7 with step 0.5 gives
            // floor(7003.4) = 7003 × 0.5 = 3501.5. A step or price of 0 returns the price
            // unchanged.
            if (interval == 0)
                return price;

            if (price == 0)
                return 0;

            return Math.Floor(price / interval) * interval;
        }

        /// <summary>
        /// Stepping with the arrows switches to limit price and snaps to the tick grid first, so
        /// each step lands on a valid tick.
        /// </summary>
        private void lbnumInsPrice_BeforeUpDownEvent(object sender, UpDownEventArgs e)
        {

            this.PriceType = O.BizControl.Derivative.PriceType.限价;
            this.lbnumInsPrice.Value = GetProperPrice(lbnumInsPrice.Value, lbnumInsPrice.Increment);
        }

        /// <summary>
        /// Leaving the price box snaps the typed price down to the tick grid.
        /// </summary>
        private void lbnumInsPrice_Leave(object sender, EventArgs e)
        {
            lbnumInsPrice.Value = GetProperPrice(lbnumInsPrice.Value, lbnumInsPrice.Increment);
        }

        /// <summary>
        /// A digit, decimal point or left/right arrow on the main row or the keypad switches to
        /// limit price. KeyData includes modifier flags, so for example Shift+1 does not match.
        /// </summary>
        private void lbnumInsPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.D0 || e.KeyData == Keys.D1 || e.KeyData == Keys.D2 || e.KeyData == Keys.D3 || e.KeyData == Keys.D4 ||
                e.KeyData == Keys.D5 || e.KeyData == Keys.D6 || e.KeyData == Keys.D7 || e.KeyData == Keys.D8 || e.KeyData == Keys.D9 ||
                e.KeyData == Keys.Decimal || e.KeyData == Keys.Left || e.KeyData == Keys.Right ||
                e.KeyData == Keys.NumPad0 || e.KeyData == Keys.NumPad1 || e.KeyData == Keys.NumPad2 || e.KeyData == Keys.NumPad3 ||
                e.KeyData == Keys.NumPad4 || e.KeyData == Keys.NumPad5 || e.KeyData == Keys.NumPad6 || e.KeyData == Keys.NumPad7 ||
                e.KeyData == Keys.NumPad8 || e.KeyData == Keys.NumPad9)
            {
                this.PriceType = O.BizControl.Derivative.PriceType.限价;
            }
        }

        /// <summary>
        /// Shared by both checkboxes to keep them mutually exclusive. Checking one unchecks the
        /// other, with the handler detached so that change does not re-enter. The resulting
        /// investment type is then saved to FutureInsParam and _entity, and an amount refresh is
        /// flagged.
        /// </summary>
        private void ckbArbi_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == ckbArbi && ckbArbi.Checked)
            {
                ckbHedge.CheckedChanged -= new EventHandler(ckbArbi_CheckedChanged);
                ckbHedge.Checked = false;
                ckbHedge.CheckedChanged += ckbArbi_CheckedChanged;
            }
            if (sender == ckbHedge && ckbHedge.Checked)
            {
                ckbArbi.CheckedChanged -= new EventHandler(ckbArbi_CheckedChanged);
                ckbArbi.Checked = false;
                ckbArbi.CheckedChanged += ckbArbi_CheckedChanged;
            }
            FutureInsParam.Intance.InvestType = InvestType;
            _entity.InvestType = InvestType;
            _needRefreshEnableAmount = true;
        }

        /// <summary>
        /// Escape resets the order inputs. The key still goes to the base handler afterwards.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData==Keys.Escape )
            {  
                this.ResetOrderPanel();
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }


        /// <summary>
        /// Periodic callback. It always refreshes the available amount. For plan, stop and auction
        /// price types it re-prices a single contract only when the quote's UpdateTime is newer
        /// than the last one seen. For the two listed arbitrage kinds it shows a tip on each run.
        /// Errors are wrapped and shown, not thrown.
        /// </summary>
        [AutoRunGroup(AutoRunGroup.定时主线程)]
        private void RefreshOrderView()
        {
            try
            {
                AsynUpdateEnableAmount();

                if (PriceType == PriceType.计划止损 || PriceType == PriceType.计划价格 || PriceType == PriceType.竞价)
                {
                    switch (ContractType)
                    {
                        case O.BizControl.Derivative.ContractType.合约:
                            if (!FutureCommonService.GetService().CheckStockValidNS(this.StandardContract))
                                return;
                            IQuotationCache quote = O.DerCommon.FutureH5Helper.GetHelper().GetH5Quote(this.StandardContract.ReportCode, this.StandardContract.MarketNo);

                            {
                                // _lastQuoteUpdateTime starts at construction time, so quotes
                                // stamped earlier than that never trigger re-pricing.
                                if (quote.UpdateTime <= this._lastQuoteUpdateTime)
                                    return;
                                try
                                {
                                    _lastQuoteUpdateTime = quote.UpdateTime;
                                    this.UpdateEntrustPrice();
                                }
                                catch (Exception ex)
                                {
                                    throw ex;
                                }
                                break;
                            }
                        case O.BizControl.Derivative.ContractType.期合套利:
                        case O.BizControl.Derivative.ContractType.方向套利:
                            {
                                OMsgBoxUtility.ShowTips(this.FindForm(), "套利合约不支持该功能");
                                break;
                            }
                        default:
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                OMsgBoxUtility.ShowException(this.FindForm(), new OException(Properties.Resources.下单面板可用价格刷新失败, ex, false));
            }
        }

        /// <summary>
        /// Set by the handlers whenever an input that affects the available amount changes.
        /// AsynUpdateEnableAmount clears it after writing EnableAmount.
        /// </summary>
        private bool _needRefreshEnableAmount = false;

        private DateTime _lastQuoteUpdateTime = DateTime.Now;

        /// <summary>
        /// Available amount is the sum of InsAmount minus the sum of EntrustAmount and
        /// TotalEntrustAmount, over this instruction's stock rows with the current DerInsStockId.
        /// Rows of 20, 3 and 5 give 12. If no instruction is cached for InsId, nothing changes.
        /// </summary>
        private void AsynUpdateEnableAmount()
        {
            IDerInsCache iDerInsCache = GContext.Get<O.BizCommon.DerCache.IClientCacheReader>().DerIns.GetPK(this.InsId, 0);
            if (iDerInsCache == null || iDerInsCache.IsNull())
                return;
            List<IDerInsStockCache> insList = GContext.Get<O.BizCommon.DerCache.IClientCacheReader>().DerInsStock.Get1(this.InsId);
            insList = insList.Where(p => p.InsStockId == this.DerInsStockId).ToList();
            double usedAmount = insList.Sum(p => p.EntrustAmount + p.TotalEntrustAmount);

            double enableAmount = insList.Sum(p => p.InsAmount) - usedAmount;

            // A change from the last value written also forces the write, even when no handler
            // raised the flag.
            if (enableAmount != _lastEnableAmount)
                _needRefreshEnableAmount = true;

            if (_needRefreshEnableAmount)
            {
                _needRefreshEnableAmount = false;
                EnableAmount = enableAmount;
            }
        }
        #endregion

        /// <summary>
        /// Read from the fund combo; setting it selects the fund by its id text.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int FundId
        {
            get { return comboFund.FundID; }
            set { comboFund.Value = value.ToString(); }
        }

        #region 外部属性

        private int _fundId = -1;

        /// <summary>
        /// The getter reads the asset combo. The setter acts only when combination mode is off: it
        /// selects the asset's fund, reloads its assets, then selects the asset. An unknown asset
        /// falls back to the first fund and its first asset. In combination mode setting this has
        /// no effect.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int AssetId
        {
            get { return comboAsset.AssetId; }
            set
            {
                if (!GContext.Get<IAppSession>().OperatorInfo.CombiEnable)
                {
                    IAssetCache asset = GContext.Get<IClientCacheReader>().Asset.GetPK(value, false);
                    if (!asset.IsNull())
                    {
                        comboFund.Value = asset.FundId.ToString();
                        if (comboFund.FundID > 0)
                        {
                            comboAsset.FundID = comboFund.FundID.ToString();
                            comboAsset.RefreshData();
                            comboAsset.Value = value.ToString();
                        }
                    }
                    else
                    {
                        comboFund.ItemIndex = 0;
                        if (comboFund.FundID > 0)
                        {
                            comboAsset.FundID = comboFund.FundID.ToString();
                            comboAsset.RefreshData();
                            comboAsset.ItemIndex = 0;
                        }
                    }
                }
            }
        }

        private int _assetId = -1;//-1表示无效

        /// <summary>
        /// The getter reads the combo's combination id. The setter acts only in combination mode:
        /// it selects the combination's fund, reloads the list, then selects the combination. An id
        /// not found in cache leaves the selection unchanged.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int CombiId
        {
            get { return comboAsset.ComboId; }
            set
            {
                if (GContext.Get<IAppSession>().OperatorInfo.CombiEnable)
                {
                    ICombiCache combi = GContext.Get<IClientCacheReader>().Combi.GetPK(value, false);

                    if (!combi.IsNull())
                    {
                        if (!combi.IsNull())
                        {
                            comboFund.Value = combi.FundId.ToString();
                            if (comboFund.FundID > 0)
                            {
                                comboAsset.FundID = comboFund.FundID.ToString();
                                comboAsset.RefreshData();
                                comboAsset.Value = value.ToString();
                            }
                        }
                        else
                        {
                            comboFund.ItemIndex = 0;
                            if (comboFund.FundID > 0)
                            {
                                comboAsset.FundID = comboFund.FundID.ToString();
                                comboAsset.RefreshData();
                                comboAsset.ItemIndex = 0;
                            }
                        }
                    }
                }
            }
        }

        private int _combiId = -1;//-1表示无效

        /// <summary>
        /// Without a valid arbitrage selection this is a single contract. For an arbitrage,
        /// ArbiType '1' maps to directional arbitrage and any other value to calendar arbitrage.
        /// 品种套利 is never returned here.
        /// </summary>
        public ContractType ContractType
        {
            get
            {
                if (FutureCommonService.GetService().CheckStockValidNS(comboContract.StandardArbitrage))
                {
                    IFutureArbiCodeCache arbiCode = GContext.Get<IClientCacheReader>().FutureArbiCode.GetPK(comboContract.StandardArbitrage.MarketNo, comboContract.StandardArbitrage.ReportCode);
                    if (arbiCode.ArbiType != '1')
                        return O.BizControl.Derivative.ContractType.期合套利;
                    return ContractType.方向套利;
                }
                return ContractType.合约;
            }
        }


        private int _insId = -1;

        /// <summary>
        /// Also written into _entity, which keys both UpdateEnableAmount's comparison and
        /// AsynUpdateEnableAmount's cache lookup.
        /// </summary>
        public int InsId
        {
            get { return _insId; }
            set
            {
                _insId = value;
                _entity.InsId = value;
            }
        }

        private int _DerInsStockId = -1;

        /// <summary>
        /// Also written into _entity. AsynUpdateEnableAmount filters the instruction's stock rows
        /// by this id.
        /// </summary>
        public int DerInsStockId
        {
            get { return _DerInsStockId; }
            set
            {
                _DerInsStockId = value;
                _entity.DerInsStockId = value;

            }
        }


        /// <summary>
        /// 标准合约信息
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IStockCache StandardContract
        {
            // Assignment is skipped when the same reference is already set. A new contract reaches
            // comboContract_HSValueChanged through the combo.
            get { return comboContract.StandardContract; }
            set
            {
                if (value == comboContract.StandardContract)
                    return;
                comboContract.StandardContract = value;
            }
        }

        /// <summary>
        /// 委托价格类型选择是否可见，设置后均选中限价
        /// </summary>
        public bool PriceTypeEnable
        {
            // Write-only. Both branches select limit price; only the button's visibility differs.
            set
            {
                if (value)
                {
                    this.splEntrustPriceType.Visible = true;
                    splEntrustPriceType.EnumSelectedSet(PriceType.限价);
                }
                else
                {
                    this.splEntrustPriceType.Visible = false;
                    splEntrustPriceType.EnumSelectedSet(PriceType.限价);
                }
            }
        }

        private FutureInvestType _investType = FutureInvestType.投机;

        /// <summary>
        /// 稍后分支对应设置相应值
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FutureInvestType InvestType
        {
            // Derived from the checkboxes, with arbitrage taking precedence over hedge; neither
            // checked means speculation. The setter detaches both handlers, so setting it updates
            // neither FutureInsParam nor _entity, and callers copy the value into _entity
            // themselves.
            get
            {

                if (ckbArbi.Checked)
                    return FutureInvestType.套利;
                else if (ckbHedge.Checked)
                    return FutureInvestType.保值;
                else
                    return FutureInvestType.投机;
            }
            set
            {
                if (value == FutureInvestType.套利)
                {
                    ckbArbi.CheckedChanged -= new EventHandler(ckbArbi_CheckedChanged);
                    ckbHedge.CheckedChanged -= new EventHandler(ckbArbi_CheckedChanged);

                    ckbArbi.Checked = true;
                    ckbHedge.Checked = false;                    

                    ckbArbi.CheckedChanged += new EventHandler(ckbArbi_CheckedChanged);
                    ckbHedge.CheckedChanged += new EventHandler(ckbArbi_CheckedChanged);
                }
                else if (value == FutureInvestType.保值)
                {
                    ckbArbi.CheckedChanged -= new EventHandler(ckbArbi_CheckedChanged);
                    ckbHedge.CheckedChanged -= new EventHandler(ckbArbi_CheckedChanged);

                    ckbArbi.Checked = false; 
                    ckbHedge.Checked = true;

                    ckbArbi.CheckedChanged += new EventHandler(ckbArbi_CheckedChanged);
                    ckbHedge.CheckedChanged += new EventHandler(ckbArbi_CheckedChanged);
                }

                else
                {
                    ckbArbi.CheckedChanged -= new EventHandler(ckbArbi_CheckedChanged);
                    ckbHedge.CheckedChanged -= new EventHandler(ckbArbi_CheckedChanged);

                    ckbArbi.Checked = false;
                    ckbHedge.Checked = false; 

                    ckbArbi.CheckedChanged += new EventHandler(ckbArbi_CheckedChanged);
                    ckbHedge.CheckedChanged += new EventHandler(ckbArbi_CheckedChanged);
                }
            }
        }

        /// <summary>
        /// The getter reads the split button. The setter writes only when the value differs from
        /// the current selection, and then updates the price-input visibility.
        /// </summary>
        public PriceType PriceType
        {
            get { return splEntrustPriceType.EnumSelectedGet<PriceType>(); }
            set
            {
                if (value != splEntrustPriceType.SelectedItemGet<PriceType>())
                {
                    splEntrustPriceType.EnumSelectedSet(value);
                    EntrustPriceInputControlShowHide();
                }
            }
        }

        /// <summary>
        /// 委托价格显示与隐藏
        /// </summary>
        private void EntrustPriceInputControlShowHide()
        {
            // Market price hides the price box and shows a tip. Markets 3 and 34 get the
            // opposing-price or limit-price wording, and every other market the best-five wording.
            // Any other type shows the box and hides the tip.
            if (PriceType == PriceType.市价)
            {
                lbnumInsPrice.Visible = false;
                if (this.StandardContract != null && (this.StandardContract.MarketNo == 3 || this.StandardContract.MarketNo == 34))
                {
                    //显示行情最新价或涨跌停价
                    labShijiaTip.Text = "市价委托下单价格将设置为对手价或涨跌停价.";
                    labShijiaTip.Visible = true;
                }

                else
                {
                    labShijiaTip.Text = "以市场最优五档即时成交剩余数量自动撤销";
                    labShijiaTip.Visible = true;
                }
            }
            else
            {
                lbnumInsPrice.Visible = true;
                labShijiaTip.Visible = false;
            }
        }


        private double _insPrice = 0;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double InsPrice
        {
            // Backed by the price input. Negative values are ignored, and the input is written
            // only when the value differs.
            get { return (double)lbnumInsPrice.Value; }
            set
            {
                if (value < 0)
                    return;
                if (value != (double)lbnumInsPrice.Value)
                {
                    lbnumInsPrice.Value = (decimal)value;
                } 
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double InsOrgPrice
        {
            // Reference price used only in the price-limit validation messages. Negative values
            // are ignored.
            get { return _insOrgPrice; }
            set
            {
                if (value < 0)
                    return;
                if (value != _insOrgPrice)
                {
                    _insOrgPrice = value;
                }
            }
        }

        private double _insOrgPrice = 0;



        private double _insAmount = 0;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double InsAmount
        {
            // Backed by the amount input. Negative values are ignored, and the input is written
            // only when the value differs.
            get { return (double)lbnumInsAmount.Value; }
            set
            {
                if (value < 0)
                    return;
                if ((double)lbnumInsAmount.Value != value)
                {
                    lbnumInsAmount.Value = (decimal)value;
                } 
            }
        }
        private SplitEntrustAmountFormat _entAmountType = SplitEntrustAmountFormat.可委托;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SplitEntrustAmountFormat EntAmountType
        {
            // Reads the selected amount split from the split button.
            get { return splEntAmountType.EnumSelectedGet<SplitEntrustAmountFormat>(); }
            set { splEntAmountType.EnumSelectedSet(_entAmountType); }
        }

        private BuySell _buySell;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BuySell BuySell
        {
            // Maps raw 0 to buy and 1 to sell. Any other raw value is reset to 0 on the control
            // and reported as buy, so reading this property can change the control. The setter
            // ignores enum values other than buy and sell.
            get
            {
                if (futureDirection.BuySell == 0)
                    return O.DerCommon.BuySell.BUY;
                if (futureDirection.BuySell == 1)
                    return O.DerCommon.BuySell.SELL;
                else
                {
                    futureDirection.BuySell = 0;
                    return O.DerCommon.BuySell.BUY;
                }
            }
            set
            {
                if (value == O.DerCommon.BuySell.BUY)
                {
                    if (futureDirection.BuySell != 0)
                    {
                        futureDirection.BuySell = 0;
                    }
                }
                else if (value == O.DerCommon.BuySell.SELL)
                {
                    if (futureDirection.BuySell != 1)
                    {
                        futureDirection.BuySell = 1;                       
                    }
                }
            }
        }

        private OpenClose _openClose;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OpenClose OpenClose
        {
            // Maps raw 2 to open and 3 to close. Any other raw value is reset to 2 and reported as
            // open. The setter ignores other enum values.
            get
            {
                if (futureDirection.OpenClose == 2)
                    return O.DerCommon.OpenClose.开仓;
                if (futureDirection.OpenClose == 3)
                    return O.DerCommon.OpenClose.平仓;
                else
                {
                    futureDirection.OpenClose = 2;
                    return O.DerCommon.OpenClose.开仓;
                }
            }
            set
            {
                if (value == O.DerCommon.OpenClose.开仓)
                {
                    if (futureDirection.OpenClose != 2)
                    {
                        futureDirection.OpenClose = 2;
                    }
                }
                else if (value == O.DerCommon.OpenClose.平仓)
                {
                    if (futureDirection.OpenClose != 3)
                    {
                        futureDirection.OpenClose = 3;
                    }
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int EntrustDirection
        {
            // Combines the side and the open/close flag into one of the four entrust-direction
            // codes. The setter splits a code back into both properties and throws OException for
            // any other value.
            get
            {
                if (BuySell == O.DerCommon.BuySell.BUY && OpenClose == O.DerCommon.OpenClose.开仓)
                {
                    return (int)O.BizControl.Derivative.EntrustDirection.买入开仓;
                }
                if (BuySell == O.DerCommon.BuySell.BUY && OpenClose == O.DerCommon.OpenClose.平仓)
                {
                    return (int)O.BizControl.Derivative.EntrustDirection.买入平仓;
                }
                if (BuySell == O.DerCommon.BuySell.SELL && OpenClose == O.DerCommon.OpenClose.开仓)
                {
                    return (int)O.BizControl.Derivative.EntrustDirection.卖出开仓;
                }
                if (BuySell == O.DerCommon.BuySell.SELL && OpenClose == O.DerCommon.OpenClose.平仓)
                {
                    return (int)O.BizControl.Derivative.EntrustDirection.卖出平仓;
                }
                throw new OException("BuySell 和 OpenClose 设置错误", string.Format("BuySell={0}，OpenClose={1}", BuySell, OpenClose), true);
            }
            set
            {
                switch (value)
                {
                    case (int)O.BizControl.Derivative.EntrustDirection.买入开仓:
                        BuySell = O.DerCommon.BuySell.BUY;
                        OpenClose = O.DerCommon.OpenClose.开仓;
                        return;
                    case (int)O.BizControl.Derivative.EntrustDirection.买入平仓:
                        BuySell = O.DerCommon.BuySell.BUY;
                        OpenClose = O.DerCommon.OpenClose.平仓;
                        return;
                    case (int)O.BizControl.Derivative.EntrustDirection.卖出开仓:
                        BuySell = O.DerCommon.BuySell.SELL;
                        OpenClose = O.DerCommon.OpenClose.开仓;
                        return;
                    case (int)O.BizControl.Derivative.EntrustDirection.卖出平仓:
                        BuySell = O.DerCommon.BuySell.SELL;
                        OpenClose = O.DerCommon.OpenClose.平仓;
                        return;
                    default:
                        throw new OException("EntrustDirection 设置错误", @"EntrustDirection=" + value, true);
                }
            }
        }

        /// <summary>
        /// 委托价格控件的最大可输入值
        /// </summary>
        public decimal MaxPriceValue
        {
            // Forwards to the price input's Maximum, which SetPriceLimit and ResetOrderPanel
            // assign.
            get { return lbnumInsPrice.Maximum; }
            set { lbnumInsPrice.Maximum = value; }
        }

        /// <summary>
        /// 委托价格控件的最小可输入值
        /// </summary>
        public decimal MinPriceValue
        {
            // Forwards to the price input's Minimum, which SetPriceLimit and ResetOrderPanel
            // assign.
            get { return lbnumInsPrice.Minimum; }
            set { lbnumInsPrice.Minimum = value; }
        }

        /// <summary>
        /// 委托数量控件的最大可输入值
        /// </summary>
        public decimal MaxEntrustAmount
        {
            get { return this.lbnumInsAmount.Maximum; }
            set { this.lbnumInsAmount.Maximum = value; }
        }

        /// <summary>
        /// 最大委托数量
        /// </summary>
        public bool AllowMaxEntrustAmount
        {
            get { return this.lbnumInsAmount.MaxAllow; }
            set { this.lbnumInsAmount.MaxAllow = value; }
        }

        /// <summary>
        /// On by default. While on, Entrust skips its market 3 and 34 re-pricing, and
        /// GetEntrustPrice does not refuse market price for contracts whose MarketPriceEnable is
        /// '2'.
        /// </summary>
        private bool _无市价指令市场的市价委托采用涨跌停价格报单 = true;
        public bool 无市价指令市场的市价委托采用涨跌停价格报单
        {
            get { return _无市价指令市场的市价委托采用涨跌停价格报单; }
            set { _无市价指令市场的市价委托采用涨跌停价格报单 = value; }
        }
        /// <summary>
        /// On by default. When on, Entrust shows the confirmation grid, and Cancel there stops the
        /// order.
        /// </summary>
        private bool _下单前确认 = true;
        public bool 下单前确认
        {
            get { return _下单前确认; }
            set { _下单前确认 = value; }
        }

        private double _enableAmount;

        /// <summary>
        /// 可委托额度
        /// </summary>
        public double EnableAmount
        {
            // The setter acts only on a change. A value that cannot convert to decimal (NaN,
            // infinity or out of range) counts as 0. Zero or negative values are stored as 0 and
            // shown as "-". _lastEnableAmount keeps the raw value, so -3 stores 0 but remembers
            // -3. Positive amounts are shown in abbreviated units with one decimal place.
            get { return _enableAmount; }
            set
            {
                if (_enableAmount != value)
                {
                    decimal eAmount = 0;
                    try
                    {
                        eAmount = Convert.ToDecimal(value);
                    }
                    catch
                    {
                        eAmount = 0;
                    }

                    if (eAmount <= 0)
                    {
                        labKeyong.Text = "-";
                        _enableAmount = 0;
                    }
                    else
                        _enableAmount = value;
                    _lastEnableAmount = value;

                    if (eAmount > 0)
                        labKeyong.Text = NumberHelper.StockNumberFormat((double)eAmount, StockNumberMode.单位缩写, 1);
                }
            }
        }

        /// <summary>
        /// 是否需要刷新可委托额度
        /// </summary>
        public bool NeedRefreshEnableAmount 
        { 
            // Lets the host force or cancel the next available-amount write by RefreshOrderView.
            get { return _needRefreshEnableAmount; } 
            set { _needRefreshEnableAmount = value; } }

        public DateTime LastQuoteUpdateTime
        {
            // Lets the host move the quote time that RefreshOrderView compares against before
            // re-pricing.
            get { return _lastQuoteUpdateTime; }
            set { _lastQuoteUpdateTime = value; }
        }

        /// <summary>
        /// Raw last value given to EnableAmount. AsynUpdateEnableAmount compares against it to
        /// detect a change.
        /// </summary>
        private double _lastEnableAmount;        
        private bool _priceLimitDir = true;
        /// <summary>
        /// Write-only. True requires prices at or above PriceLimit, false at or below. Because the
        /// default is already true, the label keeps its initial "[ ]" text until the value first
        /// changes.
        /// </summary>
        public bool PriceLimitDir
        {
            set
            {
                if (value == _priceLimitDir)
                    return;
                if (value)
                    labPriceCmpDir.Text = "≥";
                else
                    labPriceCmpDir.Text = "≤";

                _priceLimitDir = value;
            }
        }

        private double _priceLimit = 0;
        /// <summary>
        /// The setter acts only on a change and shows the limit formatted with the price input's
        /// current decimal places.
        /// </summary>
        public double PriceLimit
        {
            get
            {
                return _priceLimit;
            }
            set
            {
                if (value == _priceLimit)
                    return;
                labPrice.Text = NumberHelper.DisplayMoney((decimal)value, lbnumInsPrice.DecimalPlaces);

                _priceLimit = value;
            }
        }

        private bool _enablePriceLimit = true;
        /// <summary>
        /// Shows or hides the limit label and sign. When off, the price-limit and positive-price
        /// checks in validation are skipped.
        /// </summary>
        public bool EnablePriceLimit
        {
            get { return _enablePriceLimit; }
            set
            {
                if (_enablePriceLimit == value)
                    return;
                if (value)
                {
                    labPrice.Visible = true;
                    labPriceCmpDir.Visible = true;
                }
                else
                {
                    labPrice.Visible = false;
                    labPriceCmpDir.Visible = false;
                }

                _enablePriceLimit = value;
            }
        }

        #endregion
    }
}
