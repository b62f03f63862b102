/*
 * Drives the futures instruction menu's order tabs and its options dialog through real WinForms
 * controls against the stub server. The tests check which rows each query panel shows and keeps,
 * and how option changes reach the open panels and the saved file. Drive handles a modal dialog by
 * polling from a UI-thread timer while the dialog's own message loop runs, so every dialog test
 * acts inside its callback. AddLots builds on Drive to add one default-lot row through the nested
 * lot dialog. Tests that change FutureInsParam.Intance first take a KeepOptions snapshot and
 * restore it in finally, because that instance is shared with other tests and is saved to file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using DevExpress.XtraTab;
using O.BizCommon.Cache;
using O.BizCommon.DerCache;
using O.BizControl;
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.BizControl.GridControls;
using O.DerCommon;
using O.Stubs;
using Xunit;

namespace O.Menu.Trade.FutureIns.Tests
{
    /// <summary>The order tabs of the 期货指令 tab and the instruction options.</summary>
    public class OptionsTests
    {
        /// <summary>
        /// Runs act on the modal dialog of type T that open() shows, then rethrows what act threw;
        /// a dialog that act leaves open without a result is closed.
        /// </summary>
        static void Drive<T>(Action open, Action<T> act) where T : Form
        {
            // An exception thrown by act is caught and stored here so it can be rethrown after
            // open() returns, instead of escaping from the Tick handler.
            Exception error = null;
            // A WinForms timer ticks on the UI thread, so it keeps firing while open() blocks in
            // the modal dialog's message loop.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only a visible form of type T counts, so a dialog that exists but is not yet
                // shown is not driven too early. Until one appears, the tick just returns and the
                // timer polls again.
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                // The timer is disposed at the first match so act runs only once. This matters
                // when act opens a nested dialog that keeps the message loop busy, as AddLots does
                // inside an options dialog.
                timer.Dispose();
                try { act(form); }
                catch (Exception ex) { error = ex; }
                // If act ended without the dialog setting a DialogResult, for example because
                // validation kept it open, the dialog is closed here so that open() can return.
                if (form.DialogResult == DialogResult.None) form.Close();
            };
            timer.Start();
            // open() blocks until the modal dialog closes, and the tick handler does the work in
            // the meantime.
            open();
            // The timer is disposed again for the case where no matching dialog ever appeared, so
            // it stops polling once open() has returned.
            timer.Dispose();
            // ExceptionDispatchInfo rethrows act's assertion failure with its original stack
            // trace, so the test reports the failing line inside the callback.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Adds a default lot row in the option form: a product (dictionary number) or a contract code.</summary>
        static void AddLots(InsOptionForm form, string productOrContract, int lots)
        {
            // Clicking the option form's add button opens the modal lot dialog. The callback fills
            // that dialog's fields and presses its OK button.
            Drive<NewDefaultEntrustAmountForm>(() => Ui.Field<OFlatButtonH30>(form, "btnDefaultHandNum新增").PerformClick(), d =>
            {
                // A leading digit marks a product's dictionary number such as "10". Anything else
                // is taken as a contract code such as "IF2412".
                bool product = char.IsDigit(productOrContract[0]);
                // Index 0 selects the product dimension and index 1 the contract dimension,
                // matching the two branches below.
                Ui.Field<OLabelComboBox>(d, "cmb维度").SelectedIndex = product ? 0 : 1;
                // For a contract, the stock row is looked up by report code in the stub stock
                // cache, and First throws if the code is not there.
                if (product)
                    Ui.Field<ComboDictionary>(d, "cmb品种").Value = productOrContract;
                else
                    Ui.Field<ComboFuturesContract>(d, "cmb代码").StandardContract = StubServer.Cache.Stock.GetAll().First(s => s.ReportCode == productOrContract);
                // The lot count is set after the dimension, so it applies to whichever key was
                // chosen.
                Ui.Field<OLabelNumericEditor>(d, "num手数").Value = lots;
                // If validation refuses the input, OK leaves the dialog open and Drive then closes
                // it.
                Ui.Field<OFlatButtonH30>(d, "btnOK").PerformClick();
            });
        }

        /// <summary>Takes a copy of every option of FutureInsParam.Intance; the returned action puts them back and saves.</summary>
        static Action KeepOptions()
        {
            // This is the shared options instance that the tests change and save.
            var p = FutureInsParam.Intance;
            // Only public writable instance properties are captured, since only those can be put
            // back through SetValue.
            var props = typeof(FutureInsParam).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(x => x.CanWrite).ToList();
            // Values are read now, in the same order as props, so index i pairs each property with
            // its value.
            var values = props.Select(x => x.GetValue(p, null)).ToList();
            // The default-lot list is also taken through its getter method. On restore it is
            // assigned after the property loop, so it is the final value the list takes.
            var hands = p.DefaultHandNum列表获取();
            return () =>
            {
                for (int i = 0; i < props.Count; i++) props[i].SetValue(p, values[i], null);
                p.DefaultHandNum设置列表 = hands;
                // Save writes the restored options back to file, undoing whatever a test saved
                // there.
                p.Save();
            };
        }

        /// <summary>
        /// As the tests use it, a FutureKind row is keyed by kind id with an empty code, and a
        /// Future row by report code with kind 0.
        /// </summary>
        static DefaultHandNum Lots(DefaultHandNumSetDimension dim, string code, int kind, int amount)
        {
            return new DefaultHandNum { DefaultHandNumSetDimension = dim, ReportCode = code, FutureKindId = kind, Amount = amount };
        }

        static string Show(IEnumerable<DefaultHandNum> rows)
        {
            // Rows are rendered as dimension/code/kind/amount and joined by ';', so a whole list
            // compares as one string. A null code concatenates as nothing, so a FutureKind row for
            // kind 10 with 7 lots gives "FutureKind//10/7".
            return string.Join(";", rows.Select(h => h.DefaultHandNumSetDimension + "/" + h.ReportCode + "/" + h.FutureKindId + "/" + h.Amount));
        }

        static FutureInsTradePanel OpenTradePanel(out FutureInsTradeView view)
        {
            // Opens the menu view through the stub UI and takes its instruction trade panel out of
            // a private field.
            view = (FutureInsTradeView)Ui.Open("FutureInsTradeView");
            var panel = Ui.Field<FutureInsTradePanel>(view, "_insTradePanel");
            // The test waits until the panel has a presenter, and the assertion fails if the wait
            // gives up.
            Assert.True(Ui.Until(() => panel.Presenter != null));
            // Pending UI messages are pumped once more before the panel is inspected.
            Ui.Pump(200);
            return panel;
        }

        /// <summary>
        /// Only the first tab's panel exists when the view opens. The all-orders and deals panels
        /// stay null until their tab is first selected, and returning to a tab reuses the panel
        /// built the first time.
        /// </summary>
        [Fact]
        public void Order_tabs_show_the_traders_open_orders_all_orders_and_deals_and_build_each_panel_on_first_selection()
        {
            Ui.Run(() =>
            {
                FutureInsTradeView view;
                var panel = OpenTradePanel(out view);
                var tabs = Ui.Field<OTabControl>(panel, "tabControl");
                // Of the stub data, only entrust 70001 passes the open-orders panel's rules.
                Assert.Equal(new[] { 70001 }, Ui.Field<OrderQueryPanel>(panel, "orderQryPanel").ShownRows.Select(r => r.EntrustNo));
                Assert.Null(Ui.Field<EntrustQueryPanel>(panel, "entQryPanel"));
                Assert.Null(Ui.Field<DealQueryPanel>(panel, "dealQryPanel"));

                tabs.SelectedIndex = 1;
                var all = Ui.Field<EntrustQueryPanel>(panel, "entQryPanel");
                // The all-orders panel lists this trader's entrusts in descending entrust number.
                Assert.Equal(new[] { 70004, 70002, 70001 }, all.ShownRows.Select(r => r.EntrustNo));
                tabs.SelectedIndex = 2;
                Assert.Equal(new[] { 80001 }, Ui.Field<DealQueryPanel>(panel, "dealQryPanel").ShownRows.Select(r => r.DealNo));
                tabs.SelectedIndex = 1;
                // Assert.Same proves that selecting tab 1 again did not build a second panel.
                Assert.Same(all, Ui.Field<EntrustQueryPanel>(panel, "entQryPanel"));
            });
        }

        /// <summary>
        /// Each panel's cache filter is called directly through Ui.Call with made-up rows, so only
        /// the filter rules are tested, independent of the stub data.
        /// </summary>
        [Fact]
        public void Query_tab_filters_keep_interface_30_their_status_set_and_the_traders_futures_rows_only()
        {
            Ui.Run(() =>
            {
                FutureInsTradeView view;
                var panel = OpenTradePanel(out view);
                // A contract of stock type 60 on market 7 is added so that a row naming it can be
                // checked against the stock-type rule.
                StubServer.Cache.Stock.Add(new StockCache { ReportCode = "ZZ60", MarketNo = 7, StockType = 60 });
                // Builds an entrust row from status, interface type, operator, code and market,
                // leaving every other field at its default.
                Func<char, int, int, string, int, FutureEntrustCache> entrust = (status, face, op, code, market) =>
                    new FutureEntrustCache { EntrustStatus = status, TradeInterfaceType = face, OperatorNo = op, ReportCode = code, MarketNo = market };
                Func<string, IFutureEntrustCache, bool> passes = (filter, row) => (bool)Ui.Call(panel, filter, row);

                // Status chars '1' to '9', 'a' and 'b' are each checked. The open-orders filter
                // keeps only 1, 2, 3, 4, 6 and a. The all-orders filter keeps every one but b.
                foreach (char st in "123456789ab")
                {
                    Assert.True(passes("orderQryPanel_CacheFiltering", entrust(st, 30, 1001, "IF2412", 7)) == "12346a".Contains(st), "open orders, status " + st);
                    Assert.True(passes("entQryPanel_CacheFiltering", entrust(st, 30, 1001, "IF2412", 7)) == "123456789a".Contains(st), "all orders, status " + st);
                }
                foreach (string filter in new[] { "orderQryPanel_CacheFiltering", "entQryPanel_CacheFiltering" })
                {
                    // Each row below changes one field of an otherwise passing row (status '4',
                    // interface 30, operator 1001, IF2412 on market 7), so each assertion isolates
                    // one rule.
                    Assert.False(passes(filter, entrust('4', 61, 1001, "IF2412", 7)), filter + ": interface 61");
                    Assert.False(passes(filter, entrust('4', 30, 1002, "IF2412", 7)), filter + ": other trader");
                    // SP m2505&m2509 on market 4 is dropped by both filters, just like the type 60
                    // contract added above.
                    Assert.False(passes(filter, entrust('4', 30, 1001, "SP m2505&m2509", 4)), filter + ": stock type 61");
                    Assert.False(passes(filter, entrust('4', 30, 1001, "ZZ60", 7)), filter + ": stock type 60");
                }

                // The deals filter has no status rule but applies the same interface, operator and
                // stock-type rules. cu2501 on market 3 is its passing base row.
                Func<int, int, string, int, bool> deal = (face, op, code, market) => (bool)Ui.Call(panel, "dealQryPanel_CacheFiltering",
                    new FutureRealdealCache { TradeInterfaceType = face, OperatorNo = op, ReportCode = code, MarketNo = market });
                Assert.True(deal(30, 1001, "cu2501", 3));
                Assert.False(deal(61, 1001, "cu2501", 3));
                Assert.False(deal(30, 1002, "cu2501", 3));
                Assert.False(deal(30, 1001, "SP m2505&m2509", 4));
                Assert.False(deal(30, 1001, "ZZ60", 7));
            });
        }

        /// <summary>
        /// Opens the options dialog from the order form's link, adds 7 lots for product 10 and
        /// turns off cancel confirmation. It then checks that the open panels, the shared instance
        /// and a fresh load of the file all see the change.
        /// </summary>
        [Fact]
        public void Options_from_the_order_form_add_a_default_lot_save_it_to_the_file_and_reach_the_open_panels()
        {
            Ui.Run(() =>
            {
                var restore = KeepOptions();
                try
                {
                    // Starting with confirmation on and an empty lot list means every change
                    // checked below comes from the dialog.
                    FutureInsParam.Intance.撤单二次确认 = true;
                    FutureInsParam.Intance.DefaultHandNum设置列表 = new List<DefaultHandNum>();
                    FutureInsTradeView view;
                    var panel = OpenTradePanel(out view);
                    var pg = Ui.Field<ODevTabControl>(view, "pg");
                    // Page 2 is selected first so the view builds its entrust panel and its query
                    // panel can be checked. The test then goes back to page 0.
                    pg.SelectedTabPage = (XtraTabPage)pg.TabPages[2];
                    var entrusts = Ui.Field<EntrustTreeQueryPanel>(Ui.Field<FutureInsTradeEntrust>(view, "_entrustsPanel"), "entQryPanel");
                    pg.SelectedTabPage = (XtraTabPage)pg.TabPages[0];
                    var open = Ui.Field<OrderQueryPanel>(panel, "orderQryPanel");
                    // Both panels start with confirmation on, taken from the option set above.
                    Assert.True(open.ConfirmBeforeCancel && entrusts.ConfirmBeforeCancel);

                    var setting = Ui.Field<OButton>(Ui.Field<OrderPanel>(panel, "orderPanel"), "oLinkLabel1");
                    Drive<InsOptionForm>(setting.PerformClick, f =>
                    {
                        // AddLots runs its own Drive inside this callback, because the lot dialog
                        // is modal over the option form.
                        AddLots(f, "10", 7);
                        Ui.Field<OCheckBox>(f, "ckb撤单二次确认").Checked = false;
                        Ui.Field<OFlatButtonH30>(f, "btnOK").PerformClick();
                    });

                    Assert.False(open.ConfirmBeforeCancel);     // FutureInsOptionChangedEvent
                    Assert.False(entrusts.ConfirmBeforeCancel); // ParamChangedEvent
                    // Product 10's 7 lots reach contract cu2501 on market 3, so the new row is
                    // used for lookups as soon as the dialog closes.
                    Assert.Equal(7, FutureInsParam.Intance.GetDefaultEntrustAmount("cu2501", 3));
                    // A new instance loaded from file proves that the dialog saved its changes and
                    // did not only change memory.
                    var saved = new FutureInsParam();
                    Ui.Call(saved, "Load");
                    Assert.False(saved.撤单二次确认);
                    Assert.Equal("FutureKind//10/7", Show(saved.DefaultHandNum设置列表));
                }
                finally { restore(); }
            });
        }

        /// <summary>
        /// OK with no product, 101 lots of product 47, and an invalid or over-100-lot index future
        /// contract each show a message and keep the dialog open. Only valid input closes it and
        /// yields a row.
        /// </summary>
        [Fact]
        public void New_default_lot_form_refuses_no_product_over_100_lots_of_an_index_future_and_an_invalid_contract()
        {
            Ui.Run(() =>
            {
                StubServer.Start();
                DefaultHandNum got = null;
                // AddDefaultHandNum shows the dialog modally and returns the row it built, which
                // is captured into got.
                Drive<NewDefaultEntrustAmountForm>(() => got = NewDefaultEntrustAmountForm.AddDefaultHandNum(), d =>
                {
                    var ok = Ui.Field<OFlatButtonH30>(d, "btnOK");
                    var lots = Ui.Field<OLabelNumericEditor>(d, "num手数");
                    var product = Ui.Field<ComboDictionary>(d, "cmb品种");
                    // The first OK is pressed with nothing chosen, giving the first message.
                    ok.PerformClick();
                    product.Value = "47";
                    lots.Value = 101;
                    ok.PerformClick();
                    // A DialogResult of None confirms that the 101-lot refusal kept the dialog
                    // open.
                    Assert.Equal(DialogResult.None, d.DialogResult);
                    // Product 10 is not held to the 100-lot cap, so the same 101 lots pass.
                    product.Value = "10";
                    ok.PerformClick();
                });
                // The product row keeps kind 10, the 101 lots set earlier, and an empty code.
                Assert.Equal("FutureKind//10/101", Show(new[] { got }));
                // Ui.Shown holds the messages in the order they appeared: the no-product message
                // first, then the over-100 refusal.
                Assert.Equal(new[] { "未选中任何期货品种", "股指期货限价指令最大手数不得超过100手" }, Ui.Shown.Select(s => (string)s.Value));

                // The list is cleared so the second dialog's messages are compared on their own.
                Ui.Shown.Clear();
                Drive<NewDefaultEntrustAmountForm>(() => got = NewDefaultEntrustAmountForm.AddDefaultHandNum(), d =>
                {
                    var ok = Ui.Field<OFlatButtonH30>(d, "btnOK");
                    var lots = Ui.Field<OLabelNumericEditor>(d, "num手数");
                    var contract = Ui.Field<ComboFuturesContract>(d, "cmb代码");
                    Ui.Field<OLabelComboBox>(d, "cmb维度").SelectedIndex = 1;
                    // Choosing the contract dimension makes the contract box visible.
                    Assert.True(contract.Visible);
                    ok.PerformClick();
                    // The combination contract is refused with the same message as no contract at
                    // all, so that message appears twice.
                    contract.StandardContract = StubServer.Cache.Stock.GetPK("SP m2505&m2509", 4);
                    ok.PerformClick();
                    // IH2412 at 101 lots gets the over-100 refusal, while IF2412 at exactly 100
                    // lots passes.
                    contract.StandardContract = StubServer.Cache.Stock.GetPK("IH2412", 7);
                    lots.Value = 101;
                    ok.PerformClick();
                    Assert.Equal(DialogResult.None, d.DialogResult);
                    contract.StandardContract = StubServer.Cache.Stock.GetPK("IF2412", 7);
                    lots.Value = 100;
                    ok.PerformClick();
                });
                // A contract row carries the contract's code and kind 0.
                Assert.Equal("Future/IF2412/0/100", Show(new[] { got }));
                Assert.Equal(new[] { "无效的期货合约", "无效的期货合约", "股指期货限价指令最大手数不得超过100手" }, Ui.Shown.Select(s => (string)s.Value));
            });
        }

        /// <summary>
        /// A row whose key is already listed is overwritten only after a Yes, while a new key is
        /// added without asking. Deleting needs a selection and a Yes, and Cancel leaves the saved
        /// list as it was.
        /// </summary>
        [Fact]
        public void Option_form_overwrites_an_existing_key_only_on_yes_deletes_selected_rows_after_asking_and_a_cancel_changes_nothing()
        {
            Ui.Run(() =>
            {
                var restore = KeepOptions();
                try
                {
                    StubServer.Start();
                    FutureInsParam.Intance.DefaultHandNum设置列表 = new List<DefaultHandNum>
                    {
                        Lots(DefaultHandNumSetDimension.FutureKind, "", 10, 5),
                        Lots(DefaultHandNumSetDimension.Future, "IF2412", 0, 2)
                    };
                    // The hook reads answer each time a confirmation is shown, so changing answer
                    // steers the next confirmation.
                    var answer = DialogResult.No;
                    // Only yes/no confirmations use answer; every other message is acknowledged
                    // with OK.
                    Ui.Answer = (kind, payload) => kind == "ShowConfirmYesNo" ? answer : DialogResult.OK;
                    // The form is constructed directly and shown non-modally, so the test acts on
                    // it without Drive.
                    var form = new InsOptionForm("new");
                    form.Show();
                    // The grid's data source is the list the form edits. The final assertion shows
                    // it is not the saved list.
                    var rows = (List<DefaultHandNum>)Ui.Field<OGridControl>(form, "grdDefaultHandNum").DataSource;

                    // Product 10 already has a row, so the form asks. The No answer keeps its 5
                    // lots.
                    AddLots(form, "10", 8);
                    Assert.Equal("FutureKind//10/5;Future/IF2412/0/2", Show(rows));
                    answer = DialogResult.Yes;
                    // With Yes, product 10 becomes 8 lots and the existing IF2412 row becomes 4.
                    // Each asks once, giving three confirmations in all.
                    AddLots(form, "10", 8);
                    AddLots(form, "IF2412", 4);
                    Assert.Equal("FutureKind//10/8;Future/IF2412/0/4", Show(rows));
                    Assert.Equal(3, Ui.Shown.Count(s => s.Key == "ShowConfirmYesNo"));
                    // Product 20 is a new key, so it is appended with no confirmation and the
                    // count stays at three.
                    AddLots(form, "20", 1);
                    Assert.Equal(3, rows.Count);
                    Assert.Equal(3, Ui.Shown.Count(s => s.Key == "ShowConfirmYesNo"));

                    var view = Ui.Field<OGridView>(form, "grdViewDefaultHandNum");
                    var delete = Ui.Field<OFlatButtonH30>(form, "btnDefaultHandNum删除");
                    view.ClearSelection();
                    // With nothing selected, the form only reports that a selection is needed.
                    delete.PerformClick();
                    Assert.Equal("请先选中要删除的默认手数设置", Ui.Shown.Last().Value);
                    // Rows 0 and 2 are product 10 and product 20. The first delete is declined,
                    // keeping all three rows.
                    view.SelectRow(0);
                    view.SelectRow(2);
                    answer = DialogResult.No;
                    delete.PerformClick();
                    Assert.Equal(3, rows.Count);
                    answer = DialogResult.Yes;
                    delete.PerformClick();
                    // The confirmation message names the number of selected rows, 2 here.
                    Assert.Equal("确实要删除选中的2条默认手数设置吗？", Ui.Shown.Last().Value);
                    Assert.Equal("Future/IF2412/0/4", Show(rows));

                    // Cancel discards every edit, so the shared instance still holds the two rows
                    // set at the start.
                    Ui.Field<OFlatButtonH30>(form, "btnCancel").PerformClick();
                    form.Close();
                    Assert.Equal("FutureKind//10/5;Future/IF2412/0/2", Show(FutureInsParam.Intance.DefaultHandNum设置列表));
                }
                finally { restore(); }
            });
        }

        /// <summary>
        /// Every option on the fair-entrust panel's options dialog is flipped from a known starting
        /// state. The test then checks the shared instance, that panel's open-orders tree, and that
        /// a fresh load from file matches every writable property.
        /// </summary>
        [Fact]
        public void Options_set_from_the_fair_entrust_panel_are_read_back_by_a_fresh_load_and_reach_its_panels()
        {
            Ui.Run(() =>
            {
                var restore = KeepOptions();
                try
                {
                    var p = FutureInsParam.Intance;
                    // The chained assignment sets all four confirmation options to true.
                    p.撤单二次确认 = p.撤单申请提交成功后弹出提示框 = p.改单时需要二次确认 = p.直接点击委托价格进行改单需要二次确认 = true;
                    p.启用双击委托撤单功能 = p.允许拆单 = false;
                    p.DefaultBuyPriceType = p.DefaultSellPriceType = PriceType.最新价;
                    p.RiskFocus = "1";
                    // The last entrust, asset and combination ids, the invest type, the amount
                    // type and the pre-order confirmation are not in the dialog. The closing loop
                    // checks that they come back from file unchanged.
                    p.LastEntrustNo = 70123;
                    p.LastAssetId = 1012;
                    p.LastCombiId = 10121;
                    p.InvestType = FutureInvestType.保值;
                    p.InsAmountType = InsAmountType.比例;
                    p.下单前是否需要二次确认 = false;
                    p.DefaultHandNum设置列表 = new List<DefaultHandNum> { Lots(DefaultHandNumSetDimension.Future, "SR505", 0, 3) };

                    var view = (FutureInsTradeView)Ui.Open("FutureInsTradeView");
                    var pg = Ui.Field<ODevTabControl>(view, "pg");
                    // Page 1 hosts the fair-entrust panel. Its open-orders tree appears after
                    // selection, so the test waits for it.
                    pg.SelectedTabPage = (XtraTabPage)pg.TabPages[1];
                    var fair = Ui.Field<FutureInsFairEntrust>(view, "_fairEntrustPanel");
                    Assert.True(Ui.Until(() => Ui.Field<OrderTreeQueryPanel>(fair, "orderQryPanel") != null));
                    var setting = Ui.Field<OButton>(Ui.Field<FutureFairEntrustPanel>(fair, "orderPanel"), "btnSet");
                    Drive<InsOptionForm>(setting.PerformClick, f =>
                    {
                        foreach (string box in new[] { "ckb撤单二次确认", "ckb撤单成功确认", "ckb改单二次确认", "ckb双击撤单", "ckb单击改单", "chk允许拆单" })
                            Ui.Field<OCheckBox>(f, box).Checked ^= true;
                        // Index 1 of the risk focus list stores "2", as asserted below.
                        Ui.Field<ORadioButtonList>(f, "rblstRiskFocus").SelectedIndex = 1;
                        Ui.Field<OFlatSplitButton>(f, "drp_buyDefaultPrice").EnumSelectedSet(PriceType.限价);
                        Ui.Field<OFlatSplitButton>(f, "drp_sellDefaultPriceType").EnumSelectedSet(PriceType.限价);
                        // The rounding combo's value is the enum's integer written as text.
                        Ui.Field<OLabelComboBox>(f, "lcb_EntrustAmountRound").Value = ((int)EntrustNumFloat.四舍五入).ToString();
                        Ui.Field<OFlatButtonH30>(f, "btnOK").PerformClick();
                    });

                    Assert.False(p.撤单二次确认 || p.撤单申请提交成功后弹出提示框 || p.改单时需要二次确认 || p.直接点击委托价格进行改单需要二次确认);
                    Assert.True(p.启用双击委托撤单功能 && p.允许拆单);
                    Assert.Equal("2", p.RiskFocus);
                    Assert.Equal(PriceType.限价, p.DefaultBuyPriceType);
                    Assert.Equal(PriceType.限价, p.DefaultSellPriceType);
                    Assert.Equal(EntrustNumFloat.四舍五入, p.EntrustFloatInMultiTrade);
                    var open = Ui.Field<OrderTreeQueryPanel>(fair, "orderQryPanel");
                    // The open-orders tree picks up all three flipped options without being
                    // reopened.
                    Assert.True(!open.ConfirmBeforeCancel && open.CanSplit && open.EnableDoubleClickCancel); // ParamChangedEvent

                    var saved = new FutureInsParam();
                    Ui.Call(saved, "Load");
                    // Every writable property except the lot list is compared with Equals between
                    // the live and the loaded instance. The list is compared as text below,
                    // because List<T> uses reference equality.
                    foreach (var prop in typeof(FutureInsParam).GetProperties().Where(x => x.CanWrite && x.PropertyType != typeof(List<DefaultHandNum>)))
                        Assert.True(Equals(prop.GetValue(p, null), prop.GetValue(saved, null)), prop.Name);
                    Assert.Equal("Future/SR505/0/3", Show(saved.DefaultHandNum设置列表));
                }
                finally { restore(); }
            });
        }
    }
}
