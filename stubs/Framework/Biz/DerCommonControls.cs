// Stand-in for the trading client's framework: the futures input controls of O.DerCommon (contract picker, direction selector, invest type and direction drop-downs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using O.BizCommon.Cache;
using O.BizControl.BaseControl;
using O.BizControl.Derivative;
using O.Common.GlobalContext;

namespace O.DerCommon
{
    /// <summary>
    /// Picks a futures contract (a stock-cache row that has a futures-cache row) by typing its code or
    /// choosing it from the list. HSValueChanged is raised whenever StandardContract changes.
    /// </summary>
    public partial class ComboFuturesContract : OUserControl
    {
        private readonly ComboBox _combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDown };
        private List<IStockCache> _contracts = new List<IStockCache>();
        private IStockCache _contract;
        private bool _showing;

        public ComboFuturesContract()
        {
            Controls.Add(_combo);
            Size = new Size(213, 28);
            _combo.DropDown += (s, e) => LoadContracts();
            _combo.SelectionChangeCommitted += (s, e) =>
            {
                if (_combo.SelectedIndex >= 0 && _combo.SelectedIndex < _contracts.Count)
                    StandardContract = _contracts[_combo.SelectedIndex];
            };
            _combo.TextChanged += (s, e) => PickTyped(false);
            _combo.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) PickTyped(true); };
            _combo.Leave += (s, e) => PickTyped(true);
        }

        public event EventHandler HSValueChanged;

        public string EmptyTextTip1 { get; set; }
        public string EmptyTextTip2 { get; set; }
        public bool EnableInstantValidation { get; set; }
        public bool EnableWhiteList { get; set; }
        public bool EnableLockMode { get; set; }
        public bool AllowEmpty { get; set; }
        public string MarketLimit { get; set; }
        public FuturesOrderMode OrderMode { get; set; }
        public OUsableRange UsableRange { get; set; }
        public bool ReadOnly { get { return !_combo.Enabled; } set { _combo.Enabled = !value; } }

        /// <summary>The chosen arbitrage contract; the list offers single contracts only, so it stays as set.</summary>
        public IStockCache StandardArbitrage { get; set; }

        public IStockCache StandardContract
        {
            get { return _contract; }
            set
            {
                if (ReferenceEquals(value, _contract))
                    return;
                _contract = value;
                ShowContract();
                if (HSValueChanged != null)
                    HSValueChanged(this, EventArgs.Empty);
            }
        }

        public void ClearFuturesContracts()
        {
            StandardArbitrage = null;
            StandardContract = null;
            ShowContract();
        }

        public void ClearStockInfo()
        {
            ClearFuturesContracts();
        }

        private void LoadContracts()
        {
            var cache = GContext.Get<IClientCacheReader>();
            _contracts = cache.Stock.GetAll().Where(s => cache.Future.GetPK(s.MarketNo, s.ReportCode) != null)
                .OrderBy(s => s.MarketNo).ThenBy(s => s.ReportCode).ToList();
            string text = _combo.Text;
            _showing = true;
            _combo.Items.Clear();
            _combo.Items.AddRange(_contracts.Select(Caption).ToArray());
            _combo.Text = text;
            _showing = false;
        }

        /// <summary>The typed text picks the contract whose code (or caption) it is; on leaving, unknown text clears the choice.</summary>
        private void PickTyped(bool leaving)
        {
            if (_showing)
                return;
            string text = (_combo.Text ?? "").Trim();
            if (_contract != null && text == Caption(_contract))
                return;
            if (_contracts.Count == 0)
                LoadContracts();
            var found = _contracts.FirstOrDefault(s => string.Equals(s.ReportCode, text, StringComparison.OrdinalIgnoreCase) || Caption(s) == text);
            if (found == null && !leaving)
                return;
            StandardContract = text.Length == 0 ? null : found;
            if (leaving)
                ShowContract();
        }

        private void ShowContract()
        {
            _showing = true;
            _combo.Text = _contract == null ? string.Empty : Caption(_contract);
            _showing = false;
        }

        private static string Caption(IStockCache s)
        {
            return s.ReportCode + " " + s.StockName;
        }
    }

    public partial class FutureDirectionEnventArgs : EventArgs
    {
    }

    /// <summary>
    /// Buy/sell (0/1) and open/close (2/3) radio pairs. Every change, by the user or in code, raises
    /// BuySellChangedEvent or OpenCloseChangedEvent. Direction is the entrust direction code
    /// (32 buy-open, 33 sell-close, 34 sell-open, 35 buy-close).
    /// </summary>
    public partial class FutureDirectionSelected : OUserControl
    {
        public delegate void BuySellChanged(object sender, FutureDirectionEnventArgs e);
        public delegate void OpenCloseChanged(object sender, FutureDirectionEnventArgs e);

        private readonly Label _label = new Label { Dock = DockStyle.Left, Width = 64, TextAlign = ContentAlignment.MiddleLeft };
        private readonly RadioButton _buy = new RadioButton { AutoSize = true };
        private readonly RadioButton _sell = new RadioButton { AutoSize = true };
        private readonly RadioButton _open = new RadioButton { AutoSize = true };
        private readonly RadioButton _close = new RadioButton { AutoSize = true };
        private int _buySell, _openClose = 2;
        private bool _syncing;

        public FutureDirectionSelected()
        {
            var rows = new TableLayoutPanel { Dock = DockStyle.Fill, RowCount = 2, ColumnCount = 1 };
            var buySell = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            var openClose = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            buySell.Controls.AddRange(new Control[] { _buy, _sell });
            openClose.Controls.AddRange(new Control[] { _open, _close });
            rows.Controls.Add(buySell, 0, 0);
            rows.Controls.Add(openClose, 0, 1);
            Controls.Add(rows);
            Controls.Add(_label);
            Size = new Size(199, 60);
            BuyText = "买入"; SellText = "卖出"; OpenText = "开仓"; CloseText = "平仓";
            _buy.CheckedChanged += (s, e) => { if (_buy.Checked && !_syncing) BuySell = 0; };
            _sell.CheckedChanged += (s, e) => { if (_sell.Checked && !_syncing) BuySell = 1; };
            _open.CheckedChanged += (s, e) => { if (_open.Checked && !_syncing) OpenClose = 2; };
            _close.CheckedChanged += (s, e) => { if (_close.Checked && !_syncing) OpenClose = 3; };
            ShowState();
        }

        public event BuySellChanged BuySellChangedEvent;
        public event OpenCloseChanged OpenCloseChangedEvent;

        public string LabelText { get { return _label.Text; } set { _label.Text = value; } }
        public string BuyText { get { return _buy.Text; } set { _buy.Text = value; } }
        public string SellText { get { return _sell.Text; } set { _sell.Text = value; } }
        public string OpenText { get { return _open.Text; } set { _open.Text = value; } }
        public string CloseText { get { return _close.Text; } set { _close.Text = value; } }
        public string CloseTodayText { get; set; }

        public int BuySell
        {
            get { return _buySell; }
            set
            {
                if (value == _buySell)
                    return;
                _buySell = value;
                ShowState();
                if (BuySellChangedEvent != null)
                    BuySellChangedEvent(this, new FutureDirectionEnventArgs());
            }
        }

        public int OpenClose
        {
            get { return _openClose; }
            set
            {
                if (value == _openClose)
                    return;
                _openClose = value;
                ShowState();
                if (OpenCloseChangedEvent != null)
                    OpenCloseChangedEvent(this, new FutureDirectionEnventArgs());
            }
        }

        public int Direction
        {
            get
            {
                if (_buySell == 0)
                    return _openClose == 2 ? 32 : 35;
                return _openClose == 2 ? 34 : 33;
            }
            set
            {
                switch (value)
                {
                    case 32: BuySell = 0; OpenClose = 2; break;
                    case 35: BuySell = 0; OpenClose = 3; break;
                    case 34: BuySell = 1; OpenClose = 2; break;
                    case 33: BuySell = 1; OpenClose = 3; break;
                }
            }
        }

        public bool BuyRadioFocused { get { return _buy.Focused; } set { if (value) _buy.Focus(); } }
        public bool SellRadioFocused { get { return _sell.Focused; } set { if (value) _sell.Focus(); } }
        public bool OpenRadioFocused { get { return _open.Focused; } set { if (value) _open.Focus(); } }
        public bool CloseRadioFocused { get { return _close.Focused; } set { if (value) _close.Focus(); } }

        /// <summary>Back to buy and open.</summary>
        public void Reset()
        {
            BuySell = 0;
            OpenClose = 2;
        }

        private void ShowState()
        {
            _syncing = true;
            _buy.Checked = _buySell == 0;
            _sell.Checked = _buySell == 1;
            _open.Checked = _openClose == 2;
            _close.Checked = _openClose == 3;
            _syncing = false;
        }
    }

    /// <summary>The investment types, keyed by their code (the FutureCommonService mapping of FutureInvestType).</summary>
    public partial class ComboInvestType : OLabelComboBox
    {
        public partial class InvestTypeItem
        {
            public char InvestType { get; set; }
            public string InvestTypeName { get; set; }
        }

        public ComboInvestType()
        {
            KeyName = "InvestType";
            VisibleColumnNames = "InvestTypeName";
        }

        /// <summary>The selected code, '\0' when none.</summary>
        public char InvestTypeValue
        {
            get
            {
                var item = GetSelectItem<InvestTypeItem>();
                return item == null ? '\0' : item.InvestType;
            }
            set { Value = value == '\0' ? null : value.ToString(); }
        }

        public void RefreshData()
        {
            DataSource = new[] { FutureInvestType.投机, FutureInvestType.保值, FutureInvestType.套利 }
                .Select(t => new InvestTypeItem { InvestType = FutureCommonService.GetService().GetInvestType(t), InvestTypeName = t.ToString() })
                .ToList();
        }

        public void Clear()
        {
            SelectedIndex = -1;
        }
    }

    /// <summary>The futures directions, keyed by their entrust direction code.</summary>
    public partial class ComboFutureDirection : OLabelComboBox
    {
        public partial class DirectionItem
        {
            public int EntrustDirection { get; set; }
            public string DirectionName { get; set; }
            public FutureDirection Direction { get; set; }
        }

        public ComboFutureDirection()
        {
            KeyName = "EntrustDirection";
            VisibleColumnNames = "DirectionName";
        }

        public SaleStyle SaleStype { get; set; }

        /// <summary>The selected direction code, -1 when none.</summary>
        public int DirectionNo
        {
            get
            {
                var item = GetSelectItem<DirectionItem>();
                return item == null ? -1 : item.EntrustDirection;
            }
            set { Value = value.ToString(); }
        }

        /// <summary>The selected direction, 默认值 when none.</summary>
        public FutureDirection Direction
        {
            get
            {
                var item = GetSelectItem<DirectionItem>();
                return item == null ? FutureDirection.默认值 : item.Direction;
            }
            set { DirectionNo = value == FutureDirection.默认值 ? -1 : (int)value; }
        }

        /// <summary>Buy-open, sell-close, sell-open, buy-close.</summary>
        public void RefreshData()
        {
            Fill(FutureDirection.买开, FutureDirection.卖平, FutureDirection.卖开, FutureDirection.买平);
        }

        /// <summary>The close directions of one side (close and forced close).</summary>
        public void RefreshCloseData(BuySell buySell)
        {
            if (buySell == BuySell.Buy)
                Fill(FutureDirection.买平, FutureDirection.买强平);
            else
                Fill(FutureDirection.卖平, FutureDirection.卖强平);
        }

        public void Clear()
        {
            SelectedIndex = -1;
        }

        private void Fill(params FutureDirection[] directions)
        {
            DataSource = directions.Select(d => new DirectionItem { EntrustDirection = (int)d, DirectionName = d.ToString(), Direction = d }).ToList();
        }
    }
}
