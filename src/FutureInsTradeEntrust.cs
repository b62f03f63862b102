/*
 * Hosts an entrust tree query panel that shows only the current operator's stock-index and
 * commodity futures entrusts whose status is in a fixed set, excluding futures spot and arbitrage
 * instruments. On load, outside design mode, it initialises the derivative context, hooks the row
 * filter, loads data once and subscribes to parameter changes. Each change re-copies the cancel,
 * modify and split options onto the panel. The subscription is removed in Dispose.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using O.Common.GlobalContext;
using O.DerCommon;
using O.BizCommon.Cache;
using O.BizCommon.DerCache;
using IClientCacheReader = O.BizCommon.Cache.IClientCacheReader;

using O.Common.Public;
using O.BizControl.GridControls;
using O.Menu.Ins.DerCommon;
using O.BizControl.Derivative;
using O.BizControl.BaseControl;
using DevExpress.XtraEditors;

namespace O.Menu.Trade.FutureIns
{
    public partial class FutureInsTradeEntrust : OUserControl
    {
        /// <summary>
        /// Entrust status characters that pass the filter; any status outside '1' to '9' and 'a'
        /// hides the row.
        /// </summary>
        private readonly char[] entPanelShownStatus;

        public FutureInsTradeEntrust()
        {
            entPanelShownStatus = new char[]{
'1','2','3','4','5','6','7','8','9',
'a',
};
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (FormHelper.IsDesignMode())
                return;


            DerivativeContext.Get().Init();
            this.Init();

        }
        public void Init()
        {
            entQryPanel.CacheFiltering += entQryPanel_CacheFiltering;
            // The filter is attached before Init and LoadData, so the first load is already
            // filtered.
            entQryPanel.Init();

            entQryPanel.TopSplitLineVisible = true;
            entQryPanel.TopToolBarVisible = true;
            entQryPanel.LoadData();//加载一次

            //标准版参数设置绑定与期权品种无关的参数
            FutureInsParam.Intance.ParamChangedEvent += Intance_ParamChangedEvent;
            // Applies the current parameter values now instead of waiting for the first change
            // event.
            RefreshLocalParam();

        }

        void Intance_ParamChangedEvent()
        {
            RefreshLocalParam();
        }
        //异步查询数据
        public void AsyncRefreshData()
        {
            entQryPanel.AsynForceRefreshData();
        }
        public void RefreshLocalParam()
        {
            entQryPanel.EnableDoubleClickCancel = FutureInsParam.Intance.启用双击委托撤单功能;
            entQryPanel.ConfirmBeforeCancel = FutureInsParam.Intance.撤单二次确认;
            entQryPanel.ConfirmAfterCancelSuccess = FutureInsParam.Intance.撤单申请提交成功后弹出提示框;
            entQryPanel.ConfirmBeforeModify = FutureInsParam.Intance.改单时需要二次确认;
            entQryPanel.ConfirmBeforeModifyForGrid = FutureInsParam.Intance.直接点击委托价格进行改单需要二次确认;
            entQryPanel.CanSplit = FutureInsParam.Intance.允许拆单;
        }
        /// <summary>
        /// Returns true to keep a row. A null cache, another interface type, another operator's
        /// entrust, an unlisted status, or a futures spot or arbitrage instrument each returns
        /// false.
        /// </summary>
        private bool entQryPanel_CacheFiltering(IFutureEntrustCache cache)
        {
            if (cache == null)
                return false;
            //非期货套利、股指，过滤掉
            if (cache.TradeInterfaceType != InnerTradeInterfaceType.股指期货 && cache.TradeInterfaceType != InnerTradeInterfaceType.商品期货)
                return false;
            //非自己的委托，过滤掉
            if (cache.OperatorNo != GContext.Get<IAppSession>().OperatorInfo.OperatorNo)
                return false;
            //只显示指定状态的委托
            if (!entPanelShownStatus.Contains(cache.EntrustStatus))
                return false;

            // Looks up the instrument by report code and market to check its stock type.
            var stockCache = GContext.Get<IClientCacheReader>().Stock.GetPK(cache.ReportCode, cache.MarketNo, false);
            if (stockCache.StockType == InnerStockType.期货现货 || stockCache.StockType == InnerStockType.期货套利)
                return false;

            return true;
        }

    
    }
}
