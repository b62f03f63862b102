// Stand-in for the trading client's framework: the HSUCF control library (event args, enums, hsLookUpEdite).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using O.BizControl.BaseControl;

namespace HSUCF.Controls
{
    /// <summary>Raised on every control of a validation group; a handler sets Result = false and ErrorMessage to block the click.</summary>
    public partial class HSValidatingEventArgs : EventArgs
    {
        public bool Result { get; set; } = true;
        public string ErrorMessage { get; set; }
    }

    public partial class SplitItemEventArgs : EventArgs
    {
    }

    /// <summary>Raised before a step of a number box.</summary>
    public partial class UpDownEventArgs : O.UpDownEventArgs
    {
    }

    public partial class ComboBoxValueChangedEventArgs : EventArgs
    {
    }

    public enum NumericRangeType { Custom, 大于零, 大于或等于0 }
    public enum NumericUpDownMode { Normal }
    public enum TextBoxMode { Normal, Label }
    public enum SplitButtonDropDownMode { Normal, Combo }
    public enum RadioStyle { Normal, SplitButton }

    /// <summary>
    /// Label + drop-down list bound to a list of objects. KeyName names the key property (default "Key"),
    /// VisibleColumnNames the shown properties (comma separated). Value is the selected key as text
    /// (an enum key gives its number). ValueChanged is raised on every change of the selection.
    /// </summary>
    public partial class hsLookUpEdite : OUserControl
    {
        protected readonly Label label = new Label { Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft, AutoSize = false };
        protected readonly ComboBox combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly List<object> _items = new List<object>();
        private object _dataSource;
        private string _visibleColumnNames;
        private int _labelWidth = -1;
        private bool _filling;

        public hsLookUpEdite()
        {
            Controls.Add(combo);
            Controls.Add(label);
            Size = new Size(200, 28);
            combo.SelectedIndexChanged += (s, e) => { if (!_filling) RaiseValueChanged(); };
        }

        public event EventHandler<ComboBoxValueChangedEventArgs> ValueChanged;

        public string LabelText { get { return label.Text; } set { label.Text = value; LayoutLabel(); } }
        /// <summary>Width of the label; below 0 sizes it to its text.</summary>
        public int LabelWidth { get { return _labelWidth; } set { _labelWidth = value; LayoutLabel(); } }
        public string KeyName { get; set; } = "Key";
        public string VisibleKeyName { get; set; }
        public string VisibleColumnNames { get { return _visibleColumnNames; } set { _visibleColumnNames = value; FillItems(); } }
        public string AllItemValue { get; set; }
        public bool AllowEmpty { get; set; } = true;
        public bool ReadOnly { get { return !combo.Enabled; } set { combo.Enabled = !value; } }

        /// <summary>An IList (or IListSource) of row objects.</summary>
        public virtual object DataSource { get { return _dataSource; } set { _dataSource = value; FillItems(); } }

        public int ItemIndex { get { return combo.SelectedIndex; } set { SelectIndex(value); } }
        public int SelectedIndex { get { return combo.SelectedIndex; } set { SelectIndex(value); } }

        public virtual string Value
        {
            get { return KeyText(GetSelectItem()); }
            set
            {
                int idx = _items.FindIndex(i => KeyText(i) == value);
                SelectIndex(idx);
            }
        }

        public object GetSelectItem()
        {
            int i = combo.SelectedIndex;
            return i >= 0 && i < _items.Count ? _items[i] : null;
        }

        public T GetSelectItem<T>() where T : class { return GetSelectItem() as T; }

        public override void Refresh()
        {
            FillItems();
            base.Refresh();
        }

        protected virtual void SelectIndex(int index)
        {
            if (index < -1 || index >= _items.Count) index = -1;
            if (combo.SelectedIndex != index) combo.SelectedIndex = index;
        }

        protected void RaiseValueChanged()
        {
            ValueChanged?.Invoke(this, new ComboBoxValueChangedEventArgs());
        }

        /// <summary>Rebuilds the drop-down from DataSource, keeping the selected key when it is still there.</summary>
        protected void FillItems()
        {
            string keep = Value;
            _filling = true;
            try
            {
                _items.Clear();
                combo.Items.Clear();
                object src = _dataSource is IListSource ? ((IListSource)_dataSource).GetList() : _dataSource;
                if (src is IEnumerable && !(src is string))
                    foreach (object o in (IEnumerable)src)
                    {
                        _items.Add(o);
                        combo.Items.Add(DisplayText(o));
                    }
                int idx = keep == null ? -1 : _items.FindIndex(i => KeyText(i) == keep);
                combo.SelectedIndex = idx;
            }
            finally { _filling = false; }
            if (Value != keep) RaiseValueChanged();
        }

        private string DisplayText(object o)
        {
            string cols = !string.IsNullOrEmpty(_visibleColumnNames) ? _visibleColumnNames : VisibleKeyName;
            if (string.IsNullOrEmpty(cols) || o == null) return Convert.ToString(o);
            var parts = new List<string>();
            foreach (string c in cols.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                parts.Add(Convert.ToString(Prop(o, c.Trim())));
            return string.Join(" ", parts);
        }

        private string KeyText(object o)
        {
            if (o == null) return null;
            object k = Prop(o, KeyName ?? "Key");
            if (k is Enum) return Convert.ToInt64(k).ToString();
            return Convert.ToString(k);
        }

        internal static object Prop(object o, string name)
        {
            PropertyInfo p = o.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            return p != null ? p.GetValue(o, null) : null;
        }

        private void LayoutLabel()
        {
            int w = _labelWidth >= 0 ? _labelWidth : (string.IsNullOrEmpty(label.Text) ? 0 : TextRenderer.MeasureText(label.Text, Font).Width + 4);
            label.Width = w;
            label.Visible = w > 0;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutLabel();
        }
    }
}

namespace O
{
    /// <summary>
    /// Base of HSUCF.Controls.UpDownEventArgs. Code inside the O namespaces that imports both
    /// System.Windows.Forms and HSUCF.Controls names "UpDownEventArgs" unqualified; the enclosing
    /// namespace O is searched before those imports, so the name resolves here and stays unambiguous.
    /// </summary>
    public partial class UpDownEventArgs : EventArgs
    {
    }
}

namespace HSUCF.Controls.SplitContainer
{
    public enum hsSpliterPanelState { BothPanelShown, UnSplit, Expand }
    public enum CollapsePanel { None }
}
