// Stand-in for the trading client's framework: the few DevExpress types it uses, as small WinForms-based classes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False }
    public enum FormatType { None, Numeric }

    public partial class FormatInfo
    {
        public FormatType FormatType { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, Simple }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The editor settings a grid uses for one cell.</summary>
    public partial class RepositoryItem
    {
        public DevExpress.Utils.FormatInfo EditFormat { get; } = new DevExpress.Utils.FormatInfo();
    }

    /// <summary>A number editor; an edited value is kept within MinValue..MaxValue unless both are 0.</summary>
    public partial class RepositoryItemSpinEdit : RepositoryItem
    {
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
    }
}

namespace DevExpress.XtraTab
{
    public partial class XtraTabPage : TabPage
    {
    }

    public partial class TabPageChangedEventArgs : EventArgs
    {
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>
    /// Tab control whose SelectedPageChanged is raised whenever the selected page differs from the one last
    /// reported: at EndInit (for the page selected during initialisation) and on every later change, whether
    /// made by the user or by setting SelectedTabPage.
    /// </summary>
    public partial class XtraTabControl : TabControl, ISupportInitialize
    {
        private bool _initializing;
        private XtraTabPage _pending, _reported;

        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPage SelectedTabPage
        {
            get { return _initializing && _pending != null ? _pending : SelectedTab as XtraTabPage; }
            set
            {
                if (_initializing) { _pending = value; return; }
                if (value != null && TabPages.Contains(value)) SelectedTab = value;
                ReportSelection();
            }
        }

        public void BeginInit() { _initializing = true; }

        public void EndInit()
        {
            _initializing = false;
            if (_pending != null && TabPages.Contains(_pending)) SelectedTab = _pending;
            _pending = null;
            ReportSelection();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!_initializing) ReportSelection();
        }

        private void ReportSelection()
        {
            var page = SelectedTab as XtraTabPage;
            if (page == _reported) return;
            _reported = page;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs());
        }
    }
}

namespace DevExpress.XtraGrid
{
    public partial class GridLevelNode
    {
        public string RelationName { get; set; }
        public List<GridLevelNode> Nodes { get; } = new List<GridLevelNode>();
    }

    /// <summary>
    /// The grid: a DataGridView (Grid) that its MainView fills from DataSource, an IList of row objects.
    /// </summary>
    public partial class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        private object _dataSource;
        private Views.Base.BaseView _mainView;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = true,
                EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
                BackgroundColor = System.Drawing.SystemColors.Window,
            };
            Controls.Add(Grid);
        }

        /// <summary>The table on screen.</summary>
        public DataGridView Grid { get; private set; }
        public List<Views.Base.BaseView> ViewCollection { get; } = new List<Views.Base.BaseView>();
        public GridLevelNode LevelTree { get; } = new GridLevelNode();
        public bool UseDisabledStatePainter { get; set; }

        public Views.Base.BaseView MainView
        {
            get { return _mainView; }
            set
            {
                _mainView = value;
                if (value != null) value.GridControl = this;
            }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; RefreshDataSource(); }
        }

        /// <summary>Shows the current content of DataSource again.</summary>
        public void RefreshDataSource()
        {
            if (_mainView != null) _mainView.RefreshData();
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { RefreshDataSource(); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public partial class GridColumn
    {
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
        /// <summary>Cells of a read-only column cannot be edited (default: the property has no setter or is not a simple type).</summary>
        public bool ReadOnly { get; set; }
        internal Type PropertyType { get; set; }
    }

    public partial class GridColumnCollection : List<GridColumn>
    {
        public GridColumn this[string fieldName] { get { return Find(c => c.FieldName == fieldName); } }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowFilterPanelMode { Default, Never }

    public partial class FocusedRowChangedEventArgs : EventArgs
    {
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public partial class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(Columns.GridColumn column) { Column = column; }

        public Columns.GridColumn Column { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>Asks for the editor of a cell; a handler may set RepositoryItem.</summary>
    public partial class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, Columns.GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; private set; }
        public Columns.GridColumn Column { get; private set; }
        public XtraEditors.Repository.RepositoryItem RepositoryItem { get; set; }
    }

    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public partial class GridOptionsView
    {
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowHorizontalLines { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowVerticalLines { get; set; }
    }

    /// <summary>A view of a GridControl's data.</summary>
    public partial class BaseView : Component, ISupportInitialize
    {
        private GridControl _gridControl;

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return _gridControl; }
            set
            {
                if (_gridControl == value) return;
                _gridControl = value;
                if (value != null) OnGridControlAttached(value);
            }
        }

        public virtual void RefreshData() { }

        protected virtual void OnGridControlAttached(GridControl grid) { }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>Kept because src names this namespace in a using.</summary>
    public partial class GridHitInfo
    {
    }
}
