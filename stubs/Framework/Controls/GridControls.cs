// Stand-in for the trading client's framework: the grid view (DevExpress GridView on a DataGridView) and the O grid controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>
    /// Shows the rows of GridControl.DataSource (an IList), one column per public property (FieldName =
    /// property name, [Browsable(false)] ones left out) unless Columns were given. A row handle is the
    /// row's index in the list. EditCell is the edit path of the user and of tests: CustomRowCellEdit,
    /// CellValueChanging, the property set, CellValueChanged.
    /// </summary>
    public partial class GridView : BaseView
    {
        /// <summary>
        /// Keeps the bound rows as an IList and mirrors them into the GridControl's DataGridView.
        /// RefreshData reads DataSource, builds columns from the row type by reflection, rebuilds
        /// the grid's columns only when the visible column set changes, and refills every cell. A
        /// user edit comes back through the DataGridView's CellValueChanged, which calls EditCell,
        /// deferred with BeginInvoke once the handle exists. The _updating flag stops the grid's
        /// own events from reacting while the view writes to the grid. OGridView and
        /// ORepositoryItemSpinEdit only add settable properties.
        /// </summary>
        private readonly GridColumnCollection _columns = new GridColumnCollection();
        private IList _rows = new object[0];
        private Type _rowType;
        private int _focused = GridControl.InvalidRowHandle;
        private bool _updating, _autoColumns;
        private string _shownColumns;
        private int _rowHeight;

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        public GridColumnCollection Columns { get { return _columns; } }
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public BorderStyles BorderStyle { get; set; }
        public int RowHeight { get { return _rowHeight; } set { _rowHeight = value; if (Grid != null && value > 0) Grid.RowTemplate.Height = value; } }
        public int RowCount { get { return _rows.Count; } }

        private DataGridView Grid { get { return GridControl == null ? null : GridControl.Grid; } }

        public int FocusedRowHandle
        {
            get { return _focused; }
            set { Focus(IsValid(value) ? value : GridControl.InvalidRowHandle, true); }
        }

        public object GetRow(int rowHandle) { return IsValid(rowHandle) ? _rows[rowHandle] : null; }
        public object GetFocusedRow() { return GetRow(_focused); }

        /// <summary>
        /// Edits a cell as the user does: focuses the row, asks CustomRowCellEdit for the editor (a spin
        /// editor bounds the value), raises CellValueChanging with the new value, sets the property, raises
        /// CellValueChanged and shows the rows again. A value that does not convert is dropped.
        /// </summary>
        public void EditCell(int rowHandle, string fieldName, object value)
        {
            object row = GetRow(rowHandle);
            GridColumn column = Columns[fieldName];
            PropertyInfo p = row == null || column == null ? null : FindProperty(row.GetType(), fieldName);
            if (p == null || !p.CanWrite)
            {
                RefreshData();
                return;
            }
            FocusedRowHandle = rowHandle;
            var ask = new CustomRowCellEditEventArgs(rowHandle, column);
            CustomRowCellEdit?.Invoke(this, ask);
            object v;
            try
            {
                v = ConvertTo(value, p.PropertyType);
                var spin = ask.RepositoryItem as RepositoryItemSpinEdit;
                if (spin != null && v != null && (spin.MinValue != 0 || spin.MaxValue != 0) && !(v is bool))
                    v = ConvertTo(Math.Min(spin.MaxValue, Math.Max(spin.MinValue, Convert.ToDecimal(v))), p.PropertyType);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                RefreshData();
                return;
            }
            // Both events get arguments that hold only the column in this stub, whereas
            // DevExpress's CellValueChangedEventArgs also carry RowHandle and Value.
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(column));
            p.SetValue(row, v, null);
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(column));
            RefreshData();
        }

        public int[] GetSelectedRows()
        {
            if (Grid == null) return new int[0];
            return Grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).Where(IsValid).OrderBy(i => i).ToArray();
        }

        public void SelectRow(int rowHandle) { if (IsValid(rowHandle) && Grid != null) Grid.Rows[rowHandle].Selected = true; }
        public void ClearSelection() { if (Grid != null) Grid.ClearSelection(); }

        /// <summary>Removes the selected rows from the bound list.</summary>
        public void DeleteSelectedRows()
        {
            foreach (int h in GetSelectedRows().Reverse()) _rows.RemoveAt(h);
            if (Grid != null) Grid.ClearSelection();
            RefreshData();
        }

        /// <summary>Reads DataSource again and shows every row; keeps the focused row when it still exists.</summary>
        public override void RefreshData()
        {
            object src = GridControl == null ? null : GridControl.DataSource;
            if (src is IListSource) src = ((IListSource)src).GetList();
            _rows = src as IList ?? (src is IEnumerable ? ((IEnumerable)src).Cast<object>().ToList() : (IList)new object[0]);
            DataGridView grid = Grid;
            if (grid != null)
            {
                _updating = true;
                try
                {
                    EnsureColumns(RowType(src));
                    string shown = string.Join("|", _columns.Where(c => c.Visible).Select(c => c.FieldName + ":" + c.Caption + ":" + c.ReadOnly));
                    if (shown != _shownColumns) SyncGridColumns();
                    _shownColumns = shown;
                    while (grid.Rows.Count > _rows.Count) grid.Rows.RemoveAt(grid.Rows.Count - 1);
                    while (grid.Rows.Count < _rows.Count) grid.Rows.Add();
                    for (int i = 0; i < _rows.Count; i++) FillRow(i);
                }
                finally { _updating = false; }
            }
            Focus(_rows.Count == 0 ? GridControl.InvalidRowHandle : (IsValid(_focused) ? _focused : 0), false);
        }

        protected override void OnGridControlAttached(GridControl grid)
        {
            DataGridView g = grid.Grid;
            if (_rowHeight > 0) g.RowTemplate.Height = _rowHeight;
            g.CurrentCellChanged += (s, e) =>
            {
                if (!_updating && g.CurrentCell != null) Focus(g.CurrentCell.RowIndex, false);
            };
            g.CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (g.IsCurrentCellDirty && g.CurrentCell is DataGridViewCheckBoxCell) g.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            // Mono toggles a check box on its content click without raising CurrentCellDirtyStateChanged.
            g.CellContentClick += (s, e) =>
            {
                if (g.IsCurrentCellInEditMode && g.CurrentCell is DataGridViewCheckBoxCell) g.EndEdit();
            };
            g.CellValueChanged += (s, e) =>
            {
                if (_updating || e.RowIndex < 0 || e.ColumnIndex < 0) return;
                var column = g.Columns[e.ColumnIndex].Tag as GridColumn;
                object value = g.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                int row = e.RowIndex;
                MethodInvoker edit = () => EditCell(row, column.FieldName, value);
                if (g.IsHandleCreated) g.BeginInvoke(edit);
                else edit();
            };
            g.CellDoubleClick += (s, e) => { if (IsValid(e.RowIndex)) Focus(e.RowIndex, false); };
            g.DataError += (s, e) => e.ThrowException = false;
        }

        private bool IsValid(int rowHandle) { return rowHandle >= 0 && rowHandle < _rows.Count; }

        /// <summary>Moves the focus; raises FocusedRowChanged when the focused row changes.</summary>
        private void Focus(int rowHandle, bool select)
        {
            DataGridView grid = Grid;
            if (grid != null && IsValid(rowHandle))
            {
                _updating = true;
                try
                {
                    DataGridViewColumn col = grid.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                    if (col != null && (grid.CurrentCell == null || grid.CurrentCell.RowIndex != rowHandle))
                        grid.CurrentCell = grid.Rows[rowHandle].Cells[col.Index];
                    if (select)
                    {
                        grid.ClearSelection();
                        grid.Rows[rowHandle].Selected = true;
                    }
                }
                catch (InvalidOperationException) { }
                finally { _updating = false; }
            }
            if (rowHandle == _focused) return;
            _focused = rowHandle;
            // The arguments are empty in this stub, whereas DevExpress's
            // FocusedRowChangedEventArgs carry PrevFocusedRowHandle and FocusedRowHandle.
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
        }

        private Type RowType(object src)
        {
            Type listType = src == null ? null : src.GetType().GetInterfaces().Concat(new[] { src.GetType() })
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>));
            Type t0 = listType != null ? listType.GetGenericArguments()[0] : null;
            if ((t0 == null || t0 == typeof(object)) && _rows.Count > 0 && _rows[0] != null) t0 = _rows[0].GetType();
            return t0;
        }

        /// <summary>Creates one column per public property of the row type when there are no columns yet, or when the row type of automatic columns changed.</summary>
        private void EnsureColumns(Type rowType)
        {
            if (rowType == null) return;
            if (_columns.Count > 0 && (!_autoColumns || rowType == _rowType))
            {
                if (_rowType == null) _rowType = rowType;
                return;
            }
            _rowType = rowType;
            _autoColumns = true;
            _columns.Clear();
            foreach (PropertyInfo p in Properties(rowType))
            {
                if (p.GetIndexParameters().Length > 0 || _columns[p.Name] != null) continue;
                var browsable = (BrowsableAttribute)Attribute.GetCustomAttribute(p, typeof(BrowsableAttribute));
                if (browsable != null && !browsable.Browsable) continue;
                var display = (DisplayNameAttribute)Attribute.GetCustomAttribute(p, typeof(DisplayNameAttribute));
                var desc = (DescriptionAttribute)Attribute.GetCustomAttribute(p, typeof(DescriptionAttribute));
                _columns.Add(new GridColumn
                {
                    FieldName = p.Name,
                    Caption = display != null ? display.DisplayName : desc != null ? desc.Description : p.Name,
                    ReadOnly = !(p.GetSetMethod() != null && IsSimple(p.PropertyType)),
                    PropertyType = p.PropertyType,
                });
            }
        }

        private void SyncGridColumns()
        {
            DataGridView grid = Grid;
            grid.Columns.Clear();
            foreach (GridColumn c in _columns)
            {
                if (!c.Visible) continue;
                Type t = c.PropertyType ?? (_rowType == null ? null : FindProperty(_rowType, c.FieldName)?.PropertyType);
                DataGridViewColumn col = t == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                col.Name = c.FieldName;
                col.HeaderText = c.Caption ?? c.FieldName;
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
                col.ReadOnly = c.ReadOnly;
                col.Tag = c;
                grid.Columns.Add(col);
            }
        }

        private void FillRow(int i)
        {
            object row = _rows[i];
            DataGridViewRow r = Grid.Rows[i];
            foreach (DataGridViewColumn col in Grid.Columns)
            {
                PropertyInfo p = row == null ? null : FindProperty(row.GetType(), col.Name);
                r.Cells[col.Index].Value = p == null ? null : p.GetValue(row, null);
            }
        }

        private PropertyInfo FindProperty(Type t, string name)
        {
            return Properties(t).FirstOrDefault(p => p.Name == name && p.GetIndexParameters().Length == 0)
                ?? (_rowType != null && _rowType != t ? Properties(_rowType).FirstOrDefault(p => p.Name == name) : null);
        }

        private static IEnumerable<PropertyInfo> Properties(Type t)
        {
            IEnumerable<PropertyInfo> props = t.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            if (t.IsInterface)
                foreach (Type i in t.GetInterfaces()) props = props.Concat(i.GetProperties());
            return props;
        }

        private static bool IsSimple(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t.IsPrimitive || t == typeof(decimal) || t == typeof(string) || t == typeof(DateTime);
        }

        private static object ConvertTo(object value, Type t)
        {
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            if (value == null || (value is string && (string)value == "" && u != typeof(string)))
                return t.IsValueType && Nullable.GetUnderlyingType(t) == null ? Activator.CreateInstance(t) : null;
            if (u.IsInstanceOfType(value)) return value;
            if (u.IsEnum) return value is string ? Enum.Parse(u, (string)value) : Enum.ToObject(u, value);
            if (u == typeof(char) && value is string) return ((string)value)[0];
            return Convert.ChangeType(value, u, System.Globalization.CultureInfo.CurrentCulture);
        }
    }
}

namespace O.BizControl.GridControls
{
    /// <summary>The client's grid control (see DevExpress.XtraGrid.GridControl).</summary>
    public partial class OGridControl : GridControl
    {
    }

    /// <summary>The client's grid view (see DevExpress.XtraGrid.Views.Grid.GridView).</summary>
    public partial class OGridView : DevExpress.XtraGrid.Views.Grid.GridView
    {
        public string GridViewName { get; set; }
        public bool IsCustomSort { get; set; }
        public object OFindControlView { get; set; }
        public Action RefreshDataAction { get; set; }
    }

    /// <summary>Number editor for a grid cell; EditMask "N2" means two decimals.</summary>
    public partial class ORepositoryItemSpinEdit : RepositoryItemSpinEdit
    {
        public string EditMask { get; set; }
    }
}
