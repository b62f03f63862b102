/*
 * A WinForms user control for batch futures orders, with an instrument selection panel on top and,
 * below it, a quote depth panel beside an order preview panel. Init wires these panels together.
 * Clicking a price in the depth panel while a preview is open rewrites the entrust price of the
 * matching preview rows, rebuilds the summary and refreshes the order panel. Focusing a preview
 * row points the depth panel at that row's contract. The separate presenter class forwards an
 * entrust model to the derivative context's futures entrust service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.DerCommon;
using O.Menu.Ins.DerCommon;


namespace O.Menu.Trade.FutureIns
{
    /// <summary>
    /// Plain key/value pair with settable properties and no behaviour of its own.
    /// </summary>
    public class CmboItem<TKey, TValue>
    {
        public TKey Key { get; set; }
        public TValue Value { get; set; }

    }


    public class FutureInsFairEntrustPresenter
    {

        /// <summary>
        /// 期货的批量统一保证金方式进行的批量委托
        /// </summary>
        public void Entrust(FutureEntrustInModel entrustsIn, out List<FutureRiskWarnDetailModel> riskOut, out List<FutureEntrustResultConfirmModel> resultsOut)
        {
            // Both output lists are created before the service call, so callers get non-null lists
            // even if the service adds nothing; the service receives them by ref and may fill or
            // replace them.
            resultsOut = new List<FutureEntrustResultConfirmModel>();
            riskOut = new List<FutureRiskWarnDetailModel>();

            //是否允许拆单
            entrustsIn.CanSplit = FutureInsParam.Intance.允许拆单;
            // CanSplit is copied from FutureInsParam on every call, so the service always sees the
            // current split setting.
            DerivativeContext.Get().期货委托服务.Entrust(entrustsIn, ref riskOut, ref resultsOut);
        }

    }


    [ToolboxItem(true)]
    public class FutureInsBatchEntrust : OUserControl
    {

        public FutureInsBatchEntrust()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Init();
        }

        private void Init()
        {
            insPanel.Init();

            insPanel.InsTradeMode = true;
            pankouPanel.Init();
            // Handlers are attached after each panel's Init, and LoadData runs last so that
            // insPanel is already initialised when it loads data.
            pankouPanel.PanKouPriceClickEvent += pankouPanel_PanKouPriceClickEvent;
            pankouPanel.PanKouAmountClickEvent += pankouPanel_PanKouAmountClickEvent;
            orderPanel.Init();
            orderPanel.PreviewEvent += orderPanel_PreviewEvent;
            orderPanel.FocusedInsStockChanged += orderPanel_FocusedInsStockChanged;
            LoadData();
        }

        private void pankouPanel_PanKouAmountClickEvent(ContractType contractType, long amount, BuySell buySell)
        {
        }

        private void pankouPanel_PanKouPriceClickEvent(ContractType contractType, double price, BuySell buySell)
        {
            //错误
            if (price <= 0) return;

            // Price clicks only have an effect while the order panel is previewing; at other times
            // they are ignored.
            if (orderPanel.IsPreviewing)
            {
                var previewContext = BatchInsPreviewContext.Instance;
                if (previewContext == null) return;
                if (this.pankouPanel.PankouModel == null || this.pankouPanel.PankouModel.QuoteModel == null || this.pankouPanel.PankouModel.QuoteModel.QuoteGroupItem == null) return;
                var pankouStock = this.pankouPanel.PankouModel.QuoteModel.QuoteGroupItem.StandardContract;
                if (pankouStock == null) return;
                // A row is updated only when both ReportCode and MarketNo match. A row with the
                // same code in another market keeps its price. The double price is cast to
                // decimal.
                previewContext.PreviewResults.ForEach(prv =>
                {
                    if (pankouStock.ReportCode == prv.Stock.ReportCode && pankouStock.MarketNo == prv.Stock.MarketNo)
                        prv.EntrustPrice = (decimal)price;
                });
                // The summary is rebuilt before the refresh so that the totals reflect the new
                // prices.
                FutureInsContext.Get<BatchInsPreviewService>().GenerateSummary();
                orderPanel.RefreshData();
            }
        }

        private void orderPanel_FocusedInsStockChanged(object sender, InsEntrustBatchPreviewViewModel model)
        {
            // The focused row's stock is wrapped in quote models so the depth panel can show
            // quotes for it.
            var itemQuoteModel = new QuotationGroupItem(model.Stock);
            var quoteModel = new TableRowQuoteSingleModel(itemQuoteModel);
            pankouPanel.PankouModel = new PankouModel(quoteModel);
        }

        private void orderPanel_PreviewEvent(object sender, EventArgs arg)
        {
            try
            {

                var insStockCols = insPanel.GetInsStocks();
                // With no instruments selected, the tip is shown and the return skips
                // SetAfterPreviewMode below.
                if (insStockCols.Count <= 0)
                {
                    OMsgBoxUtility.ShowTips(this.FindForm(), "请先选择交易品种！", true);
                    return;
                }

                if (insStockCols.Count > 0)
                {
                    var context = new BatchInsPreviewContext { Status = ProcessStatus.None, InsStocks = insStockCols };
                    orderPanel.GeneratePreviewData();
                }
            }
            catch (Exception ex)
            {
                OMsgBoxUtility.ShowException(this.FindForm(), ex, true);
            }
            // This runs after a successful preview and also after an exception has been shown.
            orderPanel.SetAfterPreviewMode();//预览后的交互模式设定
        }
        private void LoadData()
        {
            insPanel.LoadData();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Panel2 is fixed with a minimum of 355 pixels, so resizing the control gives the extra
        /// height to the instrument panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.oSplitContainer1 = new O.BizControl.BaseControl.OSplitContainer();
            this.pankouPanel = new O.BizControl.Derivative.FuturePankouPanel();
            this.oSeparateLabel1 = new O.BizControl.BaseControl.OSeparateLabel();
            this.orderPanel = new FutureInsBatchEntrustPanel();
            this.insPanel = new O.Menu.Ins.DerCommon.FuturePackageInsPanel();
            ((System.ComponentModel.ISupportInitialize)(this.oSplitContainer1)).BeginInit();
            this.oSplitContainer1.Panel1.SuspendLayout();
            this.oSplitContainer1.Panel2.SuspendLayout();
            this.oSplitContainer1.SuspendLayout();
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
            // 
            // oSplitContainer1.Panel1
            // 
            this.oSplitContainer1.Panel1.Controls.Add(this.insPanel);
            //
            // oSplitContainer1.Panel2
            // 
            this.oSplitContainer1.Panel2.Controls.Add(this.orderPanel);
            this.oSplitContainer1.Panel2.Controls.Add(this.oSeparateLabel1);
            this.oSplitContainer1.Panel2.Controls.Add(this.pankouPanel);
            this.oSplitContainer1.Panel2MinSize = 355;
            this.oSplitContainer1.percentPanel1 = new System.Nullable<double>(0D);
            this.oSplitContainer1.Size = new System.Drawing.Size(1347, 659);
            this.oSplitContainer1.SpliterPanelState = HSUCF.Controls.SplitContainer.hsSpliterPanelState.BothPanelShown;
            this.oSplitContainer1.SplitterDistance = 303;
            this.oSplitContainer1.SplitterWidth = 1;
            this.oSplitContainer1.TabIndex = 0;
            // 
            // pankouPanel
            // 
            this.pankouPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pankouPanel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pankouPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.pankouPanel.Location = new System.Drawing.Point(0, 0);
            this.pankouPanel.MinimumSize = new System.Drawing.Size(0, 355);
            this.pankouPanel.Name = "pankouPanel";
            this.pankouPanel.Size = new System.Drawing.Size(222, 355);
            this.pankouPanel.TabIndex = 0;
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
            // orderPanel
            // 
            this.orderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.orderPanel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.orderPanel.Location = new System.Drawing.Point(223, 0);
            this.orderPanel.Name = "orderPanel";
            this.orderPanel.Size = new System.Drawing.Size(1124, 355);
            this.orderPanel.TabIndex = 2;
            //
            // insPanel
            //
            
            this.insPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.insPanel.InsPanelType = InsPanelType.OnlyUnitInsSplit;
            this.insPanel.InsTradeMode = true;
            this.insPanel.Location = new System.Drawing.Point(0, 0);
            this.insPanel.Name = "_insPackage";
            this.insPanel.Size = new System.Drawing.Size(1347, 303);
            this.insPanel.TabIndex = 0;
            // 
            // FutureInsBatchEntrust
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.oSplitContainer1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "FutureInsBatchEntrust";
            this.Size = new System.Drawing.Size(1347, 659);
            this.oSplitContainer1.Panel1.ResumeLayout(false);
            this.oSplitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.oSplitContainer1)).EndInit();
            this.oSplitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private IContainer components;

        private OSplitContainer oSplitContainer1;
        private OSeparateLabel oSeparateLabel1;
        private FuturePankouPanel pankouPanel;
        private FutureInsBatchEntrustPanel orderPanel;
        private FuturePackageInsPanel insPanel;
    }

}
