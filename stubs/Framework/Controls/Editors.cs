// Stand-in for the trading client's framework: the input controls of O.BizControl.BaseControl.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using HSUCF.Controls;

namespace O.BizControl.BaseControl
{
    /// <summary>
    /// Label + number box + unit. Value is kept inside Minimum (when MinAllow) and Maximum (when MaxAllow),
    /// rounded to DecimalPlaces; ValueChanged is raised when it changes. DataRangeType is checked on HSValidating.
    /// </summary>
    public partial class OLabelNumericUpDown : OUserControl
    {
        /// <summary>
        /// Builds the input controls from plain WinForms parts. OLabelNumericUpDown docks a label,
        /// a unit label and a NumericUpDown subclass. It keeps its own clamped, rounded value and
        /// copies that value into the box while _syncing is set, so the box's ValueChanged does not
        /// feed back into Value. Typed text is taken up when the box is left or when Value is read.
        /// OFlatButtonH30 checks the controls registered for its group before it raises Click.
        /// OFlatSplitButton pairs a button with a ContextMenuStrip that lists the given items.
        /// </summary>
        protected readonly Label label = new Label { Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft };
        protected readonly Label unitLabel = new Label { Dock = DockStyle.Right, TextAlign = ContentAlignment.MiddleLeft, Visible = false };
        protected readonly UpDown numeric = new UpDown { Dock = DockStyle.Fill, Minimum = decimal.MinValue, Maximum = decimal.MaxValue };
        private decimal _value, _minimum, _maximum = 100m;
        private bool _minAllow, _maxAllow, _syncing;
        private int _labelWidth = 70, _labelUnitWidth = 24;

        public OLabelNumericUpDown()
        {
            Controls.Add(numeric);
            Controls.Add(unitLabel);
            Controls.Add(label);
            Size = new Size(180, 28);
            numeric.ValueChanged += (s, e) => { if (!_syncing) Value = numeric.Value; };
            numeric.BeforeUpDown = () => BeforeUpDownEvent?.Invoke(this, new HSUCF.Controls.UpDownEventArgs());
            numeric.KeyDown += (s, e) => OnKeyDown(e);
            numeric.MouseDown += (s, e) => OnMouseDown(e);
            numeric.MouseUp += (s, e) => OnMouseUp(e);
            numeric.Enter += (s, e) => { if (IsSelectAll) numeric.Select(0, numeric.Text.Length); };
            numeric.Leave += (s, e) => TakeText();
        }

        public event EventHandler ValueChanged;
        public event EventHandler<HSUCF.Controls.UpDownEventArgs> BeforeUpDownEvent;

        public decimal Value
        {
            get { TakeText(); return _value; }
            set
            {
                decimal v = Math.Round(Clamp(value), Math.Min(DecimalPlaces, 28), MidpointRounding.AwayFromZero);
                bool changed = v != _value;
                _value = v;
                ShowValue();
                if (changed) ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public decimal Minimum { get { return _minimum; } set { _minimum = value; Value = _value; } }
        public decimal Maximum { get { return _maximum; } set { _maximum = value; Value = _value; } }
        public bool MinAllow { get { return _minAllow; } set { _minAllow = value; Value = _value; } }
        public bool MaxAllow { get { return _maxAllow; } set { _maxAllow = value; Value = _value; } }
        public decimal Increment { get { return numeric.Increment; } set { numeric.Increment = value; } }
        public int DecimalPlaces { get { return numeric.DecimalPlaces; } set { numeric.DecimalPlaces = value; ShowValue(); } }
        public bool ThousandsSeparator { get { return numeric.ThousandsSeparator; } set { numeric.ThousandsSeparator = value; } }
        public bool ReadOnly { get { return numeric.ReadOnly; } set { numeric.ReadOnly = value; numeric.Enabled = !value; } }
        public NumericRangeType DataRangeType { get; set; }
        public string ErrorMessage { get; set; }
        public NumericUpDownMode Mode { get; set; }
        public Color NumericUpDownForeColor { get { return numeric.ForeColor; } set { numeric.ForeColor = value; } }
        public SaleStyle SaleStype { get; set; }
        /// <summary>Whether the whole text is selected when the box is entered.</summary>
        public bool IsSelectAll { get; set; } = true;
        /// <summary>The text shown in the box.</summary>
        public string IsText { get { return numeric.Text; } }

        public string LabelText { get { return label.Text; } set { label.Text = value; LayoutParts(); } }
        /// <summary>Width of the label (default 70, room for the price-type button laid over it); below 0 sizes it to its text, 0 hides it.</summary>
        public int LabelWidth { get { return _labelWidth; } set { _labelWidth = value; LayoutParts(); } }
        public int LabelUnitWidth { get { return _labelUnitWidth; } set { _labelUnitWidth = value; LayoutParts(); } }
        public string NumericUpDownUnit { get { return unitLabel.Text; } set { unitLabel.Text = value; LayoutParts(); } }

        /// <summary>Selects part of the box's text.</summary>
        public void Select(int start, int length)
        {
            numeric.Select(start, length);
        }

        public override void RaiseHSValidating(HSValidatingEventArgs e)
        {
            if ((DataRangeType == NumericRangeType.大于零 && Value <= 0) || (DataRangeType == NumericRangeType.大于或等于0 && Value < 0))
            {
                e.Result = false;
                e.ErrorMessage = ErrorMessage;
            }
            base.RaiseHSValidating(e);
        }

        private decimal Clamp(decimal v)
        {
            if (_maxAllow && v > _maximum) v = _maximum;
            if (_minAllow && v < _minimum) v = _minimum;
            return v;
        }

        /// <summary>A typed text that parses becomes the value, whether or not the box raised ValueChanged for it.</summary>
        private void TakeText()
        {
            decimal typed;
            if (!_syncing && TryParseText(out typed) && typed != _value) Value = typed;
        }

        private bool TryParseText(out decimal typed)
        {
            return decimal.TryParse(numeric.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed);
        }

        private void ShowValue()
        {
            _syncing = true;
            try
            {
                numeric.Value = _value;
                decimal shown;
                if (!TryParseText(out shown) || shown != _value)
                    numeric.Text = _value.ToString((ThousandsSeparator ? "N" : "F") + DecimalPlaces, CultureInfo.CurrentCulture);
            }
            finally { _syncing = false; }
        }

        private void LayoutParts()
        {
            int w = _labelWidth >= 0 ? _labelWidth : (string.IsNullOrEmpty(label.Text) ? 0 : TextRenderer.MeasureText(label.Text, Font).Width + 4);
            label.Width = w;
            label.Visible = w > 0;
            unitLabel.Width = _labelUnitWidth;
            unitLabel.Visible = !string.IsNullOrEmpty(unitLabel.Text);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            LayoutParts();
        }

        /// <summary>The inner box; reports a step before it is applied.</summary>
        protected partial class UpDown : NumericUpDown
        {
            public Action BeforeUpDown;

            public override void UpButton()
            {
                BeforeUpDown?.Invoke();
                base.UpButton();
            }

            public override void DownButton()
            {
                BeforeUpDown?.Invoke();
                base.DownButton();
            }
        }
    }

    /// <summary>A number editor that always keeps its value within Minimum and Maximum.</summary>
    public partial class OLabelNumericEditor : OLabelNumericUpDown
    {
        public OLabelNumericEditor()
        {
            MinAllow = true;
            MaxAllow = true;
        }

        public int ToInt32() { return (int)Value; }
    }

    public partial class OLabelTextBox : OUserControl
    {
        protected readonly Label label = new Label { Dock = DockStyle.Left, TextAlign = ContentAlignment.MiddleLeft };
        protected readonly TextBox textBox = new TextBox { Dock = DockStyle.Fill };
        private TextBoxMode _textBoxType;

        public OLabelTextBox()
        {
            Controls.Add(textBox);
            Controls.Add(label);
            Size = new Size(180, 28);
        }

        public string LabelText
        {
            get { return label.Text; }
            set { label.Text = value; label.Width = string.IsNullOrEmpty(value) ? 0 : TextRenderer.MeasureText(value, Font).Width + 4; }
        }

        public string Value { get { return textBox.Text; } set { textBox.Text = value; } }
        public bool ReadOnly { get { return textBox.ReadOnly; } set { textBox.ReadOnly = value; } }
        public int MaxLength { get { return textBox.MaxLength; } set { textBox.MaxLength = value; } }
        public TxtboxForeColorEnum ForeColorStyle { get; set; }

        /// <summary>Label mode shows the text without a border.</summary>
        public TextBoxMode TextBoxType
        {
            get { return _textBoxType; }
            set { _textBoxType = value; textBox.BorderStyle = value == TextBoxMode.Label ? BorderStyle.None : BorderStyle.Fixed3D; }
        }
    }

    public partial class OLabelComboBox : hsLookUpEdite
    {
    }

    /// <summary>
    /// A button that, with EnabledValidate, raises HSValidating on each control registered with
    /// SetValidateGroup for its ValidateGroup before the click; on the first failure it shows the error
    /// with OMsgBoxUtility.ShowTips, focuses that control and does not raise Click.
    /// </summary>
    public partial class OFlatButtonH30 : Button
    {
        private readonly List<KeyValuePair<Control, string>> _groups = new List<KeyValuePair<Control, string>>();
        private readonly Dictionary<Control, string> _failTexts = new Dictionary<Control, string>();

        public EButtonTypeH30 EButtonType { get; set; }
        public bool EnabledValidate { get; set; }
        public string ValidateGroup { get; set; }

        public void SetValidateGroup(Control control, string group)
        {
            _groups.RemoveAll(p => p.Key == control);
            if (!string.IsNullOrEmpty(group)) _groups.Add(new KeyValuePair<Control, string>(control, group));
        }

        public void SetValidateFailText(Control control, string text)
        {
            _failTexts[control] = text;
        }

        /// <summary>Validates the group of this button; false after showing the first error.</summary>
        public bool ValidateGroupControls()
        {
            foreach (var p in _groups.ToArray())
            {
                var c = p.Key as OUserControl;
                if (p.Value != ValidateGroup || c == null || c.IsDisposed) continue;
                var e = new HSValidatingEventArgs();
                c.RaiseHSValidating(e);
                if (e.Result) continue;
                string text = e.ErrorMessage;
                if (string.IsNullOrEmpty(text)) _failTexts.TryGetValue(c, out text);
                OMsgBoxUtility.ShowTips(FindForm(), string.IsNullOrEmpty(text) ? "输入不正确" : text);
                if (c.CanFocus) c.Focus();
                return false;
            }
            return true;
        }

        protected override void OnClick(EventArgs e)
        {
            if (EnabledValidate && !ValidateGroupControls()) return;
            base.OnClick(e);
        }

        /// <summary>Clicks the button (with validation) even when it is not shown.</summary>
        public new void PerformClick() { OnClick(EventArgs.Empty); }
    }

    /// <summary>
    /// A button with a drop-down of enum items. The main part raises Click; choosing an item (or
    /// EnumSelectedSet) selects it and raises SelectedIndexChanged when the selection changes.
    /// </summary>
    public partial class OFlatSplitButton : UserControl
    {
        private readonly Button _main = new Button { Dock = DockStyle.Fill, FlatStyle = FlatStyle.Flat };
        private readonly Button _arrow = new Button { Dock = DockStyle.Right, Width = 16, Text = "▾", FlatStyle = FlatStyle.Flat };
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();
        private object[] _items = new object[0];
        private int _selected = -1;
        private string _text;

        public OFlatSplitButton()
        {
            Controls.Add(_main);
            Controls.Add(_arrow);
            Size = new Size(65, 28);
            _main.Click += (s, e) => OnClick(e);
            _arrow.Click += (s, e) => _menu.Show(this, new Point(0, Height));
        }

        public event EventHandler<SplitItemEventArgs> SelectedIndexChanged;

        public AppearanceImages Appearance { get; } = new AppearanceImages();
        public SplitButtonDropDownMode DropDownMode { get; set; }
        public RadioStyle RadioStyle { get; set; }
        public OFlatSplitButtonStyle FlatSplitButtonStyle { get; set; }

        public override string Text { get { return _text ?? ""; } set { _text = value; ShowText(); } }

        /// <summary>Offers items when any are given, else first; selects the first offered item without an event.</summary>
        public void EnumItemsSet<T>(T[] first, params T[] items)
        {
            T[] use = items != null && items.Length > 0 ? items : (first ?? new T[0]);
            _items = use.Cast<object>().ToArray();
            _selected = _items.Length > 0 ? 0 : -1;
            _menu.Items.Clear();
            for (int i = 0; i < _items.Length; i++)
            {
                int index = i;
                _menu.Items.Add(Convert.ToString(_items[i]), null, (s, e) => SelectItem(index));
            }
            ShowText();
        }

        /// <summary>Selects value if it is offered; raises SelectedIndexChanged when the selection changes.</summary>
        public void EnumSelectedSet<T>(T value)
        {
            int index = Array.FindIndex(_items, i => Equals(i, value));
            if (index >= 0) SelectItem(index);
        }

        public T EnumSelectedGet<T>()
        {
            return _selected >= 0 && _items[_selected] is T ? (T)_items[_selected] : default(T);
        }

        public T SelectedItemGet<T>() { return EnumSelectedGet<T>(); }

        /// <summary>Raises Click even when the button is not shown.</summary>
        public void PerformClick() { OnClick(EventArgs.Empty); }

        private void SelectItem(int index)
        {
            if (index == _selected) return;
            _selected = index;
            ShowText();
            SelectedIndexChanged?.Invoke(this, new SplitItemEventArgs());
        }

        private void ShowText()
        {
            _main.Text = _selected >= 0 ? Convert.ToString(_items[_selected]) : _text;
        }

        public partial class AppearanceImages
        {
            public Image BackgroundImage { get; set; }
            public Image BackgroundImageDisable { get; set; }
            public Image BackgroundImageMouseDown { get; set; }
            public Image BackgroundImageMouseHover { get; set; }
        }
    }
}
