/*
 * Drives a futures instruction panel: the presenter creates its own FutureInsTradePanel and an
 * AsyncManager that sends background exceptions to that panel. Local parameter refreshes run in
 * the background and reach the panel through CallView. A separate synchronous call sends
 * viewed-state flags for a list of instruction numbers to the logic service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using O.Common.GlobalContext;
using O.Common.LogicServiceDE;
using O.Common.Public;
using O.BizControl.Derivative;
using O.Common.Thread;

namespace O.Menu.Trade.FutureIns
{
    /// <summary>
    /// 股指期货指令
    /// </summary>
    public class FutureInsTradePresenter
    {
        #region properties
        private FutureInsTradePanel _view;

        internal FutureInsTradePanel View
        {
            get { return _view; }
            set { _view = value; }
        }

        private AsyncManager _asyncManager; 
        #endregion

        public FutureInsTradePresenter()
        {
            _view = new FutureInsTradePanel();
            _asyncManager = new AsyncManager(ex => _view.ShowException(ex));
        }

        public void AsyncRefreshLocalParams()
        {
            // A refresh still in flight is stopped first, so at most one refreshLocalParams run is
            // active and the latest request wins.
            if (_asyncManager.IsRunning(refreshLocalParams))
            {
                _asyncManager.StopInvoke(refreshLocalParams);
            }
            _asyncManager.BeginInvoke(refreshLocalParams);
        }

        private void refreshLocalParams(AsyncContext context)
        {
            _asyncManager.CallView(_view.RefreshLocalParams);
        }

        public int UpdateInsNewFlagFunc(List<int> insNoList, bool setOld)
        {
            LSINPUT_期货指令_指令查看状态更新 input = new LSINPUT_期货指令_指令查看状态更新();

            // Null or empty lists return 0 without calling the service. Each number becomes one
            // entry, flagged '1' when setOld is true and '0' otherwise. The first result's
            // InnerErrorNo is returned.
            if (insNoList == null || insNoList.Count <= 0) return 0;
            foreach (int insNo in insNoList)
            {
                input.InsnewflagList.Add(new zl_oinsnewflag() { InsId = insNo, NewinsFlag = setOld ? '1' : '0' });
            }
            return GContext.Get<LSControllerDE>().LS_期货指令_指令查看状态更新.Call(input, -1)[0].InnerErrorNo;
        }

    }
}
