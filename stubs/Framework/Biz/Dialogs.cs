// Stand-in for the trading client's framework: the order dialogs (ConfirmDialog<T>, EntrustOrInsResult<T>, RuleJudge).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using O.BizControl.BaseControl;

namespace O.BizControl.Derivative
{
    public enum TriggerRuleSource
    {
        风控校验,
        Pointing
    }

    /// <summary>A modal list of rows with a summary line and OK / Cancel buttons.</summary>
    public partial class BizRowListForm : Form
    {
        protected readonly DataGridView Grid = BizGrid.Create();
        private readonly Label _summary = new Label { Dock = DockStyle.Bottom, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
        private readonly string _kind;
        private readonly IList _rows;

        public string Active { get; set; }
        public string Unit { get; set; }
        public string Noun { get; set; }
        public string[] ExcludeFieldName { get; set; }

        protected BizRowListForm(string kind, IList rows, string title, string okText, string cancelText)
        {
            _kind = kind;
            _rows = rows;
            Text = title;
            Size = new Size(760, 360);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            if (cancelText != null)
            {
                var cancel = new Button { Text = cancelText, DialogResult = DialogResult.Cancel };
                buttons.Controls.Add(cancel);
                CancelButton = cancel;
            }
            var ok = new Button { Text = okText, DialogResult = DialogResult.OK };
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            Controls.Add(Grid);
            Controls.Add(_summary);
            Controls.Add(buttons);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FillRows();
            _summary.Text = string.Format("{0}{1}{2}{3}", Noun, Active, _rows == null ? 0 : _rows.Count, Unit);
        }

        protected virtual void FillRows()
        {
            BizGrid.Fill(Grid, _rows, ExcludeFieldName);
        }

        /// <summary>Answered by OMsgBoxUtility.TestAnswer when a test has set it.</summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            // This hides Form.ShowDialog with new instead of overriding it, so a call made through
            // a reference typed as Form runs the plain WinForms modal dialog and never consults
            // OMsgBoxUtility.Ask.
            var answer = OMsgBoxUtility.Ask(_kind, _rows);
            if (answer.HasValue)
            {
                DialogResult = answer.Value;
                return answer.Value;
            }
            return OMsgBoxUtility.OnUi(owner, () => base.ShowDialog(owner));
        }
    }

    /// <summary>
    /// Lists the rows to send; unticking a row sets its ConfirmResult to Cancel (ticking sets Confirm).
    /// </summary>
    public partial class ConfirmDialog<T> : BizRowListForm
    {
        private const string CheckColumn = "__confirm";

        public ConfirmDialog(List<T> rows, string title)
            : base("ConfirmDialog", rows, title, "确定", "取消")
        {
            Grid.ReadOnly = false;
            Grid.CellContentClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && Grid.Columns[e.ColumnIndex].Name == CheckColumn)
                    Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
            Grid.CellValueChanged += (s, e) =>
            {
                if (e.RowIndex < 0 || Grid.Columns[e.ColumnIndex].Name != CheckColumn)
                    return;
                var row = Grid.Rows[e.RowIndex];
                SetConfirm(row.Tag, Equals(row.Cells[CheckColumn].Value, true));
                if (Grid.Columns.Contains("ConfirmResult"))
                    row.Cells["ConfirmResult"].Value = row.Tag.GetType().GetProperty("ConfirmResult").GetValue(row.Tag, null);
            };
        }

        protected override void FillRows()
        {
            base.FillRows();
            foreach (DataGridViewColumn c in Grid.Columns)
                c.ReadOnly = true;
            Grid.Columns.Insert(0, new DataGridViewCheckBoxColumn { Name = CheckColumn, HeaderText = "确认", Width = 40 });
            foreach (DataGridViewRow r in Grid.Rows)
                r.Cells[CheckColumn].Value = IsConfirmed(r.Tag);
        }

        private static bool IsConfirmed(object row)
        {
            var p = row == null ? null : row.GetType().GetProperty("ConfirmResult");
            return p == null || !Equals(Convert.ToString(p.GetValue(row, null)), "Cancel");
        }

        private static void SetConfirm(object row, bool confirm)
        {
            var p = row == null ? null : row.GetType().GetProperty("ConfirmResult");
            if (p != null && p.CanWrite && p.PropertyType.IsEnum)
                p.SetValue(row, Enum.Parse(p.PropertyType, confirm ? "Confirm" : "Cancel"), null);
        }
    }

    /// <summary>Lists the results of a submission.</summary>
    public partial class EntrustOrInsResult<T> : BizRowListForm
    {
        public EntrustOrInsResult(List<T> rows, string title)
            : this(rows, title, true)
        {
        }

        public EntrustOrInsResult(List<T> rows, string title, bool showAll)
            : base("EntrustOrInsResult", rows, title, "确定", null)
        {
        }
    }

    public static partial class RuleJudge
    {
        private sealed partial class RuleForm : BizRowListForm
        {
            public RuleForm(IList rules, string title)
                : base("RuleJudge", rules, title, "继续", "取消")
            {
            }
        }

        /// <summary>Lists the warned rules; true when the user goes on.</summary>
        public static bool Judge(List<RuleInfo> rules, int entrustCount, bool isIns, TriggerRuleSource source,
            IWin32Window owner, bool riskFocus, int autoCloseSeconds = 0, string title = "", string head = "",
            string noun = "", string tail = "")
        {
            if (rules == null || rules.Count == 0)
                return true;
            using (var f = new RuleForm(rules, string.IsNullOrEmpty(title) ? "风控警示" : title))
            {
                f.Noun = head;
                f.Active = noun;
                f.Unit = "条";
                var r = f.ShowDialog(owner);
                return r == DialogResult.OK || r == DialogResult.Yes;
            }
        }
    }
}
