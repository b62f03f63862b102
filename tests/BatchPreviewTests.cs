/*
 * Drives the batch entrust preview through the view's private controls. Each test opens
 * FutureInsBatchEntrust, selects instruction stocks in its insPanel by InsStockId, sets the
 * panel's price, lots and limit options, clicks 预览 and reads the view models back from
 * grv_Preview. Assertions check those rows, the sums of BatchInsPreviewContext.Instance and the
 * total labels, and AssertTotals holds all three to the ticked rows. btnPreview is disabled while
 * previewing, so each further preview in a test comes after Cancel. Where a case needs data the
 * stock list lacks, the test first edits StubServer's quotes or cache in place.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using HSUCF.Controls;
using O.BizCommon.DerCache;
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.DerCommon;
using O.Menu.Ins.DerCommon;
using O.Stubs;
using Xunit;

namespace O.Menu.Trade.FutureIns.Tests
{
    /// <summary>The batch entrust preview (FutureInsBatchEntrust + FutureInsBatchEntrustPanel).</summary>
    public class BatchPreviewTests
    {
        // Instruction stocks of stubs/data: IF2412 buys with 9 (50021), 6 (50011) and 3 (50031) lots left,
        // cu2501 sell 5 left (50041), m2505 sell 100 left (50051), sc2502 buy 4 left (50071), nothing left (50091, 50101).

        static FutureInsBatchEntrustPanel Open(out FutureInsBatchEntrust view)
        {
            view = (FutureInsBatchEntrust)Ui.Open("FutureInsBatchEntrust");
            // The settings, buttons, total labels and preview grid all sit on this orderPanel
            // field, while the instruction list and order book are fields of the view itself.
            return Ui.Field<FutureInsBatchEntrustPanel>(view, "orderPanel");
        }

        /// <summary>
        /// F only passes the panel and a field name on to Ui.Field, which shortens the many control
        /// lookups below.
        /// </summary>
        static T F<T>(FutureInsBatchEntrustPanel panel, string name) { return Ui.Field<T>(panel, name); }

        /// <summary>Selects the instruction stocks in the list, clicks 预览 and waits for the rows.</summary>
        static List<InsEntrustBatchPreviewViewModel> Preview(FutureInsBatchEntrust view, FutureInsBatchEntrustPanel panel, params int[] insStockIds)
        {
            var ins = Ui.Field<FuturePackageInsPanel>(view, "insPanel");
            // Rows are chosen by their index in the list's DataSource, matched on InsStockId. An
            // id that the list does not hold, such as 50012 before LoadData, selects nothing.
            ins.SelectRows(ins.DataSource.Select((r, i) => new { r, i })
                .Where(x => insStockIds.Contains(((FuturePackageInsViewEntity)x.r).InsStockId)).Select(x => x.i).ToArray());
            bool done = false;
            // done becomes true only when the panel raises AfterPreviewEvent, and the check below
            // is made on this flag rather than on the click returning.
            System.Action after = () => done = true;
            panel.AfterPreviewEvent += after;
            F<OFlatButtonH30>(panel, "btnPreview").PerformClick();
            Assert.True(Ui.Until(() => done));
            // Unsubscribing keeps handlers from earlier calls from piling up on the panel across
            // the several previews of one test.
            panel.AfterPreviewEvent -= after;
            var grid = F<GridView>(panel, "grv_Preview");
            // Rows are read in the grid's order, not in the order of insStockIds. For example,
            // 50021, 50041, 50011 come back as cu2501, then IF2412 with 9 lots, then IF2412 with
            // 6.
            return Enumerable.Range(0, grid.RowCount).Select(i => (InsEntrustBatchPreviewViewModel)grid.GetRow(i)).ToList();
        }

        /// <summary>
        /// Takes indexes and percentages as a user enters them, and the panel turns them into its
        /// own values. For example, 1, 1.5, 1, 7, 1 become Ask, PriceRate 1.015, Amount, AmountRate
        /// 0.07 and OutPriceSpecified. Price index 0, 1 and 2 take the last price, ask 1 and bid 1.
        /// Amount index 0 is a ratio of what is left and 1 is fixed lots. outPrice 0 keeps a price
        /// beyond the limits, and 1 sets it to the limit.
        /// </summary>
        static void Settings(FutureInsBatchEntrustPanel panel, int priceType, decimal priceRatio, int amountType, decimal amountRatio, int outPrice)
        {
            F<OLabelComboBox>(panel, "cmb_EntPriceType").ItemIndex = priceType;
            F<OLabelNumericUpDown>(panel, "num_PriceRatio").Value = priceRatio;
            F<OLabelComboBox>(panel, "cmb_EntAmountDesType").ItemIndex = amountType;
            F<OLabelNumericUpDown>(panel, "num_AmountRatio").Value = amountRatio;
            F<OLabelComboBox>(panel, "cmb_OutPriceLimitOption").ItemIndex = outPrice;
        }

        /// <summary>
        /// Cancel ends the preview but keeps the settings, so a loop can change one setting and
        /// preview again.
        /// </summary>
        static void Cancel(FutureInsBatchEntrustPanel panel) { F<OFlatButtonH30>(panel, "btnCancel").PerformClick(); }

        /// <summary>
        /// Gives the balance labels' text, e.g. 1875000 becomes "1,875,000.00元" in a culture that
        /// groups digits with commas.
        /// </summary>
        static string Balance(decimal v) { return v.ToString("N2") + "元"; }

        /// <summary>The context's totals and the labels equal the ticked rows' lots and values per side.</summary>
        static void AssertTotals(FutureInsBatchEntrustPanel panel, decimal buyLots, decimal buyBalance, decimal sellLots, decimal sellBalance)
        {
            var ctx = BatchInsPreviewContext.Instance;
            var ticked = ctx.PreviewResults.Where(r => r.Select).ToList();
            // The ticked rows' own ContractValue sums are checked too, so a context sum that
            // matches the labels but not the rows still fails.
            Assert.Equal(buyBalance, ticked.Where(r => r.Buysell == BuySell.Buy).Sum(r => r.ContractValue));
            Assert.Equal(sellBalance, ticked.Where(r => r.Buysell == BuySell.Sell).Sum(r => r.ContractValue));
            Assert.Equal(new[] { buyLots, buyBalance, sellLots, sellBalance }, new[] { ctx.SumBuyAmount, ctx.SumBuyBalance, ctx.SumSellAmount, ctx.SumSellBalance });
            Assert.Equal(Balance(buyBalance), F<OLabelTextBox>(panel, "lblTotalBuyBalance").Value);
            Assert.Equal(Balance(sellBalance), F<OLabelTextBox>(panel, "lblTotalSellBalance").Value);
            // Lot labels use N0 and 手, e.g. 15 lots show as "15手".
            Assert.Equal(buyLots.ToString("N0") + "手", F<OLabelTextBox>(panel, "lblTotalBuyAmount").Value);
            Assert.Equal(sellLots.ToString("N0") + "手", F<OLabelTextBox>(panel, "lblTotalSellAmount").Value);
        }

        /// <summary>
        /// ContractValue is price × lots × the contract multiplier: IF2412 gives 3500 × 9 × 300 =
        /// 9450000, and cu2501 gives 75000 × 5 × 5 = 1875000. Every row starts ticked, so the buy
        /// side totals 9 + 6 = 15 lots and 9450000 + 6300000 = 15750000.
        /// </summary>
        [Fact]
        public void Preview_of_selected_instructions_shows_one_row_per_instruction_stock_and_the_buy_sell_totals()
        {
            Ui.Run(() =>
            {
                FutureInsBatchEntrust view;
                var panel = Open(out view);
                var rows = Preview(view, panel, 50021, 50041, 50011);

                // The strings keep each decimal's scale as computed, so IF2412 prints "3500.0" and
                // "9450000.0" while cu2501 prints "75000". A change in how prices are rounded can
                // therefore fail this line even when the values are equal.
                Assert.Equal(new[] { "cu2501 Sell 75000 5 1875000", "IF2412 Buy 3500.0 9 9450000.0", "IF2412 Buy 3500.0 6 6300000.0" },
                    rows.Select(r => string.Join(" ", r.ReportCode, r.Buysell == BuySell.Buy ? "Buy" : "Sell", r.EntrustPrice, r.EntrustAmount, r.ContractValue)));
                Assert.True(rows.All(r => r.Select));
                AssertTotals(panel, 15, 15750000, 5, 1875000);
                // two contracts: the lot totals are hidden, the balances shown
                Assert.False(F<OLabelTextBox>(panel, "lblTotalBuyAmount").Visible);
                Assert.True(F<OLabelTextBox>(panel, "lblTotalBuyBalance").Visible);
                // While previewing, the grid is shown and 预览 is disabled until Cancel.
                Assert.True(panel.IsPreviewing);
                Assert.True(F<Control>(panel, "grc_Preview").Visible);
                Assert.False(F<OFlatButtonH30>(panel, "btnPreview").Enabled);
            });
        }

        /// <summary>
        /// Each price is the base × (1 + ratio/100), rounded to the nearest tick. IF2412 last 3500
        /// × 1.0123 = 3543.05, which becomes 3543.0 on tick 0.2; ask 3500.2 gives 3543.25, which
        /// becomes 3543.2. m2505 2750 gives 2783.825, which becomes 2784, and sc2502 560.5 gives
        /// 567.394, which becomes 567.4.
        /// </summary>
        [Fact]
        public void Price_is_the_last_ask1_or_bid1_price_times_the_ratio_on_the_contracts_tick()
        {
            Ui.Run(() =>
            {
                FutureInsBatchEntrust view;
                var panel = Open(out view);
                // IF2412 tick 0.2 (last 3500, ask 3500.2, bid 3499.8), m2505 tick 1 (2750/2751/2749),
                // sc2502 tick 0.1 (560.5/560.6/560.4); ratio +1.23%
                var expected = new[]
                {
                    new[] { 3543.0m, 2784m, 567.4m },  // Normal: last
                    new[] { 3543.2m, 2785m, 567.5m },  // Ask: ask 1
                    new[] { 3542.8m, 2783m, 567.3m },  // Bid: bid 1
                };
                for (int type = 0; type < 3; type++)
                {
                    // Amount index 0 with 100% takes every lot left and outPrice 0 keeps
                    // out-of-limit prices, so only the price type varies between passes.
                    Settings(panel, type, 1.23m, 0, 100, 0);
                    var rows = Preview(view, panel, 50021, 50051, 50071);
                    // The rows come back as sc2502, m2505, IF2412, the reverse of the column order
                    // in expected, hence Reverse below.
                    Assert.Equal(new[] { "sc2502", "m2505", "IF2412" }, rows.Select(r => r.ReportCode));
                    Assert.Equal(expected[type].Reverse(), rows.Select(r => r.EntrustPrice));
                    Cancel(panel);
                }
            });
        }

        /// <summary>
        /// Type 0 with ratio 100% prices at 3500 × 2 = 7000, above limit-up 3839. Type 2 with ratio
        /// 0 takes the changed bid 1 of 3000, below limit-down 3141. Option 1 moves each price to
        /// the limit it crosses, and option 0 leaves it as computed.
        /// </summary>
        [Fact]
        public void A_price_beyond_the_day_limits_is_set_to_the_limit_with_OutPriceSpecified_and_kept_with_OutPriceIgnore()
        {
            Ui.Run(() =>
            {
                FutureInsBatchEntrust view;
                var panel = Open(out view);
                // IF2412 limits 3141..3839: last 3500 +100% is above limit-up; a stale bid 1 below limit-down
                StubServer.Quotes.First(q => q.ReportCode == "IF2412").BidPrice1 = 3000;
                var cases = new[]
                {
                    new { type = 0, ratio = 100m, option = 1, price = 3839m },
                    new { type = 0, ratio = 100m, option = 0, price = 7000m },
                    new { type = 2, ratio = 0m, option = 1, price = 3141m },
                    new { type = 2, ratio = 0m, option = 0, price = 3000m },
                };
                foreach (var c in cases)
                {
                    Settings(panel, c.type, c.ratio, 0, 100, c.option);
                    Assert.Equal(c.price, Preview(view, panel, 50021).Single().EntrustPrice);
                    Cancel(panel);
                }
            });
        }

        /// <summary>
        /// Scale 50% of 100, 3 and 9 lots gives 50, 1.5 and 4.5, cut down to 50, 1 and 4. Fixed 7
        /// lots gives 7, min(7, 3) = 3, and 7.
        /// </summary>
        [Fact]
        public void Lots_are_a_ratio_of_what_is_left_down_to_whole_lots_or_fixed_lots_capped_at_what_is_left()
        {
            Ui.Run(() =>
            {
                FutureInsBatchEntrust view;
                var panel = Open(out view);
                // left: m2505 100, IF2412 3 (50031) and 9 (50021)
                Settings(panel, 0, 0, 0, 50, 0);
                Assert.Equal(new[] { 50m, 1m, 4m }, Preview(view, panel, 50051, 50031, 50021).Select(r => r.EntrustAmount));
                Cancel(panel);
                Settings(panel, 0, 0, 1, 7, 0);
                Assert.Equal(new[] { 7m, 3m, 7m }, Preview(view, panel, 50051, 50031, 50021).Select(r => r.EntrustAmount));
            });
        }

        /// <summary>
        /// 50091 and 50101 have nothing left, and 50012 carries a spread code with no futures
        /// contract. Skipping all three still leaves Status at Success, and only 50021 yields a
        /// row.
        /// </summary>
        [Fact]
        public void Instruction_stocks_with_nothing_left_or_no_valid_futures_contract_are_left_out()
        {
            Ui.Run(() =>
            {
                FutureInsBatchEntrust view;
                var panel = Open(out view);
                // an arbitrage code is a stock of the cache but no futures contract
                StubServer.DerCache.DerInsStock.Add(new DerInsStockCache { InsStockId = 50012, InsId = 5001, FundId = 101, AssetId = 1011, CombiId = 10111, ReportCode = "SP m2505&m2509", MarketNo = 4, EntrustDirection = 32, InvestType = '1', InsAmount = 5 });
                // LoadData re-reads the cache so the list holds the added 50012; without it,
                // Preview could not select that stock.
                Ui.Field<FuturePackageInsPanel>(view, "insPanel").LoadData();
                var rows = Preview(view, panel, 50091, 50101, 50012, 50021);
                Assert.Equal(ProcessStatus.Success, BatchInsPreviewContext.Instance.Status);
                Assert.Equal(new[] { "IF2412 9" }, rows.Select(r => r.ReportCode + " " + r.EntrustAmount));
            });
        }

        /// <summary>
        /// Pricing row 1 at 3510 gives 3510 × 9 × 300 = 9477000. Then 4 lots on row 2 give 4 × 3500
        /// × 300 = 4200000 and 9 + 4 = 13 buy lots. Row 0 at 3 lots and 75100 gives 3 × 75100 × 5 =
        /// 1126500, and the buys come to 9477000 + 6300000 = 15777000.
        /// </summary>
        [Fact]
        public void Totals_follow_a_price_edit_a_lots_edit_and_a_row_ticked_off_and_on()
        {
            Ui.Run(() =>
            {
                FutureInsBatchEntrust view;
                var panel = Open(out view);
                Preview(view, panel, 50021, 50041, 50011); // rows: cu2501 sell 5 @75000 (x5), IF2412 buy 9 and 6 @3500 (x300)
                var grid = F<GridView>(panel, "grv_Preview");

                grid.EditCell(1, "EntrustPrice", 3510m);
                AssertTotals(panel, 15, 9477000 + 6300000, 5, 1875000);
                grid.EditCell(2, "EntrustAmount", 4m);
                AssertTotals(panel, 13, 9477000 + 4200000, 5, 1875000);
                grid.EditCell(2, "EntrustAmount", 50m); // more than is left: the editor stops at 6
                AssertTotals(panel, 15, 9477000 + 6300000, 5, 1875000);
                grid.EditCell(0, "EntrustAmount", 3m);
                grid.EditCell(0, "EntrustPrice", 75100m);
                AssertTotals(panel, 15, 15777000, 3, 1126500);

                // Ticking row 0 off clears only the sell side. Ticking row 1 off then leaves row
                // 2's 6 lots and 6300000 on the buy side.
                grid.EditCell(0, "Select", false);
                AssertTotals(panel, 15, 15777000, 0, 0);
                grid.EditCell(1, "Select", false);
                AssertTotals(panel, 6, 6300000, 0, 0);
                grid.EditCell(0, "Select", true);
                AssertTotals(panel, 6, 6300000, 3, 1126500);

                // A row edited while ticked off counts only once it is ticked on again.
                grid.EditCell(2, "Select", false);
                grid.EditCell(2, "EntrustAmount", 4m);
                AssertTotals(panel, 0, 0, 3, 1126500);
                grid.EditCell(2, "Select", true);
                AssertTotals(panel, 4, 4200000, 3, 1126500);
            });
        }

        /// <summary>
        /// A book click prices every preview row of the contract shown, here both IF2412 rows, and
        /// leaves other contracts' rows alone. The totals still count only ticked rows, so with
        /// cu2501 off the sell side is 0 and the buy side is 3500.6 × 15 × 300.
        /// </summary>
        [Fact]
        public void An_order_book_click_prices_the_rows_of_the_contract_shown_and_only_while_previewing()
        {
            Ui.Run(() =>
            {
                FutureInsBatchEntrust view;
                var panel = Open(out view);
                var rows = Preview(view, panel, 50021, 50041, 50011);
                var grid = F<GridView>(panel, "grv_Preview");
                var book = Ui.Field<FuturePankouPanel>(view, "pankouPanel");

                grid.EditCell(0, "Select", false); // cu2501 ticked off: the rebuilt totals leave it out
                grid.FocusedRowHandle = 1; // an IF2412 row: the book shows IF2412
                Assert.Equal("IF2412", book.PankouModel.Contract.ReportCode);
                book.ClickPrice(BuySell.卖出, 3); // ask 3: 3500.6
                Assert.Equal(new[] { 75000m, 3500.6m, 3500.6m }, rows.Select(r => r.EntrustPrice));
                // The grid cell is checked as well as the view model, so the shown value must
                // follow the change too.
                Assert.Equal(3500.6m, grid.GridControl.Grid.Rows[2].Cells["EntrustPrice"].Value);
                AssertTotals(panel, 15, 3500.6m * 15 * 300, 0, 0);

                grid.FocusedRowHandle = 0;
                grid.EditCell(0, "Select", true);
                // With row 0 focused the book shows cu2501, so this click reprices only that row,
                // and its sell total becomes 74990 × 5 × 5 = 1874750.
                book.ClickPrice(BuySell.买入, 1); // cu2501 bid 1: 74990
                Assert.Equal(new[] { 74990m, 3500.6m, 3500.6m }, rows.Select(r => r.EntrustPrice));
                AssertTotals(panel, 15, 3500.6m * 15 * 300, 5, 74990m * 5 * 5);

                Cancel(panel);
                // After Cancel, the click must leave the earlier row objects unchanged, so a click
                // outside previewing sets no price.
                book.ClickPrice(BuySell.卖出, 1);
                Assert.Equal(new[] { 74990m, 3500.6m, 3500.6m }, rows.Select(r => r.EntrustPrice));
            });
        }

        /// <summary>
        /// Cancel keeps the settings as the panel's values, e.g. a ratio of 1.5% becomes PriceRate
        /// 1.015 and 7 fixed lots become AmountRate 0.07. btnReset then returns them to Normal,
        /// 1.0, Scale, 1.0 and OutPriceIgnore.
        /// </summary>
        [Fact]
        public void Preview_needs_a_selection_and_cancel_goes_back_to_the_settings_which_reset_restores()
        {
            Ui.Run(() =>
            {
                FutureInsBatchEntrust view;
                var panel = Open(out view);
                var preview = F<OFlatButtonH30>(panel, "btnPreview");
                // Clicked directly rather than through Preview, because nothing is selected and
                // there are no rows to wait for.
                preview.PerformClick();
                Assert.Equal("请先选择交易品种！", Ui.Shown.Single(s => s.Key == "ShowTips").Value);
                Assert.False(panel.IsPreviewing);

                Settings(panel, 1, 1.5m, 1, 7, 1);
                Preview(view, panel, 50021);
                Assert.True(F<OLabelComboBox>(panel, "cmb_EntPriceType").ReadOnly);
                Assert.False(F<OFlatButtonH30>(panel, "btnReset").Enabled);

                Cancel(panel);
                Assert.False(panel.IsPreviewing);
                Assert.Equal(0, F<GridView>(panel, "grv_Preview").RowCount);
                Assert.False(F<Control>(panel, "grc_Preview").Visible);
                Assert.True(preview.Enabled);
                Assert.False(F<OLabelComboBox>(panel, "cmb_EntPriceType").ReadOnly);
                // PriceRate and AmountRate are doubles compared exactly inside object arrays, so
                // they are first rounded to 6 places. The reset values of 1.0 need no rounding.
                Assert.Equal(new object[] { PriceType.Ask, 1.015, BatchEntrustAmountType.Amount, 0.07, BatchEntrustOutPriceLimitOption.OutPriceSpecified },
                    new object[] { panel.PriceType, System.Math.Round(panel.PriceRate, 6), panel.AmountType, System.Math.Round(panel.AmountRate, 6), panel.OutPriceLimitOption });

                F<OFlatButtonH30>(panel, "btnReset").PerformClick();
                Assert.Equal(new object[] { PriceType.Normal, 1.0, BatchEntrustAmountType.Scale, 1.0, BatchEntrustOutPriceLimitOption.OutPriceIgnore },
                    new object[] { panel.PriceType, panel.PriceRate, panel.AmountType, panel.AmountRate, panel.OutPriceLimitOption });
            });
        }
    }
}
