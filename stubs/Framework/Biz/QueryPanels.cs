// Stand-in for the trading client's framework: the entrust and deal query panels of O.BizControl.Derivative.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using O.BizCommon.DerCache;
using O.BizControl.BaseControl;
using O.Common.GlobalContext;
using O.DerCommon;

namespace O.BizControl.Derivative
{
    /// <summary>
    /// Shows the rows of a cache that pass every CacheFiltering handler. Init, LoadData and
    /// AsynForceRefreshData load them; while shown, the panel reloads when the rows change.
    /// </summary>
    public abstract partial class BizCacheQueryPanel<T> : OUserControl where T : class
    {
        private readonly DataGridView _grid = BizGrid.Create();
        private readonly List<T> _rows = new List<T>();
        private string _signature;
        private bool _inited;

        protected BizCacheQueryPanel()
        {
            Controls.Add(_grid);
        }

        public event Predicate<T> CacheFiltering;

        public string GridName { get; set; }
        public bool NeedRefreshView { get; set; }
        public DisplayMode DisplayMode { get; set; }
        public bool AdviseFlag { get; set; }
        public List<int> FundIdList { get; set; }
        public List<int> AssetIdList { get; set; }
        public List<int> CombiIdList { get; set; }
        public bool 分割线1是否显示 { get; set; }
        public bool 工具栏1是否显示 { get; set; }

        /// <summary>The rows shown, in grid order.</summary>
        public List<T> ShownRows
        {
            get { return _rows.ToList(); }
        }

        protected abstract List<T> AllRows();

        public void Init()
        {
            if (!_inited && !O.Common.Public.FormHelper.IsDesignMode())
                RegisterVisibleAutoRunHandler(RefreshIfChanged, 1000, true);
            _inited = true;
            LoadData();
        }

        public void LoadData()
        {
            ShowRows(Filtered(), true);
        }

        public void AsynForceRefreshData()
        {
            if (InvokeRequired)
                BeginInvoke((Action)LoadData);
            else
                LoadData();
        }

        private void RefreshIfChanged()
        {
            ShowRows(Filtered(), false);
        }

        private List<T> Filtered()
        {
            var filters = CacheFiltering == null ? new Delegate[0] : CacheFiltering.GetInvocationList();
            return AllRows().Where(r => filters.All(f => ((Predicate<T>)f)(r))).ToList();
        }

        private void ShowRows(List<T> rows, bool force)
        {
            string signature = BizGrid.Signature(typeof(T), rows);
            if (!force && signature == _signature)
                return;
            _signature = signature;
            _rows.Clear();
            _rows.AddRange(rows);
            BizGrid.Fill(_grid, typeof(T), rows, null);
        }

        protected static O.BizCommon.DerCache.IClientCacheReader DerCache
        {
            get { return GContext.Get<O.BizCommon.DerCache.IClientCacheReader>(); }
        }
    }

    /// <summary>The futures entrust cache; the cancel / modify options are kept as plain settings.</summary>
    public abstract partial class BizEntrustQueryPanel : BizCacheQueryPanel<IFutureEntrustCache>
    {
        public bool EnableCancel { get; set; }
        public bool EnableCancelAll { get; set; }
        public bool EnableCancelCondition { get; set; }
        public bool EnableCancelLast { get; set; }
        public bool EnableModify { get; set; }
        public bool EnableModifyByGuadan { get; set; }
        public bool EnableModifyByPankou { get; set; }
        public bool EnableDataSummarize { get; set; }
        public bool EnableDoubleClickCancel { get; set; }
        public bool EnableGridModify { get; set; }
        public bool EnableCustomFilter { get; set; }
        public bool CanSplit { get; set; }
        public bool SingleMultFlag { get; set; }
        public bool ConfirmBeforeCancel { get; set; }
        public bool ConfirmAfterCancelSuccess { get; set; }
        public bool ConfirmBeforeModify { get; set; }
        public bool ConfirmBeforeModifyForGrid { get; set; }
        public bool 分割线2是否显示 { get; set; }
        public bool 工具栏2是否显示 { get; set; }
        public string TreeGridName { get; set; }
        public bool TopSplitLineVisible { get; set; }
        public bool TopToolBarVisible { get; set; }
        public bool BottomSplitLineVisible { get; set; }
        public bool BottomToolBarVisible { get; set; }
        /// <summary>The last entrust number the owner placed.</summary>
        public Func<int> GetLastEntrustNo { get; set; }

        /// <summary>Applies the option settings; with reload the rows are loaded again.</summary>
        public void RefreshLocalParam(bool reload)
        {
            if (reload)
                LoadData();
        }

        /// <summary>Back to the default query: every entrust that passes the filters.</summary>
        public void ResetQueryFunctions()
        {
            LoadData();
        }

        protected override List<IFutureEntrustCache> AllRows()
        {
            return DerCache.FutureEntrust.GetAll().OrderByDescending(e => e.EntrustNo).ToList();
        }
    }

    public partial class OrderQueryPanel : BizEntrustQueryPanel
    {
    }

    public partial class OrderTreeQueryPanel : BizEntrustQueryPanel
    {
    }

    public partial class EntrustQueryPanel : BizEntrustQueryPanel
    {
    }

    public partial class EntrustTreeQueryPanel : BizEntrustQueryPanel
    {
    }

    /// <summary>The futures deal cache; the sum options are kept as plain settings.</summary>
    public partial class DealQueryPanel : BizCacheQueryPanel<IFutureRealdealCache>
    {
        public bool EnableBatchSum { get; set; }
        public bool EnableDetailSum { get; set; }
        public bool EnableEntSum { get; set; }
        public bool EnableCodeSum { get; set; }
        public bool CheckedBatchSum { get; set; }
        public bool CheckedDetailSum { get; set; }
        public bool CheckedEntSum { get; set; }
        public bool CheckedCodeSum { get; set; }

        protected override List<IFutureRealdealCache> AllRows()
        {
            return DerCache.FutureRealdeal.GetAll().OrderByDescending(d => d.DealNo).ToList();
        }
    }
}
