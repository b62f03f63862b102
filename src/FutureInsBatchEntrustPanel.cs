/*
 * Lets a user set batch futures-order parameters, preview the generated orders in a grid, edit
 * them and watch the buy and sell totals. Init must run first: it fills the option lists and
 * creates the AsyncManager. The Preview button only raises PreviewEvent, while GeneratePreviewData
 * copies the panel's settings into the shared BatchInsPreviewContext singleton and runs a six-step
 * BatchInsPreviewService flow in the background. When that flow ends, AfterPreviewGenerate rebinds
 * the grid to context.PreviewResults, redraws the totals and raises AfterPreviewEvent.
 * SetAfterPreviewMode and SetBeforePreviewMode switch the panel between editing parameters and
 * reviewing results, and attach or detach the cell handlers that keep the context's running totals
 * in step with row edits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using HSUCF.Controls;
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.BizControl.GridControls;
using O.Common.Public;
using O.Common.Skin;
using O.Common.Thread;
using O.DerCommon;
using O.Menu.Ins.DerCommon;
using FocusedRowChangedEventArgs = DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs;

namespace O.Menu.Trade.FutureIns
{
    [Description("期货指令交易批量委托下单面板")]
    [ToolboxItem(true)]
    public class FutureInsBatchEntrustPanel : OUserControl
    {
        /// <summary>
        /// Created in Init, so calling GeneratePreviewData before Init fails on a null reference.
        /// Its callback shows exceptions from background work with OMsgBoxUtility on the owning
        /// form.
        /// </summary>
        private AsyncManager _asynManager;
        public event Action<object, EventArgs> PreviewEvent; //预览事件
        /// <summary>
        /// Raised only from AfterPreviewGenerate, after the summary is redrawn, so a run stopped at
        /// one of its NeedStop checks never raises it.
        /// </summary>
        public event Action AfterPreviewEvent; //预览完成以后的事件
        public event Action<object, InsEntrustBatchPreviewViewModel> FocusedInsStockChanged; //焦点行变化事件

        #region controls

        private IContainer components;
        private OPanel paramToolPanel;
        private OSeparateLabel lbl_top;
        private OPanel entrustPanel;
        private OSeparateLabel lbl_bottom;
        private OPanel summaryPanel;
        private OSeparateLabel lbl_middle;
        private OGridControl grc_Preview;
        private OGridView grv_Preview;
        private OButton btnSet;
        private OSeparateLabel oSeparateLabel4;
        private OSeparateLabel oSeparateLabel5;
        private OLabelNumericUpDown num_PriceRatio;
        private OSeparateLabel separateMiddle;
        private OFlatButtonH30 btnReset;
        private OFlatButtonH30 btnPreview;
        private OLabel lbl_plus;
        private OLabelNumericUpDown num_AmountRatio;
        private OLabelComboBox cmb_EntAmountDesType;
        private OLabelComboBox cmb_OutPriceLimitOption;
        private OPanel pnlSummateDisplay;
        private OLabelTextBox lblTotalSellAmount;
        private OLabelTextBox lblTotalBuyAmount;
        private OLabelTextBox lblTotalSellBalance;
        private OLabelTextBox lblTotalBuyBalance;
        private OPanel summaryHeadPanel;
        private OPictureBox pb2;
        private OSeparateLabel h3SeparateLabel1;
        private OLabel lbl_sum;
        private OFlatButtonH30 btnCancel;
        private OFlatButtonH30 btnOrder;
        private OLabelComboBox cmb_EntPriceType;
        private OLabel lblTip;

        #endregion

        #region properties

        /// <summary>
        /// Set true by SetAfterPreviewMode and false by SetBeforePreviewMode; assigning it directly
        /// changes no controls.
        /// </summary>
        public bool IsPreviewing { get; set; }

        public PriceType PriceType
        {
            get
            {
                var selected = cmb_EntPriceType.GetSelectItem<CmboItem<PriceType, string>>();
                // With nothing selected this falls back to Normal, the same item Init and btnReset
                // select.
                return (selected == null) ? PriceType.Normal : selected.Key;
            }
        }


        public double PriceRate
        {
            get
            {
                // The percentage (0 to 100) becomes a multiplier offset: 2.5 gives 0.025, so
                // PriceRate is 1.025; the default 0 gives 1.0.
                var rate = (double) (num_PriceRatio.Value/100.0M);
                return 1 + rate;
            }
        }

        public BatchEntrustAmountType AmountType
        {
            get
            {
                var selected = cmb_EntAmountDesType.GetSelectItem<CmboItem<BatchEntrustAmountType, string>>();
                // Falls back to Scale, the first item, when nothing is selected.
                return (selected == null) ? BatchEntrustAmountType.Scale : selected.Key;
            }
        }

        public double AmountRate
        {
            // Plain fraction with no 1 + offset, unlike PriceRate: the default 100 gives 1.0 and
            // 50 gives 0.5.
            get { return (double) (num_AmountRatio.Value/100.0M); }
        }

        public BatchEntrustOutPriceLimitOption OutPriceLimitOption
        {
            get
            {
                var selected = cmb_OutPriceLimitOption.GetSelectItem<CmboItem<BatchEntrustOutPriceLimitOption, string>>();
                // Falls back to OutPriceIgnore, the first item, when nothing is selected.
                return (selected == null) ? BatchEntrustOutPriceLimitOption.OutPriceIgnore : selected.Key;
            }
        }

        #endregion

        #region .ctor

        public FutureInsBatchEntrustPanel()
        {
            InitializeComponent();
        }

        #endregion

        #region public methods

        /// <summary>
        /// Fills the three option lists, sets ranges and defaults, binds an empty grid and attaches
        /// the handlers that stay for the control's lifetime. It must run once before
        /// GeneratePreviewData.
        /// </summary>
        public void Init()
        {
            _asynManager = new AsyncManager(p => OMsgBoxUtility.ShowException(FindForm(), p, false));
            #region 价格类型
            var priceTypeItems = new List<CmboItem<PriceType, string>>
                          {
                              new CmboItem<PriceType, string> {Key = PriceType.Normal, Value = "通用"},
                              new CmboItem<PriceType, string> {Key = PriceType.Ask, Value = "卖一价"},
                              new CmboItem<PriceType, string> {Key = PriceType.Bid, Value = "买一价"}
                          };
            cmb_EntPriceType.DataSource = priceTypeItems;
            cmb_EntPriceType.KeyName = "Key";
            cmb_EntPriceType.VisibleKeyName = "Key";
            cmb_EntPriceType.VisibleColumnNames = "Key";
            cmb_EntPriceType .Refresh();
            // Index 0 selects Normal, matching the PriceType fallback and the state btnReset
            // restores.
            cmb_EntPriceType.ItemIndex = 0;
            // Limits of 0 to 100 keep PriceRate between 1.0 and 2.0.
            num_PriceRatio.Minimum = 0;
            num_PriceRatio.Maximum = 100;
            num_PriceRatio.MinAllow = true;
            num_PriceRatio.MaxAllow = true;
            num_PriceRatio.Value = 0;

            #endregion

            #region 下单指定金额按么...

            var amountTypeItems = new List<CmboItem<BatchEntrustAmountType, string>>
                          {
                              new CmboItem<BatchEntrustAmountType, string>
                                  {Key = BatchEntrustAmountType.Scale, Value = "可用比例"},
                              new CmboItem<BatchEntrustAmountType, string>
                                  {Key = BatchEntrustAmountType.Amount, Value = "固定数量"}
                          };
            cmb_EntAmountDesType.DataSource = amountTypeItems;
            cmb_EntAmountDesType.KeyName = "Key";
            cmb_EntAmountDesType.VisibleKeyName = "Key";
            cmb_EntAmountDesType.VisibleColumnNames = "Key";
            cmb_EntAmountDesType .Refresh();
            cmb_EntAmountDesType.ItemIndex = 0;


            num_AmountRatio.Minimum = 0;
            num_AmountRatio.Maximum = 100;
            num_AmountRatio.MinAllow = true;
            num_AmountRatio.MaxAllow = true;
            // 100 percent makes AmountRate 1.0 by default.
            num_AmountRatio.Value = 100;
            #endregion

            #region 越价处理

            var outPriceLimitItems = new List<CmboItem<BatchEntrustOutPriceLimitOption, string>>
                          {
                              new CmboItem<BatchEntrustOutPriceLimitOption, string>
                                  {Key = BatchEntrustOutPriceLimitOption.OutPriceIgnore, Value = "不操作"},
                              new CmboItem<BatchEntrustOutPriceLimitOption, string>
                                  {Key = BatchEntrustOutPriceLimitOption.OutPriceSpecified, Value = "设定价格"}
                          };
            cmb_OutPriceLimitOption.DataSource = outPriceLimitItems;
            cmb_OutPriceLimitOption.KeyName = "Key";
            cmb_OutPriceLimitOption.VisibleKeyName = "Key";
            cmb_OutPriceLimitOption.VisibleColumnNames = "Key";
            cmb_OutPriceLimitOption .Refresh();
            cmb_OutPriceLimitOption.ItemIndex = 0;

            #endregion

            // An empty list keeps the grid rowless until SetSummaryPanel binds
            // context.PreviewResults.
            grc_Preview.DataSource = new List<InsEntrustBatchPreviewViewModel>();
            // These two handlers are added here only, while the cell-value handlers come and go
            // with the preview modes.
            grv_Preview.CustomRowCellEdit += grv_Preview_CustomRowCellEdit;
            grv_Preview.FocusedRowChanged += grv_Preview_FocusedRowChanged;
        }

        /// <summary>
        /// Only raises PreviewEvent with the button as sender; nothing here calls
        /// GeneratePreviewData.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            if (PreviewEvent != null)
                PreviewEvent.Invoke(sender, e);
        }

        /// <summary>
        /// Restores the same defaults Init sets; neither the grid nor the context totals are
        /// touched.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            cmb_EntPriceType.ItemIndex = 0;
            cmb_EntAmountDesType.ItemIndex = 0;
            cmb_OutPriceLimitOption.ItemIndex = 0;

            num_PriceRatio.Value = 0;
            num_AmountRatio.Value = 100;
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Updates the context totals after an EntrustPrice or EntrustAmount edit, then redraws the
        /// summary. It reads the focused row rather than e.RowHandle, so the edited cell is taken
        /// to belong to the focused row. Each branch subtracts a product built from the row's Last
        /// fields and adds ContractValue, so the totals stay right only if those fields hold the
        /// old and new values when this runs. Errors are shown in a message box, not rethrown.
        /// </summary>
        private void grv_Preview_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                var focus = grv_Preview.GetFocusedRow() as InsEntrustBatchPreviewViewModel;
                var context = BatchInsPreviewContext.Instance;
                // A row that is not selected is not in the totals; selecting it adds its values then.
                if (focus == null || context == null || !focus.Select)
                    return;
                #region 修改委托数据的情况下需要进行的附加处理

                if (e.Column.FieldName.Equals("EntrustPrice"))
                {
                    // Example: LastPrice 3500, EntrustAmount 2, Multiple 10 removes 70000 from
                    // SumBuyBalance; if ContractValue is now 72000 the buy total rises by 2000.
                    if (focus.Buysell == BuySell.Buy)
                        context.SumBuyBalance = context.SumBuyBalance - focus.LastPrice*focus.EntrustAmount*(decimal) focus.Future.Multiple + focus.ContractValue;
                    else
                        context.SumSellBalance = context.SumSellBalance - focus.LastPrice*focus.EntrustAmount*(decimal) focus.Future.Multiple + focus.ContractValue;
                }
                else if (e.Column.FieldName.Equals("EntrustAmount"))
                {
                    // Example: LastAmount 5 edited to 3 lowers SumBuyAmount by 2, and the balance
                    // swaps EntrustPrice × 5 × Multiple for the current ContractValue.
                    if (focus.Buysell == BuySell.Buy)
                    {
                        context.SumBuyBalance = context.SumBuyBalance - focus.EntrustPrice*focus.LastAmount*(decimal) focus.Future.Multiple + focus.ContractValue;
                        context.SumBuyAmount = context.SumBuyAmount - focus.LastAmount + focus.EntrustAmount;
                    }
                    else
                    {
                        context.SumSellBalance = context.SumSellBalance - focus.EntrustPrice*focus.LastAmount*(decimal) focus.Future.Multiple + focus.ContractValue;
                        context.SumSellAmount = context.SumSellAmount - focus.LastAmount + focus.EntrustAmount;
                    }
                }

                #endregion

                SetSummaryPanel();
            }
            catch (Exception ex)
            {
                OMsgBoxUtility.ShowException(FindForm(), new OException("刷新静态数据错误", ex, true), true);
            }
        }

        /// <summary>
        /// Handles only the Select checkbox, and acts while the value is changing: it flips
        /// focus.Select itself and moves the row's EntrustAmount and ContractValue into or out of
        /// the buy or sell totals, so the totals follow the set of selected rows.
        /// </summary>
        private void grv_Preview_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName.Equals("Select"))
            {
                try
                {
                    var focus = grv_Preview.GetFocusedRow() as InsEntrustBatchPreviewViewModel;
                    var context = BatchInsPreviewContext.Instance;
                    if (focus == null || context == null)
                        return;
                    // Read before the flip; true means the row leaves the totals, false means it
                    // joins them.
                    var oldSelect = focus.Select;

                    focus.Select = !oldSelect;

                    #region 修改委托数据的情况下需要进行的附加处理



                    // Example: deselecting a buy row with EntrustAmount 3 and ContractValue 90000
                    // lowers SumBuyAmount by 3 and SumBuyBalance by 90000; selecting it again adds
                    // the same back.
                    if (oldSelect)
                    {
                        if (focus.Buysell == BuySell.Buy)
                        {
                            context.SumBuyAmount -= focus.EntrustAmount;
                            context.SumBuyBalance -= focus.ContractValue;
                        }
                        else
                        {
                            context.SumSellAmount -= focus.EntrustAmount;
                            context.SumSellBalance -= focus.ContractValue;
                        }
                    }
                    else
                    {
                        if (focus.Buysell == BuySell.Buy)
                        {
                            context.SumBuyAmount += focus.EntrustAmount;
                            context.SumBuyBalance += focus.ContractValue;
                        }
                        else
                        {
                            context.SumSellAmount += focus.EntrustAmount;
                            context.SumSellBalance += focus.ContractValue;
                        }
                    }

                    #endregion

                    SetSummaryPanel();
                }
                catch (Exception ex)
                {
                    OMsgBoxUtility.ShowException(FindForm(), new OException("刷新静态数据错误", ex, true), true);
                }
            }
        }

        /// <summary>
        /// Gives each row its own spin editor for the two editable columns, built fresh on every
        /// call from that row's data; other columns keep their default editor.
        /// </summary>
        private void grv_Preview_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var row = grv_Preview.GetRow(e.RowHandle) as InsEntrustBatchPreviewViewModel;
            if (row == null)
                return;

            if (e.Column.FieldName.Equals("EntrustPrice"))
            {
                var rpiPrice = new ORepositoryItemSpinEdit();
                // Scale 2 gives mask N2, two decimal places. The step is the contract's price
                // interval from FutureCommonService, looked up by market and report code.
                rpiPrice.EditMask = "N" + row.Scale;
                rpiPrice.MaxValue = 99999999;
                rpiPrice.MinValue = 0;
                rpiPrice.Increment = (decimal) FutureCommonService.GetService().GetPriceInterval(row.Stock.MarketNo, row.Stock.ReportCode);
                rpiPrice.EditFormat.FormatType = FormatType.Numeric;
                if (e != null)
                    e.RepositoryItem = rpiPrice;
            }
            else if (e.Column.FieldName.Equals("EntrustAmount"))
            {
                var rpiAmount = new ORepositoryItemSpinEdit();
                rpiAmount.EditMask = "N" + 0;
                rpiAmount.Increment = 1.0M;
                // Whole lots only, from 0 up to UnEntrustAmount; for example 0 to 8 when
                // UnEntrustAmount is 8.
                rpiAmount.MaxValue = (decimal) row.UnEntrustAmount;
                rpiAmount.MinValue = 0;
                rpiAmount.EditFormat.FormatType = FormatType.Numeric;
                if (e != null)
                    e.RepositoryItem = rpiAmount;
            }
        }

        /// <summary>
        /// Forwards the new focused row to FocusedInsStockChanged with the view as sender; nothing
        /// is raised when there are no subscribers or the row is not an
        /// InsEntrustBatchPreviewViewModel.
        /// </summary>
        private void grv_Preview_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (FocusedInsStockChanged != null)
            {
                var focus = grv_Preview.GetFocusedRow() as InsEntrustBatchPreviewViewModel;
                if (focus != null)
                {
                    FocusedInsStockChanged.Invoke(sender, focus);
                }
            }
        }

        /// <summary>
        /// Writes the five current settings into the shared context before the background run
        /// starts, then restarts generation.
        /// </summary>
        public void GeneratePreviewData()
        {
            var context = BatchInsPreviewContext.Instance;
            context.PriceType = PriceType;
            context.PriceRate = PriceRate;
            context.AmountType = AmountType;
            context.AmountRate = AmountRate;
            context.OutPriceLimitOption = OutPriceLimitOption;
            // Stopping a run still in progress leaves one generation at a time, and the older run
            // quits at its next NeedStop check.
            if (_asynManager.IsRunning(AsyncBeginPreviewGenerate))
                _asynManager.StopInvoke(AsyncBeginPreviewGenerate);
            _asynManager.BeginInvoke(AsyncBeginPreviewGenerate);
        }

        /// <summary>
        /// Builds and runs the preview flow off the view, checking NeedStop between steps so a
        /// stopped run neither runs further steps nor updates the view.
        /// </summary>
        private void AsyncBeginPreviewGenerate(AsyncContext asyncContext)
        {
            if (asyncContext.NeedStop) return;
            FutureInsContext.Get<BatchInsPreviewService>().BuildFlow(GeneratePreviewPipeFlows);

            if (asyncContext.NeedStop) return;
            FutureInsContext.Get<BatchInsPreviewService>().RunFlow();

            if (asyncContext.NeedStop) return;
            _asynManager.CallView(AfterPreviewGenerate);
        }

        /// <summary>
        /// Registers the flow steps in order: checks, raw data, filtering, then prices before
        /// amounts, with the summary last.
        /// </summary>
        private void GeneratePreviewPipeFlows()
        {
            // Clearing first leaves only these six modules for each run, however many previews
            // have run before.
            FutureInsContext.Get<BatchInsPreviewService>().ClearFlowModules();
            FutureInsContext.Get<BatchInsPreviewService>().AddFlowModule(FutureInsContext.Get<BatchInsPreviewService>().DataCheck);
            FutureInsContext.Get<BatchInsPreviewService>().AddFlowModule(FutureInsContext.Get<BatchInsPreviewService>().GenerateRawPreviewData);
            FutureInsContext.Get<BatchInsPreviewService>().AddFlowModule(FutureInsContext.Get<BatchInsPreviewService>().FilterRawData);
            FutureInsContext.Get<BatchInsPreviewService>().AddFlowModule(FutureInsContext.Get<BatchInsPreviewService>().GenerateEntrustPrice);
            FutureInsContext.Get<BatchInsPreviewService>().AddFlowModule(FutureInsContext.Get<BatchInsPreviewService>().GenerateEntrustAmount);
            FutureInsContext.Get<BatchInsPreviewService>().AddFlowModule(FutureInsContext.Get<BatchInsPreviewService>().GenerateSummary);
        }

        /// <summary>
        /// Runs through CallView once generation completes: redraws the totals, then notifies
        /// AfterPreviewEvent subscribers.
        /// </summary>
        private void AfterPreviewGenerate()
        {
            SetSummaryPanel();
            if (AfterPreviewEvent != null) AfterPreviewEvent();
        }

        /// <summary>
        /// Rebinds the grid to context.PreviewResults and writes all four totals from the context;
        /// layout is suspended so the changes apply in one pass.
        /// </summary>
        private void SetSummaryPanel()
        {
            SuspendLayout();
            var context = BatchInsPreviewContext.Instance;
            grc_Preview.DataSource = context.PreviewResults;
            // N0 prints whole numbers with the current culture's group separator, so 1200 lots
            // shows as 1,200手; balances use N2, so 1234.5 shows as 1,234.50元.
            lblTotalSellAmount.Value = context.SumSellAmount.ToString("N0") + "手";
            lblTotalBuyAmount.Value = context.SumBuyAmount.ToString("N0") + "手";
            lblTotalSellBalance.Value = context.SumSellBalance.ToString("N2") + "元";
            lblTotalBuyBalance.Value = context.SumBuyBalance.ToString("N2") + "元";
            // The two lot totals are shown only when context.SingleContract is true; the balance
            // totals are always shown.
            if (context.SingleContract)
            {
                lblTotalBuyAmount.Visible = true;
                lblTotalSellAmount.Visible = true;
            }
            else
            {
                lblTotalBuyAmount.Visible = false;
                lblTotalSellAmount.Visible = false;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Locks the parameter inputs, shows the grid, summary and order buttons, and attaches the
        /// cell handlers that keep totals current while rows are edited.
        /// </summary>
        public void SetAfterPreviewMode()
        {
            SuspendLayout();
            IsPreviewing = true;
            btnPreview.Enabled = false;
            btnReset.Enabled = false;
            entrustPanel.Visible = true;
            summaryPanel.Visible = true;
            grc_Preview.Visible = true;

            btnCancel.Enabled = true;
            btnOrder.Enabled = true;

            cmb_EntPriceType.ReadOnly = true;
            num_PriceRatio.ReadOnly = true;
            cmb_EntAmountDesType.ReadOnly = true;
            num_AmountRatio.ReadOnly = true;
            cmb_OutPriceLimitOption.ReadOnly = true;


            btnSet.Visible = false;
            ResumeLayout();
            // Removing before adding leaves exactly one subscription even when this method runs
            // repeatedly, since removing a handler that is not attached does nothing.
            grv_Preview.CellValueChanged -= grv_Preview_CellValueChanged;
            grv_Preview.CellValueChanged += grv_Preview_CellValueChanged;
            grv_Preview.CellValueChanging -= grv_Preview_CellValueChanging;
            grv_Preview.CellValueChanging += grv_Preview_CellValueChanging;
        }

        /// <summary>
        /// Reverses SetAfterPreviewMode: parameters become editable again and the result area is
        /// hidden.
        /// </summary>
        public void SetBeforePreviewMode()
        {
            SuspendLayout();
            btnPreview.Enabled = true;
            btnReset.Enabled = true;
            grc_Preview.Visible = false;
            summaryPanel.Visible = false;
            entrustPanel.Visible = false;

            btnCancel.Enabled = false;
            btnOrder.Enabled = false;

            cmb_EntPriceType.ReadOnly = false;
            num_PriceRatio.ReadOnly = false;
            cmb_EntAmountDesType.ReadOnly = false;
            num_AmountRatio.ReadOnly = false;
            cmb_OutPriceLimitOption.ReadOnly = false;

            btnSet.Visible = true;
            IsPreviewing = false;
            ResumeLayout();
            // Detached so grid edits no longer alter the context totals while parameters are being
            // edited.
            grv_Preview.CellValueChanged -= grv_Preview_CellValueChanged;
            grv_Preview.CellValueChanging -= grv_Preview_CellValueChanging;
        }

        /// <summary>
        /// Empties the grid before returning to parameter mode; the context totals are left as they
        /// are.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            grc_Preview.DataSource = new List<InsEntrustBatchPreviewViewModel>();
            SetBeforePreviewMode();
        }

        /// <summary>
        /// Repaints the grid from its current data, then rebinds it and redraws the totals through
        /// SetSummaryPanel.
        /// </summary>
        public void RefreshData()
        {
            grv_Preview.RefreshData();
            SetSummaryPanel();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base class release the
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a parameter toolbar docked at the top, order buttons and totals
        /// docked at the bottom, and the grid filling the middle. Docking is laid out from the last
        /// added control back to the first, so adding the grid first gives it only the space the
        /// bars leave. The grid, summary and order panels start hidden until SetAfterPreviewMode
        /// shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.paramToolPanel = new OPanel();
            this.cmb_EntPriceType = new OLabelComboBox();
            this.btnSet = new OButton();
            this.oSeparateLabel4 = new OSeparateLabel();
            this.oSeparateLabel5 = new OSeparateLabel();
            this.num_PriceRatio = new OLabelNumericUpDown();
            this.separateMiddle = new OSeparateLabel();
            this.btnReset = new OFlatButtonH30();
            this.btnPreview = new OFlatButtonH30();
            this.lbl_plus = new OLabel();
            this.num_AmountRatio = new OLabelNumericUpDown();
            this.cmb_EntAmountDesType = new OLabelComboBox();
            this.cmb_OutPriceLimitOption = new OLabelComboBox();
            this.lbl_top = new OSeparateLabel();
            this.entrustPanel = new OPanel();
            this.btnCancel = new OFlatButtonH30();
            this.btnOrder = new OFlatButtonH30();
            this.lbl_bottom = new OSeparateLabel();
            this.summaryPanel = new OPanel();
            this.pnlSummateDisplay = new OPanel();
            this.lblTotalSellAmount = new OLabelTextBox();
            this.lblTotalBuyAmount = new OLabelTextBox();
            this.lblTotalSellBalance = new OLabelTextBox();
            this.lblTotalBuyBalance = new OLabelTextBox();
            this.summaryHeadPanel = new OPanel();
            this.pb2 = new OPictureBox();
            this.h3SeparateLabel1 = new OSeparateLabel();
            this.lbl_sum = new OLabel();
            this.lbl_middle = new OSeparateLabel();
            this.grc_Preview = new OGridControl();
            this.grv_Preview = new OGridView();
            this.lblTip = new OLabel();
            this.paramToolPanel.SuspendLayout();
            this.entrustPanel.SuspendLayout();
            this.summaryPanel.SuspendLayout();
            this.pnlSummateDisplay.SuspendLayout();
            this.summaryHeadPanel.SuspendLayout();
            ((ISupportInitialize) (this.pb2)).BeginInit();
            ((ISupportInitialize) (this.grc_Preview)).BeginInit();
            ((ISupportInitialize) (this.grv_Preview)).BeginInit();
            this.SuspendLayout();
            // 
            // paramToolPanel
            // 
            this.paramToolPanel.BackColorStyle = PnlBackColorEnum.ToolPanel;
            this.paramToolPanel.Controls.Add(this.cmb_EntPriceType);
            this.paramToolPanel.Controls.Add(this.btnSet);
            this.paramToolPanel.Controls.Add(this.oSeparateLabel4);
            this.paramToolPanel.Controls.Add(this.oSeparateLabel5);
            this.paramToolPanel.Controls.Add(this.num_PriceRatio);
            this.paramToolPanel.Controls.Add(this.separateMiddle);
            this.paramToolPanel.Controls.Add(this.btnReset);
            this.paramToolPanel.Controls.Add(this.btnPreview);
            this.paramToolPanel.Controls.Add(this.lbl_plus);
            this.paramToolPanel.Controls.Add(this.num_AmountRatio);
            this.paramToolPanel.Controls.Add(this.cmb_EntAmountDesType);
            this.paramToolPanel.Controls.Add(this.cmb_OutPriceLimitOption);
            this.paramToolPanel.Dock = DockStyle.Top;
            this.paramToolPanel.Location = new Point(0, 0);
            this.paramToolPanel.Name = "";
            this.paramToolPanel.Size = new Size(1142, 48);
            this.paramToolPanel.TabIndex = 0;
            // 
            // cmb_EntPriceType
            // 
            this.cmb_EntPriceType.Font = new Font("", 10F);
            this.cmb_EntPriceType.LabelText = "";
            this.cmb_EntPriceType.Location = new Point(9, 10);
            this.cmb_EntPriceType.Margin = new Padding(4);
            this.cmb_EntPriceType.Name = "";
            this.cmb_EntPriceType.Size = new Size(207, 28);
            this.cmb_EntPriceType.TabIndex = 0;
            // 
            // btnSet
            // 
            this.btnSet.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSet.ButtonStyle = OButtonStyle.Setting;
            this.btnSet.Location = new Point(1104, 13);
            this.btnSet.Name = "";
            this.btnSet.Size = new Size(32, 24);
            this.btnSet.TabIndex = 7;
            this.btnSet.TabStop = false;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            // 
            // oSeparateLabel4
            // 
            this.oSeparateLabel4.Location = new Point(925, 10);
            this.oSeparateLabel4.Name = "";
            this.oSeparateLabel4.SeparateDirection = SeparateDirection.Vertical;
            this.oSeparateLabel4.SeparateLine3 = OBorderColorStyle.Separator;
            this.oSeparateLabel4.Size = new Size(1, 28);
            this.oSeparateLabel4.TabIndex = 111;
            this.oSeparateLabel4.UseBorderColorStyle = true;
            // 
            // oSeparateLabel5
            // 
            this.oSeparateLabel5.Location = new Point(695, 10);
            this.oSeparateLabel5.Name = "";
            this.oSeparateLabel5.SeparateDirection = SeparateDirection.Vertical;
            this.oSeparateLabel5.SeparateLine3 = OBorderColorStyle.Separator;
            this.oSeparateLabel5.SeparateLineDashStyle = DashStyle.Dash;
            this.oSeparateLabel5.SeparateLineDashStyle1 = DashStyle.Dash;
            this.oSeparateLabel5.Size = new Size(1, 28);
            this.oSeparateLabel5.TabIndex = 110;
            this.oSeparateLabel5.UseBorderColorStyle = true;
            // 
            // num_PriceRatio
            // 
            this.num_PriceRatio.DecimalPlaces = 2;
            this.num_PriceRatio.Font = new Font("", 10F);
            this.num_PriceRatio.Increment = new decimal(new int[] {1, 0, 0, 65536});
            this.num_PriceRatio.LabelText = "";
            this.num_PriceRatio.LabelUnitWidth = 24;
            this.num_PriceRatio.LabelWidth = 0;
            this.num_PriceRatio.Location = new Point(234, 10);
            this.num_PriceRatio.MaxAllow = true;
            this.num_PriceRatio.Maximum = new decimal(new int[] {100, 0, 0, 0});
            this.num_PriceRatio.Name = "";
            this.num_PriceRatio.NumericUpDownUnit = "";
            this.num_PriceRatio.Size = new Size(100, 28);
            this.num_PriceRatio.TabIndex = 1;
            // 
            // separateMiddle
            // 
            this.separateMiddle.Location = new Point(344, 10);
            this.separateMiddle.Name = "";
            this.separateMiddle.SeparateDirection = SeparateDirection.Vertical;
            this.separateMiddle.SeparateLine3 = OBorderColorStyle.Separator;
            this.separateMiddle.SeparateLineDashStyle = DashStyle.Dash;
            this.separateMiddle.SeparateLineDashStyle1 = DashStyle.Dash;
            this.separateMiddle.Size = new Size(1, 28);
            this.separateMiddle.TabIndex = 109;
            this.separateMiddle.UseBorderColorStyle = true;
            // 
            // btnReset
            // 
            this.btnReset.EButtonType = EButtonTypeH30.Normal;
            this.btnReset.Font = new Font("", 10F);
            this.btnReset.Location = new Point(941, 9);
            this.btnReset.Name = "";
            this.btnReset.Size = new Size(76, 30);
            this.btnReset.TabIndex = 6;
            this.btnReset.Text = "";
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            // 
            // btnPreview
            // 
            this.btnPreview.EButtonType = EButtonTypeH30.Primary;
            this.btnPreview.Font = new Font("", 10F);
            this.btnPreview.Location = new Point(1023, 9);
            this.btnPreview.Name = "";
            this.btnPreview.Size = new Size(76, 30);
            this.btnPreview.TabIndex = 5;
            this.btnPreview.Text = "";
            this.btnPreview.Click += new EventHandler(this.btnPreview_Click);
            // 
            // lbl_plus
            // 
            this.lbl_plus.Location = new Point(218, 12);
            this.lbl_plus.Name = "";
            this.lbl_plus.Size = new Size(15, 23);
            this.lbl_plus.TabIndex = 108;
            this.lbl_plus.Text = "";
            this.lbl_plus.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // num_AmountRatio
            // 
            this.num_AmountRatio.DecimalPlaces = 2;
            this.num_AmountRatio.Font = new Font("", 10F);
            this.num_AmountRatio.Increment = new decimal(new int[] {1, 0, 0, 0});
            this.num_AmountRatio.LabelText = "";
            this.num_AmountRatio.LabelUnitWidth = 24;
            this.num_AmountRatio.LabelWidth = 0;
            this.num_AmountRatio.Location = new Point(585, 10);
            this.num_AmountRatio.MaxAllow = true;
            this.num_AmountRatio.Maximum = new decimal(new int[] {100, 0, 0, 0});
            this.num_AmountRatio.Name = "";
            this.num_AmountRatio.NumericUpDownUnit = "";
            this.num_AmountRatio.Size = new Size(100, 28);
            this.num_AmountRatio.TabIndex = 3;
            this.num_AmountRatio.Value = new decimal(new int[] {100, 0, 0, 0});
            // 
            // cmb_EntAmountDesType
            // 
            this.cmb_EntAmountDesType.Font = new Font("", 10F);
            this.cmb_EntAmountDesType.LabelText = "";
            this.cmb_EntAmountDesType.Location = new Point(349, 10);
            this.cmb_EntAmountDesType.Margin = new Padding(4);
            this.cmb_EntAmountDesType.Name = "";
            this.cmb_EntAmountDesType.Size = new Size(231, 28);
            this.cmb_EntAmountDesType.TabIndex = 2;
            // 
            // cmb_OutPriceLimitOption
            // 
            this.cmb_OutPriceLimitOption.Font = new Font("", 10F);
            this.cmb_OutPriceLimitOption.LabelText = "";
            this.cmb_OutPriceLimitOption.Location = new Point(700, 10);
            this.cmb_OutPriceLimitOption.Margin = new Padding(4);
            this.cmb_OutPriceLimitOption.Name = "";
            this.cmb_OutPriceLimitOption.Size = new Size(210, 28);
            this.cmb_OutPriceLimitOption.TabIndex = 4;
            // 
            // lbl_top
            // 
            this.lbl_top.Dock = DockStyle.Top;
            this.lbl_top.Location = new Point(0, 48);
            this.lbl_top.Name = "";
            this.lbl_top.Size = new Size(1142, 1);
            this.lbl_top.TabIndex = 1;
            this.lbl_top.UseBorderColorStyle = true;
            // 
            // entrustPanel
            // 
            this.entrustPanel.BackColorStyle = PnlBackColorEnum.ToolPanel;
            this.entrustPanel.Controls.Add(this.btnCancel);
            this.entrustPanel.Controls.Add(this.btnOrder);
            this.entrustPanel.Dock = DockStyle.Bottom;
            this.entrustPanel.Location = new Point(0, 371);
            this.entrustPanel.Name = "";
            this.entrustPanel.Size = new Size(1142, 37);
            this.entrustPanel.TabIndex = 1;
            this.entrustPanel.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.EButtonType = EButtonTypeH30.Normal;
            this.btnCancel.Enabled = false;
            this.btnCancel.Font = new Font("", 10F);
            this.btnCancel.Location = new Point(967, 3);
            this.btnCancel.Name = "";
            this.btnCancel.Size = new Size(76, 30);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOrder
            // 
            this.btnOrder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOrder.EButtonType = EButtonTypeH30.Order;
            this.btnOrder.Enabled = false;
            this.btnOrder.Font = new Font("", 10F);
            this.btnOrder.Location = new Point(1049, 3);
            this.btnOrder.Name = "";
            this.btnOrder.Size = new Size(76, 30);
            this.btnOrder.TabIndex = 0;
            this.btnOrder.Text = "";
            // 
            // lbl_bottom
            // 
            this.lbl_bottom.Dock = DockStyle.Bottom;
            this.lbl_bottom.Location = new Point(0, 370);
            this.lbl_bottom.Name = "";
            this.lbl_bottom.Size = new Size(1142, 1);
            this.lbl_bottom.TabIndex = 3;
            this.lbl_bottom.UseBorderColorStyle = true;
            // 
            // summaryPanel
            // 
            this.summaryPanel.Controls.Add(this.pnlSummateDisplay);
            this.summaryPanel.Controls.Add(this.summaryHeadPanel);
            this.summaryPanel.Dock = DockStyle.Bottom;
            this.summaryPanel.Location = new Point(0, 334);
            this.summaryPanel.Name = "";
            this.summaryPanel.Size = new Size(1142, 36);
            this.summaryPanel.TabIndex = 4;
            this.summaryPanel.Visible = false;
            // 
            // pnlSummateDisplay
            // 
            this.pnlSummateDisplay.BackColorStyle = PnlBackColorEnum.SummaryPanel;
            this.pnlSummateDisplay.Controls.Add(this.lblTotalSellAmount);
            this.pnlSummateDisplay.Controls.Add(this.lblTotalBuyAmount);
            this.pnlSummateDisplay.Controls.Add(this.lblTotalSellBalance);
            this.pnlSummateDisplay.Controls.Add(this.lblTotalBuyBalance);
            this.pnlSummateDisplay.Dock = DockStyle.Fill;
            this.pnlSummateDisplay.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (134)));
            this.pnlSummateDisplay.Location = new Point(54, 0);
            this.pnlSummateDisplay.Name = "";
            this.pnlSummateDisplay.Padding = new Padding(3);
            this.pnlSummateDisplay.Size = new Size(1088, 36);
            this.pnlSummateDisplay.TabIndex = 0;
            // 
            // lblTotalSellAmount
            // 
            this.lblTotalSellAmount.Dock = DockStyle.Left;
            this.lblTotalSellAmount.Font = new Font("", 9F);
            this.lblTotalSellAmount.ForeColorStyle = TxtboxForeColorEnum.Amount;
            this.lblTotalSellAmount.LabelText = "";
            this.lblTotalSellAmount.Location = new Point(588, 3);
            this.lblTotalSellAmount.Margin = new Padding(0);
            this.lblTotalSellAmount.Name = "";
            this.lblTotalSellAmount.ReadOnly = true;
            this.lblTotalSellAmount.Size = new Size(195, 30);
            this.lblTotalSellAmount.TabIndex = 0;
            this.lblTotalSellAmount.TabStop = false;
            this.lblTotalSellAmount.TextBoxType = TextBoxMode.Label;
            // 
            // lblTotalBuyAmount
            // 
            this.lblTotalBuyAmount.Dock = DockStyle.Left;
            this.lblTotalBuyAmount.Font = new Font("", 9F);
            this.lblTotalBuyAmount.ForeColorStyle = TxtboxForeColorEnum.Amount;
            this.lblTotalBuyAmount.LabelText = "";
            this.lblTotalBuyAmount.Location = new Point(393, 3);
            this.lblTotalBuyAmount.Margin = new Padding(0);
            this.lblTotalBuyAmount.Name = "";
            this.lblTotalBuyAmount.ReadOnly = true;
            this.lblTotalBuyAmount.Size = new Size(195, 30);
            this.lblTotalBuyAmount.TabIndex = 0;
            this.lblTotalBuyAmount.TabStop = false;
            this.lblTotalBuyAmount.TextBoxType = TextBoxMode.Label;
            // 
            // lblTotalSellBalance
            // 
            this.lblTotalSellBalance.Dock = DockStyle.Left;
            this.lblTotalSellBalance.Font = new Font("", 9F);
            this.lblTotalSellBalance.ForeColorStyle = TxtboxForeColorEnum.Balance;
            this.lblTotalSellBalance.LabelText = "";
            this.lblTotalSellBalance.Location = new Point(198, 3);
            this.lblTotalSellBalance.Margin = new Padding(0);
            this.lblTotalSellBalance.Name = "";
            this.lblTotalSellBalance.ReadOnly = true;
            this.lblTotalSellBalance.Size = new Size(195, 30);
            this.lblTotalSellBalance.TabIndex = 0;
            this.lblTotalSellBalance.TabStop = false;
            this.lblTotalSellBalance.TextBoxType = TextBoxMode.Label;
            // 
            // lblTotalBuyBalance
            // 
            this.lblTotalBuyBalance.Dock = DockStyle.Left;
            this.lblTotalBuyBalance.Font = new Font("", 9F);
            this.lblTotalBuyBalance.ForeColorStyle = TxtboxForeColorEnum.Balance;
            this.lblTotalBuyBalance.LabelText = "";
            this.lblTotalBuyBalance.Location = new Point(3, 3);
            this.lblTotalBuyBalance.Margin = new Padding(0);
            this.lblTotalBuyBalance.Name = "";
            this.lblTotalBuyBalance.ReadOnly = true;
            this.lblTotalBuyBalance.Size = new Size(195, 30);
            this.lblTotalBuyBalance.TabIndex = 0;
            this.lblTotalBuyBalance.TabStop = false;
            this.lblTotalBuyBalance.TextBoxType = TextBoxMode.Label;
            // 
            // summaryHeadPanel
            // 
            this.summaryHeadPanel.BackColorStyle = PnlBackColorEnum.SummaryPanel;
            this.summaryHeadPanel.Controls.Add(this.pb2);
            this.summaryHeadPanel.Controls.Add(this.h3SeparateLabel1);
            this.summaryHeadPanel.Controls.Add(this.lbl_sum);
            this.summaryHeadPanel.Dock = DockStyle.Left;
            this.summaryHeadPanel.Location = new Point(0, 0);
            this.summaryHeadPanel.Margin = new Padding(0);
            this.summaryHeadPanel.Name = "";
            this.summaryHeadPanel.Size = new Size(54, 36);
            this.summaryHeadPanel.TabIndex = 106;
            // 
            // pb2
            // 
            this.pb2.BackColorStyle = PictureBoxBackColorStyle.Summary;
            this.pb2.ImageStyle = OSkinManager.ImageSetEnum.None;
            this.pb2.Location = new Point(46, 2);
            this.pb2.Margin = new Padding(0);
            this.pb2.Name = "";
            this.pb2.Size = new Size(12, 34);
            this.pb2.TabIndex = 16;
            this.pb2.TabStop = false;
            // 
            // h3SeparateLabel1
            // 
            this.h3SeparateLabel1.Location = new Point(12, 12);
            this.h3SeparateLabel1.Margin = new Padding(0);
            this.h3SeparateLabel1.Name = "";
            this.h3SeparateLabel1.SeparateDirection = SeparateDirection.Vertical;
            this.h3SeparateLabel1.SeparateLine = OBorderColorStyle.Emphasize;
            this.h3SeparateLabel1.SeparateLine2 = OBorderColorStyle.Emphasize;
            this.h3SeparateLabel1.Size = new Size(2, 12);
            this.h3SeparateLabel1.TabIndex = 15;
            this.h3SeparateLabel1.UseBorderColorStyle = true;
            // 
            // lbl_sum
            // 
            this.lbl_sum.Font = new Font("", 9F);
            this.lbl_sum.Location = new Point(19, 10);
            this.lbl_sum.Name = "";
            this.lbl_sum.Size = new Size(33, 15);
            this.lbl_sum.TabIndex = 2;
            this.lbl_sum.Text = "";
            // 
            // lbl_middle
            // 
            this.lbl_middle.Dock = DockStyle.Bottom;
            this.lbl_middle.Location = new Point(0, 333);
            this.lbl_middle.Name = "";
            this.lbl_middle.Size = new Size(1142, 1);
            this.lbl_middle.TabIndex = 5;
            this.lbl_middle.UseBorderColorStyle = true;
            // 
            // grc_Preview
            // 
            this.grc_Preview.Dock = DockStyle.Fill;
            this.grc_Preview.Location = new Point(0, 49);
            this.grc_Preview.MainView = this.grv_Preview;
            this.grc_Preview.Name = "";
            this.grc_Preview.Size = new Size(1142, 284);
            this.grc_Preview.TabIndex = 2;
            this.grc_Preview.UseDisabledStatePainter = false;
            this.grc_Preview.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {this.grv_Preview});
            this.grc_Preview.Visible = false;
            // 
            // grv_Preview
            // 
            this.grv_Preview.GridControl = this.grc_Preview;
            this.grv_Preview.IsCustomSort = false;
            this.grv_Preview.Name = "";
            this.grv_Preview.OFindControlView = null;
            this.grv_Preview.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            this.grv_Preview.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.grv_Preview.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.grv_Preview.RefreshDataAction = null;
            // 
            // lblTip
            // 
            this.lblTip.Font = new Font("", 9F);
            this.lblTip.Location = new Point(454, 162);
            this.lblTip.Name = "";
            this.lblTip.Size = new Size(251, 26);
            this.lblTip.TabIndex = 7;
            this.lblTip.Text = "";
            // 
            // FutureInsBatchEntrustPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.grc_Preview);
            this.Controls.Add(this.lbl_middle);
            this.Controls.Add(this.summaryPanel);
            this.Controls.Add(this.lbl_bottom);
            this.Controls.Add(this.entrustPanel);
            this.Controls.Add(this.lbl_top);
            this.Controls.Add(this.paramToolPanel);
            this.Controls.Add(this.lblTip);
            this.Font = new Font("", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte) (134)));
            this.Name = "";
            this.Size = new Size(1142, 408);
            this.paramToolPanel.ResumeLayout(false);
            this.entrustPanel.ResumeLayout(false);
            this.summaryPanel.ResumeLayout(false);
            this.pnlSummateDisplay.ResumeLayout(false);
            this.summaryHeadPanel.ResumeLayout(false);
            ((ISupportInitialize) (this.pb2)).EndInit();
            ((ISupportInitialize) (this.grc_Preview)).EndInit();
            ((ISupportInitialize) (this.grv_Preview)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
