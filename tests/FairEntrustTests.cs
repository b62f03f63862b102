/*
 * Drives the futures instruction trade view through UI stubs and checks its 平仓确认, 委托查询 and 成交查询
 * tabs against the stub server's caches. Each test opens the view and selects a tab so that its
 * panel gets built. It then reaches private controls through Ui.Field to pick instruction rows,
 * set lots, price and modes, and click buttons. Tests that place orders take LastEntrustNo first
 * and then compare EntrustsAfter it, so only the entrusts created by the click count. Dialogs are
 * read back from Ui.Shown by kind and answered through the Ui.Answer hook; Run pins the options
 * that the expected lot counts depend on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using O.BizCommon.Cache;
using O.BizCommon.DerCache;
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.BizControl.GridControls;
using O.DerCommon;
using O.Menu.Ins.DerCommon;
using O.Stubs;
using Xunit;

namespace O.Menu.Trade.FutureIns.Tests
{
    /// <summary>
    /// 平仓确认, 委托查询 and 成交查询. IF2412 buy-open rows left to entrust:
    /// 50131 (ins 5013) 1, 50031 (5003) 3, 50021 (5002) 9, 50011 (5001) 6 lots, priced 3480 at most.
    /// </summary>
    public class FairEntrustTests
    {
        /// <summary>
        /// The four preview rows of IF2412 in a fixed order. Lots returns lots in this order, so
        /// expected arrays line up as 1, 3, 9 and 6 lots, 19 in all.
        /// </summary>
        static readonly int[] IfRows = { 50131, 50031, 50021, 50011 };

        /// <summary>Runs the body with the fair options it relies on, and puts them back after.</summary>
        static void Run(Action body)
        {
            // The current values are read before Ui.Run, so the finally block puts back exactly
            // what was set before, even when an assertion in body throws.
            var p = FutureInsParam.Intance;
            var mode = p.EntrustFloatInMultiTrade;
            var type = p.InsAmountType;
            var confirm = p.下单前是否需要二次确认;
            Ui.Run(() =>
            {
                try
                {
                    // 舍去 with 张数 makes the default expectations floored lot counts: 10 lots of 19
                    // give 0, 1, 4 and 3 in IfRows order.
                    p.EntrustFloatInMultiTrade = EntrustNumFloat.舍去;
                    p.InsAmountType = InsAmountType.张数;
                    // With this on, an order click passes a confirmation, whose rows the zero-lot
                    // test captures through Ui.Answer.
                    p.下单前是否需要二次确认 = true;
                    body();
                }
                finally
                {
                    p.EntrustFloatInMultiTrade = mode;
                    p.InsAmountType = type;
                    p.下单前是否需要二次确认 = confirm;
                }
            });
        }

        /// <summary>
        /// Selecting the page is what makes the view build the panel, and Pump lets that finish
        /// before the private field is read. MenuTests shows these fields stay null until their tab
        /// is chosen.
        /// </summary>
        static Control OpenTab(int index, string field)
        {
            var view = (FutureInsTradeView)Ui.Open("FutureInsTradeView");
            var pg = Ui.Field<ODevTabControl>(view, "pg");
            pg.SelectedTabPage = (XtraTabPage)pg.TabPages[index];
            Ui.Pump();
            return Ui.Field<Control>(view, field);
        }

        static FutureInsFairEntrust OpenFair()
        {
            // Tab 1 is 平仓确认.
            return (FutureInsFairEntrust)OpenTab(1, "_fairEntrustPanel");
        }

        /// <summary>Selects the instruction rows of these instruction stocks and double-clicks the last.</summary>
        static FutureFairEntrustPanel Preview(FutureInsFairEntrust fair, params int[] insStockIds)
        {
            // Row indexes come from the grid's current data source, so every id must be present;
            // FindIndex gives -1 for an id that is not.
            var ins = Ui.Field<FuturePackageInsPanel>(fair, "insPanel");
            var rows = ins.DataSource.Cast<FuturePackageInsViewEntity>().ToList();
            int[] idx = insStockIds.Select(id => rows.FindIndex(r => r.InsStockId == id)).ToArray();
            ins.SelectRows(idx);
            // Double-clicking the last selected row asks for the preview, and Pump(100) gives it
            // time before orderPanel is read.
            ins.DoubleClickRow(idx.Last());
            Ui.Pump(100);
            return Ui.Field<FutureFairEntrustPanel>(fair, "orderPanel");
        }

        static List<InsEntrustPreviewViewModel> Rows(FutureFairEntrustPanel panel)
        {
            // Reads the preview grid's data source directly; the cast expects a List of preview
            // view models.
            return (List<InsEntrustPreviewViewModel>)Ui.Field<OGridControl>(panel, "grc_InsEntPreview").DataSource;
        }

        /// <summary>The preview's lots in the order of the given instruction stocks.</summary>
        static double[] Lots(FutureFairEntrustPanel panel, params int[] insStockIds)
        {
            var rows = Rows(panel);
            // Single fails the test if an id is missing from the preview or appears twice, so each
            // position in the result belongs to exactly one row.
            return insStockIds.Select(id => rows.Single(r => r.InsStock.InsStockId == id).EntrustAmount).ToArray();
        }

        static OLabelNumericUpDown Num(FutureFairEntrustPanel panel, string name)
        {
            return Ui.Field<OLabelNumericUpDown>(panel, name);
        }

        static void Click(FutureFairEntrustPanel panel, string button)
        {
            // PerformClick fires the button as a user click would, and the pump lets the resulting
            // work finish before any assertion.
            Ui.Field<OFlatButtonH30>(panel, button).PerformClick();
            Ui.Pump(100);
        }

        static string Label(FutureFairEntrustPanel panel, string name)
        {
            return Ui.Field<OLabel>(panel, name).Text;
        }

        static List<IFutureEntrustCache> EntrustsAfter(int entrustNo)
        {
            // Entrust numbers above the snapshot taken by LastEntrustNo are the ones a click
            // created; ordering by number keeps the results stable.
            return StubServer.DerCache.FutureEntrust.GetAll().Where(e => e.EntrustNo > entrustNo).OrderBy(e => e.EntrustNo).ToList();
        }

        static int LastEntrustNo()
        {
            return StubServer.DerCache.FutureEntrust.GetAll().Max(e => e.EntrustNo);
        }

        static List<string> Tips()
        {
            // Each ShowTips entry holds its message as a string.
            return Ui.Shown.Where(s => s.Key == "ShowTips").Select(s => (string)s.Value).ToList();
        }

        /// <summary>
        /// What a cleared 平仓确认 form looks like: no preview context, no rows, a count of 0, no
        /// contract, and zero lots and price.
        /// </summary>
        static void AssertCleared(FutureFairEntrustPanel panel)
        {
            Assert.Null(FairInsPreviewContext.Instance);
            Assert.Empty(Rows(panel));
            Assert.Equal("预计委托0条", Label(panel, "lblCount"));
            Assert.Null(Ui.Field<ComboFuturesContract>(panel, "cmb_Contract").StandardContract);
            Assert.Equal(0m, Num(panel, "num_EntrustAmount").Value);
            Assert.Equal(0m, Num(panel, "num_EntrustPrice").Value);
        }

        // ---- 平仓确认 ----

        [Fact]
        public void FairEntrust_double_click_previews_the_contracts_instructions_and_orders_one_entrust_per_row_on_interface_61()
        {
            Run(() =>
            {
                var fair = OpenFair();
                int last = LastEntrustNo();
                // Three of IF2412's instructions are selected, yet the preview holds all four rows
                // of the contract, 50131 included.
                var panel = Preview(fair, 50011, 50021, 50031);

                Assert.Equal(IfRows.OrderBy(i => i), Rows(panel).Select(r => r.InsStock.InsStockId).OrderBy(i => i));
                // With no lots entered, each row gets all it has left.
                Assert.Equal(new[] { 1.0, 3, 9, 6 }, Lots(panel, IfRows));
                Assert.Equal(3480m, Num(panel, "num_EntrustPrice").Value);
                Assert.Equal("IF2412", Ui.Field<FuturePankouPanel>(fair, "pankouPanel").PankouModel.Contract.ReportCode);
                // marked viewed ('1'): the selected instructions and the others of the preview
                Assert.True(Ui.Until(() => StubServer.DerCache.DerIns.GetAll().Where(i => i.InsId == 5001 || i.InsId == 5013).All(i => i.NewinsFlag == '1')));

                // The placed entrusts follow the preview: one per row, interface 61, price 3480,
                // and 1 + 3 + 9 + 6 = 19 lots.
                Click(panel, "btnOrder");
                var placed = EntrustsAfter(last);
                Assert.Equal(IfRows.OrderBy(i => i), placed.Select(e => e.InsStockId).OrderBy(i => i));
                Assert.All(placed, e => Assert.Equal(61, e.TradeInterfaceType));
                Assert.All(placed, e => Assert.Equal(3480.0, e.EntrustPrice));
                Assert.Equal(19.0, placed.Sum(e => e.EntrustAmount));
            });
        }

        // ---- 委托查询 ----

        [Fact]
        public void EntrustQuery_shows_the_traders_interface_30_and_61_entrusts_in_shown_statuses_except_spot_and_arbitrage_contracts()
        {
            // No Run here, because the query tab does not depend on the fair options.
            Ui.Run(() =>
            {
                var tab = OpenTab(2, "_entrustsPanel");
                var grid = Ui.Field<EntrustTreeQueryPanel>(tab, "entQryPanel");
                // 70007/70010 other trader, 70008 arbitrage contract (61), 70009 interface 1
                Assert.Equal(new[] { 70011, 70006, 70005, 70004, 70003, 70002, 70001 }, grid.ShownRows.Select(e => e.EntrustNo));

                // XS2412 is registered as stock type 60, which the deal test pins as
                // InnerStockType.期货现货, so an entrust on it is on a spot contract.
                StubServer.Cache.Stock.Add(new StockCache { ReportCode = "XS2412", MarketNo = 7, StockType = 60 });
                // Builds an entrust of trader 1001 on market 7 and adds it to the stub cache; only
                // number, code, status and interface vary.
                Func<int, string, char, int, FutureEntrustCache> add = (no, code, status, iface) =>
                {
                    var e = new FutureEntrustCache { EntrustNo = no, OperatorNo = 1001, ReportCode = code, MarketNo = 7, EntrustStatus = status, TradeInterfaceType = iface };
                    StubServer.DerCache.FutureEntrust.Add(e);
                    return e;
                };
                // Of the four, only 90001 meets every rule: 90002 has status '0', 90003 is on the
                // spot contract and 90004 uses interface 1.
                add(90001, "IF2412", 'a', 61);
                add(90002, "IF2412", '0', 30);
                add(90003, "XS2412", '4', 30);
                add(90004, "IF2412", '4', 1);
                ((FutureInsTradeEntrust)tab).AsyncRefreshData();
                // The pump lets the refresh reach the grid before ShownRows is read.
                Ui.Pump(100);
                Assert.Contains(90001, grid.ShownRows.Select(e => e.EntrustNo));
                Assert.DoesNotContain(grid.ShownRows, e => e.EntrustNo > 90001);
            });
        }

        [Fact]
        public void EntrustQuery_takes_its_cancel_and_modify_options_from_the_saved_options_when_they_change()
        {
            var p = FutureInsParam.Intance;
            // Snapshot of the six options, in the same order that set writes them, so set(saved)
            // in the finally block restores them.
            var saved = new[] { p.启用双击委托撤单功能, p.撤单二次确认, p.撤单申请提交成功后弹出提示框, p.改单时需要二次确认, p.直接点击委托价格进行改单需要二次确认, p.允许拆单 };
            // Each change is saved and then reloaded, which is the path by which the grid is
            // expected to see it.
            Action<bool[]> set = v =>
            {
                p.启用双击委托撤单功能 = v[0]; p.撤单二次确认 = v[1]; p.撤单申请提交成功后弹出提示框 = v[2];
                p.改单时需要二次确认 = v[3]; p.直接点击委托价格进行改单需要二次确认 = v[4]; p.允许拆单 = v[5];
                p.Save();
                p.RefreshLocalParam();
            };
            Ui.Run(() =>
            {
                try
                {
                    set(new[] { false, true, false, true, false, true });
                    // The first values are saved before the tab is opened.
                    var grid = Ui.Field<EntrustTreeQueryPanel>(OpenTab(2, "_entrustsPanel"), "entQryPanel");
                    Func<bool[]> shown = () => new[] { grid.EnableDoubleClickCancel, grid.ConfirmBeforeCancel, grid.ConfirmAfterCancelSuccess, grid.ConfirmBeforeModify, grid.ConfirmBeforeModifyForGrid, grid.CanSplit };
                    Assert.Equal(new[] { false, true, false, true, false, true }, shown());
                    set(new[] { true, false, true, false, true, false });
                    // The second check reads the same grid without reopening the tab, so the panel
                    // must follow the saved options as they change.
                    Assert.Equal(new[] { true, false, true, false, true, false }, shown());
                }
                finally
                {
                    set(saved);
                }
            });
        }

        // ---- 成交查询 ----

        [Fact]
        public void DealQuery_shows_the_traders_index_and_commodity_futures_deals_except_spot_and_arbitrage_contracts()
        {
            Ui.Run(() =>
            {
                // Pins the constants the comments rely on: interfaces 30 and 61, and stock types
                // 60 for spot and 61 for arbitrage. The value 61 stands for both an interface and
                // a stock type.
                Assert.Equal(new[] { 30, 61, 60, 61 }, new[] { InnerTradeInterfaceType.股指期货, InnerTradeInterfaceType.商品期货, InnerStockType.期货现货, InnerStockType.期货套利 });
                var tab = OpenTab(3, "_dealPanel");
                var grid = Ui.Field<DealQueryPanel>(tab, "dealQryPanel");
                // 80003 interface 1, 80004 other trader, 80006 arbitrage contract
                Assert.Equal(new[] { 80005, 80002, 80001 }, grid.ShownRows.Select(d => d.DealNo));

                StubServer.Cache.Stock.Add(new StockCache { ReportCode = "XS2412", MarketNo = 7, StockType = 60 });
                StubServer.DerCache.FutureRealdeal.Add(new FutureRealdealCache { DealNo = 90001, OperatorNo = 1001, ReportCode = "XS2412", MarketNo = 7, TradeInterfaceType = 30 });
                StubServer.DerCache.FutureRealdeal.Add(new FutureRealdealCache { DealNo = 90002, OperatorNo = 1001, ReportCode = "IF2412", MarketNo = 7, TradeInterfaceType = 30 });
                ((FutureInsTradeDeal)tab).AsyncRefreshData();
                Ui.Pump(100);
                // Rows come newest first, so 90002 leads; 90001 is left out as a deal on the spot
                // contract XS2412.
                Assert.Equal(new[] { 90002, 80005, 80002, 80001 }, grid.ShownRows.Select(d => d.DealNo));
            });
        }

        // ---- rules of 平仓确认 ----

        [Fact]
        public void Fair_share_is_proportional_rounded_by_the_number_mode_in_lots_and_percent_mode_and_never_above_what_a_row_has_left()
        {
            Run(() =>
            {
                try
                {
                    // The preview holds all four IF2412 rows, with 19 lots left in all.
                    var panel = Preview(OpenFair(), 50011);
                    var amount = Num(panel, "num_EntrustAmount");
                    // 10 lots of 19 left: 0.53, 1.58, 4.74, 3.16; 40% of 19 = 7.6 lots: 0.4, 1.2, 3.6, 2.4
                    var expected = new[]
                    {
                        Tuple.Create(EntrustNumFloat.取整, new[] { 1.0, 2, 5, 4 }, new[] { 1.0, 2, 4, 3 }),
                        Tuple.Create(EntrustNumFloat.四舍五入, new[] { 1.0, 2, 5, 3 }, new[] { 0.0, 1, 4, 2 }),
                        Tuple.Create(EntrustNumFloat.舍去, new[] { 0.0, 1, 4, 3 }, new[] { 0.0, 1, 3, 2 }),
                    };
                    // The expected arrays round each proportional share up for 取整, to the nearest
                    // for 四舍五入 and down for 舍去, so 4.74 lots becomes 5, 5 and 4.
                    foreach (var t in expected)
                    {
                        FutureInsParam.Intance.EntrustFloatInMultiTrade = t.Item1;
                        // Setting 0 first makes 10 a new value on every pass, not a repeat of the
                        // previous one.
                        amount.Value = 0;
                        amount.Value = 10;
                        Assert.Equal(t.Item2, Lots(panel, IfRows));
                    }

                    // The split button switches to percent mode: the context then holds 比例 and the
                    // amount caps at 100.
                    Ui.Field<OFlatSplitButton>(panel, "drp_AmountType").PerformClick();
                    Assert.Equal(InsAmountType.比例, FairInsPreviewContext.Instance.InsAmountType);
                    Assert.Equal(100m, amount.Maximum);
                    foreach (var t in expected)
                    {
                        FutureInsParam.Intance.EntrustFloatInMultiTrade = t.Item1;
                        amount.Value = 0;
                        amount.Value = 40;
                        Assert.Equal(t.Item3, Lots(panel, IfRows));
                    }

                    // More lots than the rows have left: each row gets what it has left.
                    var context = FairInsPreviewContext.Instance;
                    // The context is set directly and the preview is regenerated by hand, without
                    // going through the amount control.
                    context.InsAmountType = InsAmountType.张数;
                    context.EntrustAmount = 38;
                    FutureInsParam.Intance.EntrustFloatInMultiTrade = EntrustNumFloat.取整;
                    panel.GeneratePreviewDataInternal();
                    // 38 lots is twice the 19 left, so 取整 would give 2, 6, 18 and 12, but each row
                    // is held to what it has left.
                    Assert.Equal(new[] { 1.0, 3, 9, 6 }, Lots(panel, IfRows));
                }
                finally
                {
                    // Puts the lot mode option back to 张数 before Run restores its own saved
                    // values.
                    FutureInsParam.Intance.InsAmountType = InsAmountType.张数;
                }
            });
        }

        [Fact]
        public void Fair_preview_gives_each_rows_ratio_and_contract_value_and_the_summary_follows_price_and_lots()
        {
            Run(() =>
            {
                // Two selections on one contract still give a preview of four rows.
                var panel = Preview(OpenFair(), 50011, 50021);
                Assert.Equal("预计委托4条", Label(panel, "lblCount"));
                Assert.Equal("合计张数：19.00", Label(panel, "lblAmount"));
                // 19 lots at 3480 give 19836000, which is 1044000 per lot, or 300 times the price.
                Assert.Equal("预计合约价值：19836000.00元", Label(panel, "lblBalance"));

                Num(panel, "num_EntrustAmount").Value = 10; // 舍去: 0, 1, 4, 3
                Num(panel, "num_EntrustPrice").Value = 3470;
                var rows = IfRows.Select(id => Rows(panel).Single(r => r.InsStock.InsStockId == id)).ToList();
                // Each ratio is a row's lots over the 8 in all: 1/8 = 12.5, 4/8 = 50 and 3/8 =
                // 37.5.
                Assert.Equal(new[] { 0, 12.5, 50, 37.5 }, rows.Select(r => r.EntrustRatio));
                // At 3470 a lot counts 1041000, again 300 times the price, so 4 lots give 4164000.
                Assert.Equal(new[] { 0.0, 1041000, 4164000, 3123000 }, rows.Select(r => r.ContractValue));
                // What a row has left stays 1, 3, 9 and 6, whatever share it is given.
                Assert.Equal(new[] { 1.0, 3, 9, 6 }, rows.Select(r => r.InsRemainAmount));
                Assert.Equal(new[] { "稳健一号", "进取二号", "稳健一号", "稳健一号" }, rows.Select(r => r.FundName));
                Assert.Equal("合计张数：8.00", Label(panel, "lblAmount"));
                // 8 × 1041000 = 8328000, so the summary follows both the new price and the new
                // lots.
                Assert.Equal("预计合约价值：8328000.00元", Label(panel, "lblBalance"));
            });
        }

        [Fact]
        public void Fair_preview_fails_with_no_instruction_stock_or_no_contract_and_a_market_price_is_refused_where_the_market_has_none()
        {
            Run(() =>
            {
                var fair = OpenFair();
                // 5010 has nothing left to entrust.
                var panel = Preview(fair, 50101);
                Assert.Contains("没有可委托的指令，无法生成委托预览。", Tips());
                Assert.Empty(Rows(panel));

                // The panel from the first call is kept: later Preview results are ignored, so the
                // test relies on orderPanel holding one instance.
                Preview(fair, 50011);
                FairInsPreviewContext.Instance.Future = null;
                // Changing the price regenerates the preview, which now finds no contract.
                Num(panel, "num_EntrustPrice").Value = 3470;
                Assert.Contains("未找到委托合约的信息，无法生成委托预览。", Tips());

                // sc2502 (上期能源) takes no market orders; m2505 (大商所) does.
                Preview(fair, 50071);
                var priceType = Ui.Field<OFlatSplitButton>(panel, "drp_PriceType");
                // Asking for a market price on sc2502 is refused with a tip, and the form stays on
                // a limit price.
                priceType.PerformClick();
                Assert.Contains("该合约市场不支持市价", Tips());
                Assert.Equal(InsPriceType.限价, priceType.EnumSelectedGet<InsPriceType>());
                Assert.True(Num(panel, "num_EntrustPrice").Visible);

                int last = LastEntrustNo();
                Preview(fair, 50051);
                Num(panel, "num_EntrustAmount").Value = 10;
                // Here the click switches to 市价 because m2505's market allows it, and the price
                // box gives way to lbl_AnyPrice.
                priceType.PerformClick();
                Assert.Equal(InsPriceType.市价, FairInsPreviewContext.Instance.PriceType);
                Assert.False(Num(panel, "num_EntrustPrice").Visible);
                Assert.True(Ui.Field<OLabel>(panel, "lbl_AnyPrice").Visible);
                Click(panel, "btnOrder");
                var placed = EntrustsAfter(last).Single();
                // The market order goes out with price type '1' and the 10 lots typed, as a single
                // entrust for the one row of 50051.
                Assert.Equal('1', placed.EntrustPriceType);
                Assert.Equal(10.0, placed.EntrustAmount);
            });
        }

        [Fact]
        public void Fair_form_is_cleared_by_reset_and_by_a_selection_of_two_contracts()
        {
            Run(() =>
            {
                var fair = OpenFair();
                var panel = Preview(fair, 50011);
                Assert.NotEmpty(Rows(panel));
                // btnReset clears everything that AssertCleared checks.
                Click(panel, "btnReset");
                AssertCleared(panel);

                Preview(fair, 50011);
                Assert.NotEmpty(Rows(panel));
                // Selecting rows on two contracts drops the preview already shown instead of
                // building a new one.
                Preview(fair, 50011, 50041); // IF2412 and cu2501
                AssertCleared(panel);
            });
        }

        [Fact]
        public void Fair_order_sends_zero_lot_and_zero_price_rows_as_cancelled_and_a_declined_confirmation_sends_nothing()
        {
            Run(() =>
            {
                var fair = OpenFair();
                int last = LastEntrustNo();
                var panel = Preview(fair, 50011);
                Num(panel, "num_EntrustAmount").Value = 10; // 舍去: 50131 gets 0 lots
                List<FutureEntrustDetailConfirmModel> confirmed = null;
                var answer = DialogResult.OK;
                // The hook records the rows handed to the confirm dialog and answers it with
                // answer; every other dialog gets OK.
                Ui.Answer = (kind, rows) =>
                {
                    if (kind == "ConfirmDialog") confirmed = (List<FutureEntrustDetailConfirmModel>)rows;
                    return kind == "ConfirmDialog" ? answer : DialogResult.OK;
                };
                Click(panel, "btnOrder");
                // 50131's share is 10 × 1 / 19 = 0.53, floored to 0, so its row is marked Cancel
                // while the others go through.
                var zero = confirmed.Single(r => r.EntrustModel.InsStockId == 50131);
                Assert.Equal(ConfirmType.Cancel, zero.ConfirmResult);
                Assert.Equal("委托数量必须大于0", zero.ConfirmStr);
                // Only the three rows that were not cancelled become entrusts.
                Assert.Equal(new[] { 50011, 50021, 50031 }, EntrustsAfter(last).Select(e => e.InsStockId).OrderBy(i => i));

                // A zero price cancels every row, so nothing is sent; a declined dialog sends nothing either.
                last = LastEntrustNo();
                Preview(fair, 50011);
                // The price is set on the context directly.
                FairInsPreviewContext.Instance.EntrustPrice = 0;
                Click(panel, "btnOrder");
                // The confirm list is still captured on this click, with every row cancelled for
                // the zero price.
                Assert.All(confirmed, r => Assert.Equal(ConfirmType.Cancel, r.ConfirmResult));
                Assert.All(confirmed, r => Assert.Equal("委托价格必须大于0", r.ConfirmStr));
                FairInsPreviewContext.Instance.EntrustPrice = 3480;
                // Every row is confirmed but the dialog is answered Cancel, so nothing goes out
                // and the form keeps its context.
                answer = DialogResult.Cancel;
                Click(panel, "btnOrder");
                Assert.All(confirmed, r => Assert.Equal(ConfirmType.Confirm, r.ConfirmResult));
                // last was taken before both clicks, so this covers both the zero-price order and
                // the declined one.
                Assert.Empty(EntrustsAfter(last));
                Assert.NotNull(FairInsPreviewContext.Instance);
            });
        }

        [Fact]
        public void Fair_risk_warning_declined_places_nothing_and_accepted_resubmits_without_the_warning()
        {
            Run(() =>
            {
                var fair = OpenFair();
                int last = LastEntrustNo();
                var panel = Preview(fair, 50051); // m2505, 100 lots left: rule 9001 warns above 50 lots
                // Declines only the risk warning; every other dialog is accepted.
                Ui.Answer = (kind, payload) => kind == "RuleJudge" ? DialogResult.Cancel : DialogResult.OK;
                Click(panel, "btnOrder");
                // Single means the one click showed the warning once, and it lists only rule 9001.
                var rules = (List<RuleInfo>)Ui.Shown.Single(s => s.Key == "RuleJudge").Value;
                Assert.Equal(9001, rules.Single().RuleID);
                Assert.Empty(EntrustsAfter(last));
                // A declined warning ends the order before any result dialog and keeps the
                // preview.
                Assert.DoesNotContain(Ui.Shown, s => s.Key == "EntrustOrInsResult");
                Assert.NotEmpty(Rows(panel));

                // With no hook set, the warning is expected to be accepted and the order
                // resubmitted.
                Ui.Answer = null;
                Click(panel, "btnOrder");
                var placed = EntrustsAfter(last).Single();
                // All 100 lots go out as one entrust, even though the warning applies above 50.
                Assert.Equal(100.0, placed.EntrustAmount);
                Assert.Equal(61, placed.TradeInterfaceType);
                // Two warnings in all, one per click; the resubmission after acceptance raises no
                // third.
                Assert.Equal(2, Ui.Shown.Count(s => s.Key == "RuleJudge"));
            });
        }

        [Fact]
        public void Fair_results_are_shown_on_a_failure_even_without_the_popup_option_and_a_success_clears_the_form()
        {
            Run(() =>
            {
                var fair = OpenFair();
                int last = LastEntrustNo();
                var panel = Preview(fair, 50011);
                // With the popup option off, a result list is still expected when orders fail.
                StubServer.LocalParam.下单成功后弹出提示框 = false;
                Num(panel, "num_EntrustPrice").Value = 4000; // above the limit-up price 3839
                Click(panel, "btnOrder");
                var failed = (List<FutureEntrustResultConfirmModel>)Ui.Shown.Single(s => s.Key == "EntrustOrInsResult").Value;
                Assert.Equal(4, failed.Count);
                // All four entrusts fail with a nonzero error, none is placed, and the preview
                // stays for another try.
                Assert.All(failed, r => Assert.NotEqual(0, r.ErrorNo));
                Assert.Empty(EntrustsAfter(last));
                Assert.NotEmpty(Rows(panel));

                StubServer.LocalParam.下单成功后弹出提示框 = true;
                Num(panel, "num_EntrustPrice").Value = 3480;
                Click(panel, "btnOrder");
                // Last is used because the failed run already recorded one result list.
                var results = (List<FutureEntrustResultConfirmModel>)Ui.Shown.Last(s => s.Key == "EntrustOrInsResult").Value;
                // The results pair one to one with the entrusts placed, and a success clears the
                // form.
                Assert.Equal(EntrustsAfter(last).Select(e => e.EntrustNo).OrderBy(n => n), results.Select(r => r.EntrustNo).OrderBy(n => n));
                Assert.All(results, r => Assert.Equal(0, r.ErrorNo));
                AssertCleared(panel);
            });
        }

        [Fact]
        public void Fair_order_deal_and_report_tabs_show_only_the_traders_interface_61_rows()
        {
            Run(() =>
            {
                // The view is opened directly, so the arbitrage entrust can be added before the
                // tab builds its panel.
                var view = (FutureInsTradeView)Ui.Open("FutureInsTradeView");
                // interface 61 of the trader on the arbitrage contract: left out
                StubServer.DerCache.FutureEntrust.Add(new FutureEntrustCache { EntrustNo = 90001, OperatorNo = 1001, ReportCode = "SP m2505&m2509", MarketNo = 4, EntrustStatus = '4', TradeInterfaceType = 61 });
                var pg = Ui.Field<ODevTabControl>(view, "pg");
                pg.SelectedTabPage = (XtraTabPage)pg.TabPages[1];
                Ui.Pump();
                var fair = Ui.Field<FutureInsFairEntrust>(view, "_fairEntrustPanel");
                // This is the fair panel's own tab control: 0 shows orders, 1 reports, 2 deals.
                var tabs = Ui.Field<OTabControl>(fair, "tabcontrol");
                // 70003 部成, 70006 已报; 70005 废单 and 70011 部撤 only in the report tab
                Assert.Equal(new[] { 70006, 70003 }, Ui.Field<OrderTreeQueryPanel>(fair, "orderQryPanel").ShownRows.Select(e => e.EntrustNo));
                tabs.SelectedIndex = 1;
                // The report tab adds 70011 and 70005, which the order tab leaves out; 90001, the
                // interface 61 entrust on the arbitrage contract, appears in neither.
                Assert.Equal(new[] { 70011, 70006, 70005, 70003 }, Ui.Field<EntrustTreeQueryPanel>(fair, "entrustQryPanel").ShownRows.Select(e => e.EntrustNo));
                tabs.SelectedIndex = 2;
                // 80001, which 成交查询 shows, is left out here, since only interface 61 deals are
                // kept.
                Assert.Equal(new[] { 80005, 80002 }, Ui.Field<DealQueryPanel>(fair, "dealQryPanel").ShownRows.Select(d => d.DealNo));
            });
        }
    }
}
