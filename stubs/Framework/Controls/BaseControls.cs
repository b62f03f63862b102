// Stand-in for the trading client's framework: the plain base controls of O.BizControl.BaseControl.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using HSUCF.Controls;

namespace O.BizControl.BaseControl
{
    public enum SeparateDirection { Horizontal, Vertical }
    public enum EButtonTypeH30 { Normal, Primary, Order, 动态, 委托, 蓝底白字, 灰底灰字, 蓝色, 灰色 }
    public enum SkinType { 默认 }
    public enum LineType { 横 }
    public enum FontSizeType { Normal, Control, Small }
    public enum OperateRight { Normal, ReadOnly }
    public enum PictureBoxBackColorStyle { Transparent, Summary, TaskWnd_BackColor_FillColor }
    public enum OUsableRange { Enable, Disable }
    public enum OFlatSplitButtonStyle { Normal, Flat }
    public enum OButtonStyle { Normal, Setting, StyleParameter }
    public enum OBorderColorStyle { Separator, Highlight, Emphasize, 亮 }
    public enum BtnForeColorEnum { Normal, E_Gray565 }
    public enum LblForeColorEnum { Normal, OrangeRed, DeepSkyBlue }
    public enum PnlBackColorEnum { Normal, ToolBar, ToolPanel, SummaryPanel }
    public enum TxtboxForeColorEnum { Normal, Amount, Balance }
    public enum SaleStyle { Normal, Buy, Sell, 买入 = Buy, 卖出 = Sell }

    /// <summary>
    /// Base user control: HSValidating for validation groups (see OFlatButtonH30) and handlers run on a
    /// UI timer while the control is visible.
    /// </summary>
    public partial class OUserControl : UserControl
    {
        public enum UserctrlBackColorEnums { Normal, Transparent }

        private readonly List<Timer> _autoRun = new List<Timer>();

        public event EventHandler<HSValidatingEventArgs> HSValidating;

        public bool IsCycleTab { get; set; }
        public UserctrlBackColorEnums BackColorStyle { get; set; }
        public FontSizeType FontSizeType { get; set; }

        /// <summary>
        /// The designers lay the children out for the client's font at 96 dpi; Mono's stand-in font is
        /// larger and would scale the children but not the docked control that holds them, cutting off
        /// its buttons, so the designed layout is kept.
        /// </summary>
        protected override bool ScaleChildren { get { return false; } }

        /// <summary>Raises HSValidating; the button of a validation group calls this for each member.</summary>
        public virtual void RaiseHSValidating(HSValidatingEventArgs e)
        {
            HSValidating?.Invoke(this, e);
        }

        /// <summary>Calls handler every ms milliseconds on the UI thread while this control is visible.</summary>
        public void RegisterVisibleAutoRunHandler(Action handler, int ms, bool onMainThread)
        {
            var timer = new Timer { Interval = Math.Max(1, ms) };
            timer.Tick += (s, e) => { if (Visible && !IsDisposed) RunAutoRun(handler); };
            _autoRun.Add(timer);
            timer.Start();
        }

        private static void RunAutoRun(Action handler)
        {
            try { handler(); }
            catch (Exception ex) { Console.Error.WriteLine("auto-run handler failed: " + ex); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (var t in _autoRun) t.Dispose();
            _autoRun.Clear();
            base.Dispose(disposing);
        }
    }

    /// <summary>Base of a menu (plug-in page) of the client.</summary>
    public partial class OMenuBase : OUserControl
    {
        public virtual void RefreshData() { }
        public virtual void ReveiceMessage(string topicName, byte[] message) { }
        protected virtual void OnPluginClosed(EventArgs e) { }
    }

    public partial class OLabel : Label
    {
        private LblForeColorEnum _foreColorStyle;

        public LblForeColorEnum ForeColorStyle
        {
            get { return _foreColorStyle; }
            set
            {
                _foreColorStyle = value;
                if (value != LblForeColorEnum.Normal) ForeColor = Color.FromName(value.ToString());
            }
        }
    }

    public partial class OButton : Button
    {
        private OButtonStyle _buttonStyle;

        public OButtonStyle ButtonStyle
        {
            get { return _buttonStyle; }
            set { _buttonStyle = value; if (string.IsNullOrEmpty(Text) && value != OButtonStyle.Normal) Text = "设置"; }
        }

        public BtnForeColorEnum ForeColorStyle { get; set; }

        /// <summary>Raises Click even when the button is not shown.</summary>
        public new void PerformClick() { OnClick(EventArgs.Empty); }
    }

    public partial class OCheckBox : CheckBox
    {
        public FontSizeType FontSizeType { get; set; }
        /// <summary>A read-only box ignores the user's clicks; Checked can still be set in code.</summary>
        public bool ReadOnly { get; set; }

        protected override void OnClick(EventArgs e)
        {
            if (!ReadOnly) base.OnClick(e);
        }
    }

    public partial class OPanel : Panel
    {
        public PnlBackColorEnum BackColorStyle { get; set; }
    }

    /// <summary>A thin separator line.</summary>
    public partial class OSeparateLabel : Control
    {
        public OSeparateLabel()
        {
            BackColor = Color.Gray;
            Size = new Size(100, 1);
        }

        public SeparateDirection SeparateDirection { get; set; }
        public OBorderColorStyle SeparateLine { get; set; }
        public OBorderColorStyle SeparateLine2 { get; set; }
        public OBorderColorStyle SeparateLine3 { get; set; }
        public DashStyle SeparateLineDashStyle { get; set; }
        public DashStyle SeparateLineDashStyle1 { get; set; }
        public bool UseBorderColorStyle { get; set; }
    }

    /// <summary>A caption followed by a horizontal line.</summary>
    public partial class OLabelSeparatorLine : OUserControl
    {
        private string _labelText;

        public OLabelSeparatorLine()
        {
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public string LabelText { get { return _labelText; } set { _labelText = value; Invalidate(); } }
        public bool IsLineVisible { get; set; } = true;
        public int LabelInterval { get; set; }
        public int LineInterval { get; set; }
        public int LineLabelInterval { get; set; }
        public Size LineSize { get; set; }
        public LineType LineStyle { get; set; }
        public SkinType SkinType { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Size text = TextRenderer.MeasureText(_labelText ?? "", Font);
            TextRenderer.DrawText(e.Graphics, _labelText ?? "", Font, new Point(0, (Height - text.Height) / 2), ForeColor);
            if (IsLineVisible)
                e.Graphics.DrawLine(Pens.Gray, text.Width + 4, Height / 2, Width, Height / 2);
        }
    }

    public partial class OPictureBox : PictureBox
    {
        public PictureBoxBackColorStyle BackColorStyle { get; set; }
        public O.Common.Skin.OSkinManager.ImageSetEnum ImageStyle { get; set; }
    }

    /// <summary>A row of choices of which one is selected (a multi-column list box).</summary>
    public partial class ORadioButtonList : ListBox
    {
        public ORadioButtonList()
        {
            MultiColumn = true;
        }

        public bool Fillet { get; set; }
        public Padding FlatPadding { get; set; }
    }

    public partial class OSplitContainer : SplitContainer
    {
        public int _minSize { get; set; }
        public HSUCF.Controls.SplitContainer.CollapsePanel CollapsePanel { get; set; }
        public HSUCF.Controls.SplitContainer.hsSpliterPanelState SpliterPanelState { get; set; }
        public double? percentPanel1 { get; set; }
        public new bool DoubleBuffered { get { return base.DoubleBuffered; } set { base.DoubleBuffered = value; } }
    }

    public partial class OTabControl : TabControl, ISupportInitialize
    {
        /// <summary>
        /// The client's skin gives dark pages light text; with no skin here a dark page background is
        /// dropped so that the page's labels stay readable.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.BackColorChanged += (s, a) =>
            {
                var page = (Control)s;
                if (page.BackColor.GetBrightness() < 0.3f) page.BackColor = Color.Empty;
            };
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>The client's DevExpress tab control.</summary>
    public partial class ODevTabControl : DevExpress.XtraTab.XtraTabControl
    {
        public string TabControlName { get; set; }
    }

    public partial class FlatForm : Form
    {
        public FlatForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
        }
    }

    /// <summary>A dialog with an OK and a Cancel button above a separator at the bottom.</summary>
    public partial class FutureFlatForm : FlatForm
    {
        protected OFlatButtonH30 btnOK;
        protected OFlatButtonH30 btnCancel;
        protected OSeparateLabel oSeparateLabel1;

        public FutureFlatForm()
        {
            btnOK = new OFlatButtonH30 { Name = "btnOK", Text = "确定", Size = new Size(76, 30), EButtonType = EButtonTypeH30.Primary };
            btnCancel = new OFlatButtonH30 { Name = "btnCancel", Text = "取消", Size = new Size(76, 30), DialogResult = DialogResult.Cancel };
            oSeparateLabel1 = new OSeparateLabel { Name = "oSeparateLabel1", Size = new Size(400, 1) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(oSeparateLabel1);
            CancelButton = btnCancel;
        }
    }
}
