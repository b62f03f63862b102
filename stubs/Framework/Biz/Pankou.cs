// Stand-in for the trading client's framework: the futures order book (FuturePankouPanel, PankouModel) of O.BizControl.Derivative.
using System;
using System.Drawing;
using System.Windows.Forms;
using O.BizCommon.Cache;
using O.BizCommon.H5Service;
using O.BizControl.BaseControl;
using O.DerCommon;

namespace O.BizControl.Derivative
{
    /// <summary>The order book's subject: a quote row of one contract.</summary>
    public partial class PankouModel
    {
        public PankouModel(TableRowQuoteSingleModel quoteModel)
        {
            QuoteModel = quoteModel;
        }

        public TableRowQuoteSingleModel QuoteModel { get; private set; }

        /// <summary>The contract shown, null when the chain is incomplete.</summary>
        public IStockCache Contract
        {
            get { return QuoteModel == null || QuoteModel.QuoteGroupItem == null ? null : QuoteModel.QuoteGroupItem.StandardContract; }
        }
    }

    /// <summary>
    /// The five ask and five bid levels (price, lots) of PankouModel's contract from the FutureH5Helper
    /// quotes, with the last and limit prices. Clicking a level's price raises PanKouPriceClickEvent,
    /// its lots PanKouAmountClickEvent, with the side of that level (ask: 卖出, bid: 买入).
    /// </summary>
    public partial class FuturePankouPanel : OUserControl
    {
        public delegate void PanKouPriceClickDel(ContractType contractType, double price, BuySell buySell);
        public delegate void PanKouAmountClickDel(ContractType contractType, long amount, BuySell buySell);

        private readonly Label _title = new Label { Dock = DockStyle.Top, Height = 40, TextAlign = ContentAlignment.MiddleCenter };
        private readonly TableLayoutPanel _table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 10 };
        private PankouModel _model;
        private bool _inited;

        public FuturePankouPanel()
        {
            for (int row = 0; row < 10; row++)
            {
                // rows 0-4: ask 5..1, rows 5-9: bid 1..5
                BuySell side = row < 5 ? BuySell.卖出 : BuySell.买入;
                int level = row < 5 ? 5 - row : row - 4;
                _table.Controls.Add(new Label { Text = (row < 5 ? "卖" : "买") + level, AutoSize = true }, 0, row);
                var price = new Label { AutoSize = true, Cursor = Cursors.Hand, ForeColor = Color.OrangeRed };
                var amount = new Label { AutoSize = true, Cursor = Cursors.Hand };
                price.Click += (s, e) => ClickPrice(side, level);
                amount.Click += (s, e) => ClickAmount(side, level);
                _table.Controls.Add(price, 1, row);
                _table.Controls.Add(amount, 2, row);
            }
            Controls.Add(_table);
            Controls.Add(_title);
            Size = new Size(222, 355);
            ShowQuote();
        }

        public event PanKouPriceClickDel PanKouPriceClickEvent;
        public event PanKouAmountClickDel PanKouAmountClickEvent;

        public PankouModel PankouModel
        {
            get { return _model; }
            set
            {
                _model = value;
                ShowQuote();
            }
        }

        /// <summary>Starts following the quotes while the panel is shown.</summary>
        public void Init()
        {
            if (!_inited && !O.Common.Public.FormHelper.IsDesignMode())
                RegisterVisibleAutoRunHandler(ShowQuote, 500, true);
            _inited = true;
        }

        /// <summary>A click on the price of a level (side 卖出: ask, 买入: bid; level 1-5).</summary>
        public void ClickPrice(BuySell side, int level)
        {
            var q = Quote();
            if (q != null && PanKouPriceClickEvent != null)
                PanKouPriceClickEvent(ContractType.期货合约, Price(q, side, level), side);
        }

        /// <summary>A click on the lots of a level (side 卖出: ask, 买入: bid; level 1-5).</summary>
        public void ClickAmount(BuySell side, int level)
        {
            var q = Quote();
            if (q != null && PanKouAmountClickEvent != null)
                PanKouAmountClickEvent(ContractType.期货合约, Amount(q, side, level), side);
        }

        private IQuotationCache Quote()
        {
            var stock = _model == null ? null : _model.Contract;
            return stock == null ? null : FutureH5Helper.GetHelper().GetH5Quote(stock.ReportCode, stock.MarketNo);
        }

        private static double Price(IQuotationCache q, BuySell side, int level)
        {
            var prices = side == BuySell.卖出
                ? new[] { q.AskPrice1, q.AskPrice2, q.AskPrice3, q.AskPrice4, q.AskPrice5 }
                : new[] { q.BidPrice1, q.BidPrice2, q.BidPrice3, q.BidPrice4, q.BidPrice5 };
            return prices[level - 1];
        }

        private static long Amount(IQuotationCache q, BuySell side, int level)
        {
            var amounts = side == BuySell.卖出
                ? new[] { q.AskAmount1, q.AskAmount2, q.AskAmount3, q.AskAmount4, q.AskAmount5 }
                : new[] { q.BidAmount1, q.BidAmount2, q.BidAmount3, q.BidAmount4, q.BidAmount5 };
            return amounts[level - 1];
        }

        private void ShowQuote()
        {
            IQuotationCache q = null;
            try { q = Quote(); }
            catch (InvalidOperationException) { }
            var stock = _model == null ? null : _model.Contract;
            _title.Text = stock == null ? "-" : string.Format("{0} {1}\r\n最新 {2}  涨停 {3}  跌停 {4}", stock.ReportCode, stock.StockName,
                q == null ? "-" : q.LastPrice.ToString(), q == null ? "-" : q.UplimitedPrice.ToString(), q == null ? "-" : q.DownlimitedPrice.ToString());
            for (int row = 0; row < 10; row++)
            {
                BuySell side = row < 5 ? BuySell.卖出 : BuySell.买入;
                int level = row < 5 ? 5 - row : row - 4;
                _table.GetControlFromPosition(1, row).Text = q == null ? "-" : Price(q, side, level).ToString();
                _table.GetControlFromPosition(2, row).Text = q == null ? "-" : Amount(q, side, level).ToString();
            }
        }
    }
}
