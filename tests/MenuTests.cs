/*
 * Opens the futures instruction trade view and checks its four tabs. Each tab's panel must be
 * built only when first selected and kept afterwards, and RefreshData must bring new cache rows
 * into the visible tab's grid.
 */
using System.Linq;
using DevExpress.XtraTab;
using O.BizCommon.DerCache;
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.Common.GlobalContext;
using O.Stubs;
using Xunit;

namespace O.Menu.Trade.FutureIns.Tests
{
    public class MenuTests
    {
        [Fact]
        public void Menu_opens_four_tabs_builds_each_panel_once_and_refreshes_the_visible_one()
        {
            Ui.Run(() =>
            {
                // When the view opens, only the first tab's panel exists; the others stay null.
                var view = (FutureInsTradeView)Ui.Open("FutureInsTradeView");
                var pg = Ui.Field<ODevTabControl>(view, "pg");
                Assert.Equal(new[] { "期货指令", "平仓确认", "委托查询", "成交查询" }, pg.TabPages.Cast<XtraTabPage>().Select(p => p.Text));
                // The view registers itself in the trader's menus, and Until waits for that.
                Assert.True(Ui.Until(() => ((TraderInfo)GContext.Get<IDataService>().TraderInfo).Menus.Contains(view)));
                Assert.NotNull(Ui.Field<FutureInsTradePanel>(view, "_insTradePanel"));
                Assert.Null(Ui.Field<FutureInsFairEntrust>(view, "_fairEntrustPanel"));
                Assert.Null(Ui.Field<FutureInsTradeEntrust>(view, "_entrustsPanel"));
                Assert.Null(Ui.Field<FutureInsTradeDeal>(view, "_dealPanel"));

                pg.SelectedTabPage = (XtraTabPage)pg.TabPages[2];
                Ui.Pump();
                var entrusts = Ui.Field<FutureInsTradeEntrust>(view, "_entrustsPanel");
                Assert.NotNull(entrusts);
                var grid = Ui.Field<EntrustTreeQueryPanel>(entrusts, "entQryPanel");
                int shown = grid.ShownRows.Count;

                // A new entrust of the trader appears once the menu refreshes its visible tab.
                var row = (FutureEntrustCache)StubServer.DerCache.FutureEntrust.GetAll().First(e => grid.ShownRows.Contains(e));
                // The new entrust copies the trader, contract, status and interface of a shown
                // row, so it passes the grid's filters; only its number differs.
                StubServer.DerCache.FutureEntrust.Add(new FutureEntrustCache { EntrustNo = 99999, OperatorNo = row.OperatorNo, ReportCode = row.ReportCode, MarketNo = row.MarketNo, EntrustStatus = row.EntrustStatus, TradeInterfaceType = row.TradeInterfaceType });
                view.RefreshData();
                // Until polls, since the refresh does not have to land at once.
                Assert.True(Ui.Until(() => grid.ShownRows.Count == shown + 1));

                // Leaving the tab and coming back keeps the same panel instance.
                pg.SelectedTabPage = (XtraTabPage)pg.TabPages[0];
                pg.SelectedTabPage = (XtraTabPage)pg.TabPages[2];
                Assert.Same(entrusts, Ui.Field<FutureInsTradeEntrust>(view, "_entrustsPanel"));
                // Tabs 1 and 3 also get their panels on first selection.
                pg.SelectedTabPage = (XtraTabPage)pg.TabPages[1];
                Assert.NotNull(Ui.Field<FutureInsFairEntrust>(view, "_fairEntrustPanel"));
                pg.SelectedTabPage = (XtraTabPage)pg.TabPages[3];
                Assert.NotNull(Ui.Field<FutureInsTradeDeal>(view, "_dealPanel"));
            });
        }
    }
}
