/*
 * Connects an OrderPanel to the back-end services for placing futures orders. View initialisation
 * and option saving run through an AsyncManager, which stops any still-running call of the same
 * method before starting a new one and sends errors back to the panel. Entrust calls the
 * derivative future entrust service synchronously and returns its risk warnings and results.
 */
using System;
using System.Collections.Generic;
using O.BizControl.Derivative;
using O.Common.Public;
using O.BizCommon.Cache;
using O.Menu.Ins.DerCommon;
using O.Common.GlobalContext;
using O.Common.LogicServiceDE;
using O.Common.Thread;
using O.Menu.Trade.FutureIns.Properties;

namespace O.Menu.Trade.FutureIns
{
    public class OrderPanelPresenter
    {
        #region Properties
        /// <summary>
        /// 不走委托的委托状态(未报，买卖配对，非法，已成)
        /// </summary>
        public static char[] CNS_NoOrderEntrustStaust = new char[]{ '5', '7', '9', '8'};

        /// <summary>
        /// 可撤委托的委托状态（新报，已报，部分成交）
        /// </summary>
        public static char[] CNS_CancelEntrustStaust = new char[]{'A', 'B', 'C', 'D', 'E', 'F' };

        private AsyncManager _asynManager;

        private OrderPanel _view;
        public OrderPanel View
        {
            get { return _view; }
            set { _view = value; }
        }

        #endregion

        public OrderPanelPresenter(OrderPanel view)
        {
            _view = view;
            // Exceptions raised in background runs are shown on the view.
            _asynManager = new AsyncManager(ex => View.ShowException(ex));
        }


        #region methods
        public void AsyncInitView()
        {
            if (_asynManager.IsRunning(initView))
            {
                _asynManager.StopInvoke(initView);
            }
            _asynManager.BeginInvoke(initView);
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        private void initView(AsyncContext context)
        {
            _asynManager.CallView(_view.InitView);
        }

        /// <summary>
        /// 下单
        /// </summary>
        public void Entrust(FutureEntrustInModel entrustsIn,
                                                   out List<FutureRiskWarnDetailModel> riskOut,
                                                   out List<FutureEntrustResultConfirmModel> resultsOut)
        {
            // Both out lists are new for each call and are passed by ref for the service to fill.
            // The caller's entrustsIn is changed, because its CanSplit is overwritten from the
            // saved 允许拆单 option.
            resultsOut = new List<FutureEntrustResultConfirmModel>();
            riskOut = new List<FutureRiskWarnDetailModel>();
            entrustsIn.CanSplit = FutureInsParam.Intance.允许拆单;
            DerivativeContext.Get().期货委托服务.Entrust(entrustsIn, ref riskOut, ref resultsOut);
        }

        /// <summary>
        /// 保存指令选项
        /// </summary>
        public void SaveInsOption(FutureInsParam args)
        {
            // A save that is still running is stopped before the new args are submitted.
            if (_asynManager.IsRunning<FutureInsParam>(SaveInsOptionInternal))
            {
                _asynManager.StopInvoke<FutureInsParam>(SaveInsOptionInternal);
            }
            _asynManager.BeginInvoke<FutureInsParam>(SaveInsOptionInternal, args);
        }

        private void SaveInsOptionInternal(AsyncContext context, FutureInsParam args)
        {
            try
            {
                args.Save();
                if (context.NeedStop)
                {
                    return;
                }
            }
            catch (Exception e)
            {
                // Save failures do not propagate to the caller. They are wrapped with the 保存指令选项出错
                // resource text and shown on the panel through CallView.
                _asynManager.CallView<Exception>(_view.ShowException, new OException(Resources.保存指令选项出错, e, false));
            }
        }
        #endregion
    }
}
