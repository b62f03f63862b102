/*
 * Exercises the futures instruction tab against the stub server: which instructions the list shows
 * and how double-clicking one fills the order form. It also covers the checks the form makes
 * before asking for confirmation, and the risk-rule and server replies. Further tests show how the
 * order book, split button, price type and default lots set the price and lots. Each test opens a
 * fresh Tab, picks instruction lines by stock id, and reads the form's properties and the messages
 * recorded in Ui.Shown. Ui.Answer decides what each shown dialog returns, and with it null the
 * orders in these tests proceed. Stock and Ins reach into the stub caches so a test can change an
 * instruction without the form knowing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using O.BizCommon.DerCache;
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.DerCommon;
using O.Menu.Ins.DerCommon;
using O.Stubs;
using Xunit;

namespace O.Menu.Trade.FutureIns.Tests
{
    /// <summary>The 期货指令 tab: instruction list, order form, order book and placing orders.</summary>
    public class TradeTabTests
    {
        /// <summary>The 期货指令 tab of a freshly opened menu, with its list loaded and its order form initialised.</summary>
        sealed class Tab
        {
            public readonly FutureInsTradePanel Panel;
            public readonly FuturePackageInsPanel List;
            public readonly OrderPanel Form;

            /// <summary>
            /// The constructor waits until the list has rows and the form has a fund id above zero,
            /// so picks made right after construction find their rows.
            /// </summary>
            public Tab()
            {
                var view = (FutureInsTradeView)Ui.Open("FutureInsTradeView");
                Panel = Ui.Field<FutureInsTradePanel>(view, "_insTradePanel");
                List = Ui.Field<FuturePackageInsPanel>(Panel, "insQryPanel");
                Form = Ui.Field<OrderPanel>(Panel, "orderPanel");
                Assert.True(Ui.Until(() => List.DataSource.Count > 0 && Form.FundId > 0));
            }

            /// <summary>Double-clicks the instruction line; waits for the order form's timer to show the lots left.</summary>
            public void Pick(int insStockId, double left = -1)
            {
                // Rows are matched by instruction stock id, not by instruction id.
                List.DoubleClickRow(List.DataSource.FindIndex(r => ((FuturePackageInsViewEntity)r).InsStockId == insStockId));
                // A negative left skips the wait. Otherwise the form's lots left must reach that
                // value, which its timer fills in after the pick.
                if (left >= 0) Assert.True(Ui.Until(() => Form.EnableAmount == left), "lots left " + Form.EnableAmount);
            }

            /// <summary>
            /// Pressing OK runs the form's validation, then any confirmation, rule check and result
            /// dialogs in turn.
            /// </summary>
            public void Order() { Ui.Field<OFlatButtonH30>(Form, "btnOk").PerformClick(); }

            /// <summary>Puts text into a number box as typing does, without the box's own ValueChanged.</summary>
            public void Type(string box, string text) { Ui.Field<NumericUpDown>(Get<OLabelNumericUpDown>(box), "numeric").Text = text; }

            public T Get<T>(string field) { return Ui.Field<T>(Form, field); }
        }

        /// <summary>
        /// Returns the messages of one kind in the order they were shown. A payload that is not a
        /// string comes through as null.
        /// </summary>
        static List<string> Shown(string kind)
        {
            return Ui.Shown.Where(s => s.Key == kind).Select(s => s.Value as string).ToList();
        }

        static T Payload<T>(string kind)
        {
            // Returns the payload of the most recent dialog of that kind. Last throws if none was
            // shown, and the cast must match the payload's type.
            return (T)Ui.Shown.Last(s => s.Key == kind).Value;
        }

        static DerInsStockCache Stock(int insStockId) { return (DerInsStockCache)StubServer.DerCache.DerInsStock.GetPK(insStockId); }
        static DerInsCache Ins(int insId) { return (DerInsCache)StubServer.DerCache.DerIns.GetPK(insId, 0); }
        /// <summary>
        /// This is the highest entrust number in the stub cache, so an unchanged 70011 means no
        /// order reached the server.
        /// </summary>
        static int LastEntrust() { return StubServer.DerCache.FutureEntrust.GetAll().Max(e => e.EntrustNo); }

        static void AddIns(int insId, char status, int displayType)
        {
            // NewinsFlag '0' marks the instruction as not yet viewed, just as the stub's own
            // instructions start.
            StubServer.DerCache.DerIns.Add(new DerInsCache { InsId = insId, InsType = '1', InsDisplayType = displayType, InsStatus = status, TradeOperator = 1001, NewinsFlag = '0' });
            StubServer.DerCache.DerInsStock.Add(new DerInsStockCache { InsStockId = insId * 10 + 1, InsId = insId, FundId = 101, AssetId = 1011, CombiId = 10111, ReportCode = "IF2412", MarketNo = 7, EntrustDirection = 32, InvestType = '1', InsAmount = 1 });
        }

        // ---- the instruction list ----

        [Fact]
        public void Instruction_list_shows_the_traders_futures_instructions_except_statuses_2_8_1_4()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                // Of the four added, only 6003 qualifies. Statuses 1 and 4 are excluded, and 6005
                // has status 3 like 6003 but display type 1 instead of 2.
                AddIns(6001, '1', 2);
                AddIns(6003, '3', 2);
                AddIns(6004, '4', 2);
                AddIns(6005, '3', 1);
                // The list reloads only on request, so the test waits for 6003 to appear instead
                // of waiting a fixed time.
                tab.Panel.AsyncRefreshData();
                // Ids are de-duplicated before comparing, because one instruction can appear as
                // more than one stock line.
                Assert.True(Ui.Until(() => tab.List.DataSource.Any(r => r.InsId == 6003)));
                // 5009 finished, 5011 waiting for distribution, 5012 another trader's, 5013 not a futures instruction.
                Assert.Equal(new[] { 5001, 5002, 5003, 5004, 5005, 5006, 5007, 5008, 5010, 6003 },
                    tab.List.DataSource.Select(r => r.InsId).Distinct().OrderBy(i => i));
            });
        }

        // ---- filling the order form from an instruction ----

        [Fact]
        public void Double_click_fills_the_order_form_from_the_instruction_and_marks_it_viewed()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                // With last price as the default buy price type, the proposed price is IF2412's
                // 3500, which equals this line's limit.
                FutureInsParam.Intance.DefaultBuyPriceType = PriceType.最新价;
                var saved = FutureInsParam.Intance.DefaultHandNum设置列表;
                // An empty default-lot list makes the form propose all 6 lots left. The saved list
                // is restored even if the pick fails.
                FutureInsParam.Intance.DefaultHandNum设置列表 = new List<DefaultHandNum>();
                // The instruction is unviewed before the pick and marked '1' by it.
                Assert.Equal('0', Ins(5001).NewinsFlag);
                try { tab.Pick(50011, 6); }
                finally { FutureInsParam.Intance.DefaultHandNum设置列表 = saved; }
                var f = tab.Form;
                Assert.Equal("IF2412", f.StandardContract.ReportCode);
                Assert.Equal(32, f.EntrustDirection);
                Assert.Equal(new[] { 101, 1011, 10111 }, new[] { f.FundId, f.AssetId, f.CombiId });
                Assert.Equal(FutureInvestType.投机, f.InvestType);
                Assert.Equal(3500, f.InsPrice);
                Assert.Equal(3500, f.PriceLimit);
                // The maximum the form allows equals the 6 lots left.
                Assert.Equal(6m, f.MaxEntrustAmount);
                Assert.Equal(6, f.InsAmount);
                Assert.Equal(new[] { 5001, 50011 }, new[] { f.InsId, f.DerInsStockId });
                Assert.Equal('1', Ins(5001).NewinsFlag);
            });
        }

        // ---- placing an order ----

        [Fact]
        public void Order_button_confirms_places_the_order_shows_the_result_and_saves_the_entrust_number()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                // LastEntrustNo is reset so it can be compared with the new entrust's number
                // afterwards.
                FutureInsParam.Intance.LastEntrustNo = 0;
                tab.Pick(50011, 6);
                // Cancelling the confirmation stops the order there, so the first click only shows
                // what would be sent.
                Ui.Answer = (kind, payload) => kind == "ConfirmDialog" ? DialogResult.Cancel : DialogResult.OK;
                // Type sets the box's text without its ValueChanged, and the confirmation shows 4
                // lots, so the form reads the typed text.
                tab.Type("lbnumInsAmount", "4");
                tab.Order();
                Assert.Equal(4.0, Payload<List<FutureEntrustDetailConfirmModel>>("ConfirmDialog").Single().EntrustAmount);
                Ui.Answer = null;
                tab.Type("lbnumInsAmount", "2");       // typed again: the box's text is what is sent
                tab.Type("lbnumInsPrice", "3499.6");
                tab.Order();
                var confirm = Payload<List<FutureEntrustDetailConfirmModel>>("ConfirmDialog").Single();
                // The confirmation carries the contract, the direction, and the typed price and
                // lots.
                Assert.Equal(new object[] { "IF2412", 32, 3499.6, 2.0 }, new object[] { confirm.ReportCode, confirm.EntrustDirection, confirm.EntrustPrice, confirm.EntrustAmount });
                var result = Payload<List<FutureEntrustResultConfirmModel>>("EntrustOrInsResult").Single();
                Assert.Equal(0, result.ErrorNo);
                var entrust = StubServer.DerCache.FutureEntrust.GetPK(result.EntrustNo);
                // The stored entrust carries operator 1001, interface 30, the instruction line,
                // the 2 lots, and the form's fund and asset.
                Assert.Equal(new object[] { 1001, 30, 50011, 2.0, 101, 1011 }, new object[] { entrust.OperatorNo, entrust.TradeInterfaceType, entrust.InsStockId, entrust.EntrustAmount, entrust.FundId, entrust.AssetId });
                Assert.Equal(result.EntrustNo, FutureInsParam.Intance.LastEntrustNo);
                Assert.Equal(6, Stock(50011).EntrustAmount);
                var open = Ui.Field<OrderQueryPanel>(tab.Panel, "orderQryPanel");
                Assert.True(Ui.Until(() => open.ShownRows.Any(e => e.EntrustNo == result.EntrustNo)));
                // After the form's timer refreshes, lots left fall from 6 to 4 following the 2-lot
                // order.
                Assert.True(Ui.Until(() => tab.Form.EnableAmount == 4));
            });
        }

        // ---- order book and the lots left on the timer ----

        [Fact]
        public void Order_book_clicks_fill_price_and_lots_within_the_maximum_and_the_timer_refreshes_the_lots_left()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                tab.Pick(50011, 6);
                var pankou = Ui.Field<FuturePankouPanel>(tab.Panel, "pankou");
                Assert.Equal("IF2412", pankou.PankouModel.Contract.ReportCode);
                // Clicking the level 2 buy price fills 3499.6, which is within the 3500 buy limit.
                pankou.ClickPrice(BuySell.买入, 2);
                Assert.Equal(3499.6, tab.Form.InsPrice);
                // An amount click at buy level 1 fills 4 lots.
                pankou.ClickAmount(BuySell.买入, 1);
                Assert.Equal(4, tab.Form.InsAmount);
                pankou.ClickAmount(BuySell.卖出, 3);   // 12 lots, more than the 6 allowed
                Assert.Equal(6, tab.Form.InsAmount);
                Stock(50011).TotalEntrustAmount = 3;   // entrusted elsewhere
                // The timer recomputes lots left as 6 minus the 3 entrusted elsewhere, and the
                // label shows the same 3.
                Assert.True(Ui.Until(() => tab.Form.EnableAmount == 3));
                Assert.Equal("3", tab.Get<Label>("labKeyong").Text);
            });
        }

        // ---- the rules the order form rests on ----

        [Fact]
        public void Price_must_be_on_the_tick_and_at_most_the_limit_for_a_buy_at_least_the_limit_for_a_sell()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                // Every confirmation is cancelled, so none of these prices places an order.
                Ui.Answer = (kind, payload) => kind == "ConfirmDialog" ? DialogResult.Cancel : DialogResult.OK;
                tab.Pick(50011, 6);                    // buy, limit 3500, tick 0.2
                Assert.Equal("≤", tab.Get<OLabel>("labPriceCmpDir").Text);
                // 3499.9 is not a multiple of the 0.2 tick, 3500.2 is on the tick but above the
                // buy limit, and 3499.8 passes both checks.
                tab.Form.InsPrice = 3499.9;
                tab.Order();
                tab.Form.InsPrice = 3500.2;
                tab.Order();
                tab.Form.InsPrice = 3499.8;
                tab.Order();
                // Only the first two prices raise tips, and only 3499.8 reaches the confirmation.
                Assert.Equal(new[] { "必须为0.2的整数倍", "必须小于指定价3,500.0" }, Shown("ShowTips"));
                Assert.Equal(3499.8, Payload<List<FutureEntrustDetailConfirmModel>>("ConfirmDialog").Single().EntrustPrice);

                Ui.Shown.Clear();
                tab.Pick(50041, 5);                    // sell, floor 75100, tick 10
                Assert.Equal("≥", tab.Get<OLabel>("labPriceCmpDir").Text);
                // 75090 is below the sell floor, 75105 is above it but off the 10 tick, and 75110
                // passes.
                tab.Form.InsPrice = 75090;
                tab.Order();
                tab.Form.InsPrice = 75105;
                tab.Order();
                tab.Form.InsPrice = 75110;
                tab.Order();
                Assert.Equal(new[] { "必须大于指定价75,100", "必须为10的整数倍" }, Shown("ShowTips"));
                // Only 75110 reaches a confirmation in this half. Because all were cancelled, the
                // highest entrust number is still the stub's 70011.
                Assert.Single(Ui.Shown.Where(s => s.Key == "ConfirmDialog"));
                Assert.Equal(70011, LastEntrust());
            });
        }

        [Fact]
        public void Order_needs_a_price_a_contract_and_lots()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                // With no instruction picked, lots but no price gives the price message. Adding a
                // price gives the contract message, and after a pick zero lots gives the lots
                // message.
                tab.Form.InsAmount = 1;
                tab.Order();
                tab.Form.InsPrice = 3500;
                tab.Order();
                tab.Pick(50011, 6);
                tab.Form.InsAmount = 0;
                tab.Order();
                Assert.Equal(new[] { "委托价格必须大于0", "没有填写合约信息", "委托数量必须大于0" }, Shown("ShowTips"));
                // None of the three reaches a confirmation.
                Assert.DoesNotContain(Ui.Shown, s => s.Key == "ConfirmDialog");
            });
        }

        [Fact]
        public void Lots_beyond_what_is_left_are_refused_by_the_form_or_by_the_server_and_keep_the_last_entrust_number()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                FutureInsParam.Intance.LastEntrustNo = 123;
                tab.Pick(50011, 6);
                Stock(50011).TotalEntrustAmount = 3;   // entrusted elsewhere since the last refresh
                // The form's lots left are stale, so its own check passes and the order reaches
                // the server, which refuses it.
                tab.Order();
                var result = Payload<List<FutureEntrustResultConfirmModel>>("EntrustOrInsResult").Single();
                Assert.NotEqual(0, result.ErrorNo);
                // A refused order leaves LastEntrustNo at 123 and adds no entrust.
                Assert.Equal(123, FutureInsParam.Intance.LastEntrustNo);
                Assert.Equal(70011, LastEntrust());

                // Once the timer brings lots left down to 3, the form refuses the same order
                // itself, before any confirmation.
                Assert.True(Ui.Until(() => tab.Form.EnableAmount == 3));
                Ui.Shown.Clear();
                tab.Order();
                Assert.Equal(new[] { "委托数量必须小于等于指令可委托数量3" }, Shown("ShowTips"));
                Assert.DoesNotContain(Ui.Shown, s => s.Key == "ConfirmDialog");
            });
        }

        [Fact]
        public void Risk_warning_declined_places_nothing_and_accepted_resubmits_the_order()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                FutureInsParam.Intance.LastEntrustNo = 0;
                tab.Pick(50021, 9);                    // no price limit
                tab.Form.InsPrice = 3800;              // 3800 x 9 x 300 is over rule 9002's 10 million
                Ui.Answer = (kind, payload) => kind == "ConfirmDialog" ? DialogResult.Cancel : DialogResult.OK;
                // Cancelling at the confirmation means the rule check is never reached.
                tab.Order();
                Assert.DoesNotContain(Ui.Shown, s => s.Key == "RuleJudge");
                // Cancelling the risk warning places nothing: no result dialog, no new entrust,
                // and the line's EntrustAmount stays 0.
                Ui.Answer = (kind, payload) => kind == "RuleJudge" ? DialogResult.Cancel : DialogResult.OK;
                tab.Order();
                Assert.Equal(9002, Payload<List<RuleInfo>>("RuleJudge").Single().RuleID);
                Assert.DoesNotContain(Ui.Shown, s => s.Key == "EntrustOrInsResult");
                Assert.Equal(70011, LastEntrust());
                Assert.Equal(0, Stock(50021).EntrustAmount);

                Ui.Shown.Clear();
                Ui.Answer = null;
                // With every dialog accepted, the warning is shown once and accepting it
                // resubmits. The order then goes through at 3800 for 9 lots, and the line's
                // EntrustAmount becomes 9.
                tab.Order();
                Assert.Single(Ui.Shown.Where(s => s.Key == "RuleJudge"));
                var result = Payload<List<FutureEntrustResultConfirmModel>>("EntrustOrInsResult").Single();
                Assert.Equal(0, result.ErrorNo);
                var entrust = StubServer.DerCache.FutureEntrust.GetPK(result.EntrustNo);
                Assert.Equal(new object[] { 3800.0, 9.0, 50021 }, new object[] { entrust.EntrustPrice, entrust.EntrustAmount, entrust.InsStockId });
                Assert.Equal(result.EntrustNo, FutureInsParam.Intance.LastEntrustNo);
                Assert.Equal(9, Stock(50021).EntrustAmount);
            });
        }

        [Fact]
        public void Split_takes_1_half_or_third_of_the_lots_left_with_the_chosen_rounding()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                // The split button sets the lots as a share of the lots left, rounded by the
                // options' rounding mode.
                var split = tab.Get<OFlatSplitButton>("splEntAmountType");
                // The rounding mode belongs to the shared options instance, so it is saved here
                // and restored in finally.
                EntrustNumFloat saved = FutureInsParam.Intance.EntrustFloatInMultiTrade;
                try
                {
                    var expected = new Dictionary<EntrustNumFloat, double[]>
                    {
                        // 9 / 2 = 4.5 and 4 / 3 = 1.33
                        { EntrustNumFloat.取整, new double[] { 5, 2 } },
                        { EntrustNumFloat.四舍五入, new double[] { 5, 1 } },
                        { EntrustNumFloat.舍去, new double[] { 4, 1 } },
                    };
                    // For each mode, the half of 9 lots on 50021 and the third of 4 lots on 50071
                    // are taken. 取整 gives 5 and 2, 四舍五入 gives 5 and 1, and 舍去 gives 4 and 1.
                    foreach (var mode in expected)
                    {
                        FutureInsParam.Intance.EntrustFloatInMultiTrade = mode.Key;
                        tab.Pick(50021, 9);
                        split.EnumSelectedSet(SplitEntrustAmountFormat.二分之一可委托);
                        double half = tab.Form.InsAmount;
                        // 可委托 takes all 9 lots left, checked before moving to the second line.
                        split.EnumSelectedSet(SplitEntrustAmountFormat.可委托);
                        Assert.Equal(9, tab.Form.InsAmount);
                        // Picking another line resets the lots before the third is taken.
                        tab.Pick(50071, 4);
                        split.EnumSelectedSet(SplitEntrustAmountFormat.三分之一可委托);
                        Assert.Equal(mode.Value, new[] { half, tab.Form.InsAmount });
                    }
                }
                finally { FutureInsParam.Intance.EntrustFloatInMultiTrade = saved; }
            });
        }

        [Fact]
        public void Market_price_hides_the_price_box_and_tells_how_the_market_takes_it()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                var priceType = tab.Get<OFlatSplitButton>("splEntrustPriceType");
                var box = tab.Get<OLabelNumericUpDown>("lbnumInsPrice");
                var tip = tab.Get<Label>("labShijiaTip");
                tab.Pick(50021, 9);                    // IF2412, 中金所 takes market orders
                Assert.True(priceType.Visible);
                // Market price hides the price box and shows a tip describing how the exchange
                // fills a market order.
                priceType.EnumSelectedSet(PriceType.市价);
                Assert.False(box.Visible);
                Assert.True(tip.Visible);
                Assert.Equal("以市场最优五档即时成交剩余数量自动撤销", tip.Text);
                priceType.EnumSelectedSet(PriceType.限价);
                Assert.True(box.Visible);
                Assert.False(tip.Visible);

                tab.Pick(50071, 4);                    // sc2502, 上期能源 has no market orders: ask 1 instead
                // For sc2502 the tip says the order price becomes the opposite side's price or the
                // price limit.
                priceType.EnumSelectedSet(PriceType.市价);
                Assert.False(box.Visible);
                Assert.Equal("市价委托下单价格将设置为对手价或涨跌停价.", tip.Text);
                // Cancelling the confirmation leaves only its price to check: 560.6 from the stub
                // quote is sent in place of a market price.
                Ui.Answer = (kind, payload) => DialogResult.Cancel;
                tab.Order();
                Assert.Equal(560.6, Payload<List<FutureEntrustDetailConfirmModel>>("ConfirmDialog").Single().EntrustPrice);
            });
        }

        [Fact]
        public void Fund_with_parameter_100011_set_to_0_disables_the_order_form()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                // Fund 102 has parameter 100011 set to 0, so picking its line disables the whole
                // form, and a fund 101 line enables it again.
                tab.Pick(50051);                       // fund 102
                Assert.Equal(102, tab.Form.FundId);
                Assert.False(tab.Form.Enabled);
                tab.Pick(50011);                       // fund 101
                Assert.True(tab.Form.Enabled);

                FutureInsParam.Intance.LastAssetId = 1021;  // a start on fund 102's unit: the fund shown already is the forbidden one
                FutureInsParam.Intance.LastCombiId = 10211;
                // A new Tab starts on the saved asset and combination, so the form begins on fund
                // 102. The same picks must still disable and then enable it.
                tab = new Tab();
                Assert.Equal(102, tab.Form.FundId);
                tab.Pick(50051);
                Assert.False(tab.Form.Enabled);
                tab.Pick(50011);
                Assert.True(tab.Form.Enabled);
            });
        }

        [Fact]
        public void Finished_instruction_only_clears_the_form_and_a_paused_one_fills_then_clears()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                var pankou = Ui.Field<FuturePankouPanel>(tab.Panel, "pankou");
                // The form is filled from a live line first so the clears below are visible.
                tab.Pick(50041, 5);
                // The flag is reset to unviewed so the test can see that picking a fully entrusted
                // instruction does not mark it viewed.
                Ins(5010).NewinsFlag = '0';
                tab.Pick(50101);                       // all lots entrusted
                Assert.Null(tab.Form.StandardContract);
                // A cleared form has price and lots 0 and instruction id -1.
                Assert.Equal(new[] { 0.0, 0.0, -1.0 }, new[] { tab.Form.InsPrice, tab.Form.InsAmount, tab.Form.InsId });
                // The order book keeps the previous contract cu2501 because the finished
                // instruction does not move it.
                Assert.Equal("cu2501", pankou.PankouModel.Contract.ReportCode);
                Assert.Equal('0', Ins(5010).NewinsFlag);

                tab.Pick(50041, 5);
                Ins(5001).InsStatus = '8';             // finished before the list reloads
                tab.Pick(50011);
                Assert.Null(tab.Form.StandardContract);
                Assert.Equal("cu2501", pankou.PankouModel.Contract.ReportCode);
                Assert.Equal('0', Ins(5001).NewinsFlag);

                Ins(5008).NewinsFlag = '0';
                // The paused instruction clears the form but still moves the order book to IH2412
                // and is marked viewed.
                tab.Pick(50081);                       // paused
                Assert.Null(tab.Form.StandardContract);
                Assert.Equal(0, tab.Form.InsAmount);
                Assert.Equal("IH2412", pankou.PankouModel.Contract.ReportCode);
                Assert.Equal('1', Ins(5008).NewinsFlag);
            });
        }

        [Fact]
        public void Proposed_price_is_capped_for_a_buy_floored_for_a_sell_and_free_without_a_limit()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                // The proposed price is the last price bounded by the line's limit. IF2412's 3500
                // is capped to 3480 on a buy, cu2501's 75000 is floored to 75100 on a sell, and
                // SR505's 5800 is within both its limits.
                FutureInsParam.Intance.DefaultBuyPriceType = PriceType.最新价;
                FutureInsParam.Intance.DefaultSellPriceType = PriceType.最新价;
                // insStockId, direction, price proposed (last prices: IF2412 3500, cu2501 75000, SR505 5800)
                var cases = new[]
                {
                    new[] { 50031, 32, 3480 },         // buy open, limit 3480: capped
                    new[] { 50061, 35, 5800 },         // buy close, limit 5850
                    new[] { 50041, 33, 75100 },        // sell close, limit 75100: floored
                    new[] { 50052, 34, 5800 },         // sell open, limit 5780
                    new[] { 50021, 32, 3500 },         // no limit
                };
                foreach (var c in cases)
                {
                    tab.Pick(c[0]);
                    // The stock id is included in each compared array so a failure shows which
                    // case broke.
                    Assert.Equal(new double[] { c[0], c[1], c[2] }, new double[] { c[0], tab.Form.EntrustDirection, tab.Form.InsPrice });
                }
                // After the no-limit line, price limiting is off and the price-type button is
                // shown. Picking 50061 turns limiting on with invest type 保值 and hides the button.
                Assert.False(tab.Form.EnablePriceLimit);
                Assert.True(tab.Get<OFlatSplitButton>("splEntrustPriceType").Visible);
                tab.Pick(50061);
                Assert.Equal(FutureInvestType.保值, tab.Form.InvestType);
                Assert.True(tab.Form.EnablePriceLimit);
                Assert.False(tab.Get<OFlatSplitButton>("splEntrustPriceType").Visible);
            });
        }

        [Fact]
        public void Default_lots_come_from_the_contract_then_its_product_but_never_exceed_the_lots_left()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                // The list belongs to the shared options instance, so it is saved here and
                // restored in finally.
                var saved = FutureInsParam.Intance.DefaultHandNum设置列表;
                try
                {
                    FutureInsParam.Intance.DefaultHandNum设置列表 = new List<DefaultHandNum>
                    {
                        new DefaultHandNum { DefaultHandNumSetDimension = DefaultHandNumSetDimension.FutureKind, FutureKindId = 1, Amount = 7 },
                        new DefaultHandNum { DefaultHandNumSetDimension = DefaultHandNumSetDimension.Future, ReportCode = "IF2412", Amount = 2 },
                        new DefaultHandNum { DefaultHandNumSetDimension = DefaultHandNumSetDimension.FutureKind, FutureKindId = 10, Amount = 3 },
                        new DefaultHandNum { DefaultHandNumSetDimension = DefaultHandNumSetDimension.FutureKind, FutureKindId = 30, Amount = 8 },
                    };
                    // insStockId -> lots: IF2412's own 2; cu2501's product 3; SR505's product 8 but 3 left; sc2502 none: all 4 left
                    foreach (var c in new[] { new[] { 50021, 2 }, new[] { 50041, 3 }, new[] { 50061, 3 }, new[] { 50071, 4 } })
                    {
                        // Each pick recomputes the default lots from the rows above, capped by the
                        // lots left.
                        tab.Pick(c[0]);
                        Assert.Equal(new double[] { c[0], c[1] }, new double[] { c[0], tab.Form.InsAmount });
                    }
                }
                finally { FutureInsParam.Intance.DefaultHandNum设置列表 = saved; }
            });
        }

        [Fact]
        public void Escape_and_the_reset_button_clear_the_form()
        {
            Ui.Run(() =>
            {
                var tab = new Tab();
                tab.Pick(50011, 6);
                // ProcessCmdKey is called directly with Escape, the same key a press would
                // deliver.
                Ui.Call(tab.Form, "ProcessCmdKey", new Message(), Keys.Escape);
                Assert.Null(tab.Form.StandardContract);
                // Escape clears the contract, price, lots and instruction id.
                Assert.Equal(new[] { 0.0, 0.0, -1.0 }, new[] { tab.Form.InsPrice, tab.Form.InsAmount, tab.Form.InsId });
                tab.Pick(50041, 5);
                tab.Get<OFlatButtonH30>("btnReset").PerformClick();
                Assert.Null(tab.Form.StandardContract);
                Assert.Equal(new[] { 0.0, 0.0, -1.0, 0.0 }, new[] { tab.Form.InsPrice, tab.Form.InsAmount, tab.Form.InsId, tab.Form.PriceLimit });
                Assert.Equal(BuySell.BUY, tab.Form.BuySell);
            });
        }
    }
}
