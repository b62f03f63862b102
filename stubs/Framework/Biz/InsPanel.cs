// Stand-in for the trading client's framework: the futures instruction list (FuturePackageInsPanel) of O.Menu.Ins.DerCommon.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using O.BizCommon.Cache;
using O.BizCommon.DerCache;
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.Common.GlobalContext;
using O.DerCommon;
using CacheReader = O.BizCommon.Cache.IClientCacheReader;
using DerCacheReader = O.BizCommon.DerCache.IClientCacheReader;

namespace O.Menu.Ins.DerCommon
{
    public partial interface IFuturePackageInsViewEntity
    {
        int InsId { get; }
        double InsPrice { get; }
    }

    /// <summary>One contract line of an instruction (a DerInsStock row with its DerIns row), as the list shows it.</summary>
    public partial class FuturePackageInsViewEntity : IFuturePackageInsViewEntity
    {
        public FuturePackageInsViewEntity(IDerInsCache ins, IDerInsStockCache insStock)
        {
            var cache = GContext.Get<CacheReader>();
            ParentCacheItem = ins;
            ChildCacheItem = insStock;
            FundCache = cache.Fund.GetPK(insStock.FundId);
            AssetCache = cache.Asset.GetPK(insStock.AssetId);
            CombiCache = cache.Combi.GetPK(insStock.CombiId);
            var quote = FutureH5Helper.GetHelper().GetH5Quote(insStock.ReportCode, insStock.MarketNo);
            H5Quote = quote == null ? 0 : quote.LastPrice;
            FutureInvestType = FutureInvestType.投机;
            foreach (var t in new[] { FutureInvestType.投机, FutureInvestType.保值, FutureInvestType.套利 })
                if (FutureCommonService.GetService().GetInvestType(t) == insStock.InvestType)
                    FutureInvestType = t;
        }

        public int InsId { get { return ChildCacheItem.InsId; } }
        public int InsStockId { get { return ChildCacheItem.InsStockId; } }
        public char InsStatus { get { return ParentCacheItem.InsStatus; } }
        public string StockCode { get { return ChildCacheItem.ReportCode; } }
        public int MarketNo { get { return ChildCacheItem.MarketNo; } }
        public int EntrustDirection { get { return ChildCacheItem.EntrustDirection; } }
        public FutureInvestType FutureInvestType { get; private set; }
        public double InsPrice { get { return ChildCacheItem.InsPrice; } }
        /// <summary>Last price of the contract when the row was built.</summary>
        public double H5Quote { get; private set; }
        public double InsAmount { get { return ChildCacheItem.InsAmount; } }
        /// <summary>Lots entrusted so far (EntrustAmount + TotalEntrustAmount of the instruction stock).</summary>
        public double EntrustAmount { get { return ChildCacheItem.EntrustAmount + ChildCacheItem.TotalEntrustAmount; } }
        public double UnEntrustNum { get { return Math.Max(0, InsAmount - EntrustAmount); } }
        /// <summary>Entrusted lots in percent of the instruction's lots, 2 decimals.</summary>
        public double EntrustRatioDisplay { get { return Ratio(EntrustAmount); } }
        public double DealRatioDisplay { get { return Ratio(ChildCacheItem.DealAmount); } }

        public IDerInsCache ParentCacheItem { get; private set; }
        public IDerInsStockCache ChildCacheItem { get; private set; }
        public IFundCache FundCache { get; private set; }
        public IAssetCache AssetCache { get; private set; }
        public ICombiCache CombiCache { get; private set; }

        private double Ratio(double amount)
        {
            return InsAmount > 0 ? Math.Round(amount / InsAmount * 100, 2) : 0;
        }
    }

    /// <summary>
    /// Lists the signed-in trader's instructions (DerIns rows of TradeOperator = the session's operator
    /// passing every CacheFiltering handler, one row per DerInsStock line). Double-clicking a row raises InsTradeGridDoubleClickEvent with that row and
    /// InsFairGridDoubleClickEvent with the selected rows; GetInsStocks gives the selected rows'
    /// instruction stocks. While shown, the list reloads when its rows change.
    /// </summary>
    public partial class FuturePackageInsPanel : OUserControl
    {
        private readonly DataGridView _grid = BizGrid.Create();
        private List<IFuturePackageInsViewEntity> _rows = new List<IFuturePackageInsViewEntity>();
        private string _signature;
        private bool _inited;

        public FuturePackageInsPanel()
        {
            _grid.MultiSelect = true;
            _grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) DoubleClickRow(e.RowIndex); };
            Controls.Add(_grid);
        }

        public event Predicate<IDerInsCache> CacheFiltering;
        public event Action<object, IFuturePackageInsViewEntity> InsTradeGridDoubleClickEvent;
        public event Action<object, List<FuturePackageInsViewEntity>> InsFairGridDoubleClickEvent;

        public InsPanelType InsPanelType { get; set; }
        public bool InsTradeMode { get; set; }
        public object Presenter { get; set; }

        /// <summary>The rows shown, in grid order.</summary>
        public List<IFuturePackageInsViewEntity> DataSource
        {
            get { return _rows.ToList(); }
        }

        public void Init()
        {
            if (!_inited && !O.Common.Public.FormHelper.IsDesignMode())
                RegisterVisibleAutoRunHandler(() => ShowRows(false), 1000, true);
            _inited = true;
        }

        public void LoadData()
        {
            ShowRows(true);
        }

        public void RefreshData()
        {
            ShowRows(true);
        }

        public void AsynForceRefreshData()
        {
            if (InvokeRequired)
                BeginInvoke((Action)LoadData);
            else
                LoadData();
        }

        /// <summary>The selected rows, in grid order.</summary>
        public List<FuturePackageInsViewEntity> SelectedRows
        {
            get
            {
                return _grid.Rows.Cast<DataGridViewRow>().Where(r => r.Selected)
                    .Select(r => r.Tag as FuturePackageInsViewEntity).Where(r => r != null).ToList();
            }
        }

        public List<IDerInsStockCache> GetInsStocks()
        {
            return SelectedRows.Select(r => r.ChildCacheItem).Distinct().ToList();
        }

        /// <summary>Selects exactly the rows at these indexes (of DataSource).</summary>
        public void SelectRows(params int[] indexes)
        {
            _grid.ClearSelection();
            foreach (int i in indexes)
                _grid.Rows[i].Selected = true;
        }

        /// <summary>What a double-click on the row at this index (of DataSource) does; the row joins the selection.</summary>
        public void DoubleClickRow(int index)
        {
            var row = _grid.Rows[index];
            row.Selected = true;
            var entity = row.Tag as FuturePackageInsViewEntity;
            if (InsTradeGridDoubleClickEvent != null)
                InsTradeGridDoubleClickEvent(this, entity);
            if (InsFairGridDoubleClickEvent != null)
                InsFairGridDoubleClickEvent(this, SelectedRows);
        }

        private List<IFuturePackageInsViewEntity> Build()
        {
            var der = GContext.Get<DerCacheReader>();
            var filters = CacheFiltering == null ? new Delegate[0] : CacheFiltering.GetInvocationList();
            int operatorNo = GContext.Get<IAppSession>().OperatorInfo.OperatorNo;
            return der.DerIns.GetAll()
                .Where(ins => ins.TradeOperator == operatorNo && filters.All(f => ((Predicate<IDerInsCache>)f)(ins)))
                .OrderByDescending(ins => ins.InsId)
                .SelectMany(ins => der.DerInsStock.Get1(ins.InsId).OrderBy(s => s.InsStockId)
                    .Select(s => (IFuturePackageInsViewEntity)new FuturePackageInsViewEntity(ins, s)))
                .ToList();
        }

        private void ShowRows(bool force)
        {
            var rows = Build();
            string signature = BizGrid.Signature(typeof(FuturePackageInsViewEntity), rows);
            if (!force && signature == _signature)
                return;
            var selected = new HashSet<int>(SelectedRows.Select(r => r.InsStockId));
            _signature = signature;
            _rows = rows;
            BizGrid.Fill(_grid, typeof(FuturePackageInsViewEntity), rows, null);
            _grid.ClearSelection();
            foreach (DataGridViewRow r in _grid.Rows)
                r.Selected = selected.Contains(((FuturePackageInsViewEntity)r.Tag).InsStockId);
        }
    }
}
