// Stand-in for the trading client's framework: the message boxes (OMsgBoxUtility) and the test hook every dialog answers through.
// It sits in O.BizControl.BaseControl because two src files (FutureInsBatchEntrust.cs,
// NewDefaultEntrustAmountForm.cs) call OMsgBoxUtility without importing O.Common.Public,
// and every caller imports O.BizControl.BaseControl.
using System;
using System.Windows.Forms;

namespace O.BizControl.BaseControl
{
    public enum FocusedMessageBoxButton
    {
        Yes,
        No
    }

    public static partial class OMsgBoxUtility
    {
        /// <summary>
        /// Test hook shared by every dialog of the stand-ins: (kind, payload) -> answer.
        /// Kinds: "ShowTips", "ShowError", "ShowConfirmYesNo" and "ShowException" (payload: the text
        /// the box shows; for an exception its caption, message and inner message), "ConfirmDialog" and "EntrustOrInsResult"
        /// (payload: the List of rows), "RuleJudge" (payload: the List of RuleInfo).
        /// Yes or OK means accept. When null (the host never sets it) a real modal dialog shows.
        /// </summary>
        public static Func<string, object, DialogResult> TestAnswer;

        internal static DialogResult? Ask(string kind, object payload)
        {
            var hook = TestAnswer;
            if (hook == null)
                return null;
            return hook(kind, payload);
        }

        internal static DialogResult OnUi(IWin32Window owner, Func<DialogResult> show)
        {
            var c = owner as Control;
            if (c != null && !c.IsDisposed && c.IsHandleCreated && c.InvokeRequired)
                return (DialogResult)c.Invoke(show);
            return show();
        }

        private static DialogResult Box(IWin32Window owner, string kind, string text, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton def = MessageBoxDefaultButton.Button1)
        {
            var answer = Ask(kind, text);
            if (answer.HasValue)
                return answer.Value;
            return OnUi(owner, () => MessageBox.Show(owner, text ?? string.Empty, caption, buttons, icon, def));
        }

        public static void ShowTips(IWin32Window owner, string message)
        {
            ShowTips(owner, message, false);
        }

        public static void ShowTips(IWin32Window owner, string message, bool focused)
        {
            Box(owner, "ShowTips", message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowError(IWin32Window owner, string message)
        {
            Box(owner, "ShowError", message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowException(IWin32Window owner, Exception ex)
        {
            ShowException(owner, ex, null, false);
        }

        public static void ShowException(IWin32Window owner, Exception ex, bool focused)
        {
            ShowException(owner, ex, null, focused);
        }

        public static void ShowException(IWin32Window owner, Exception ex, string caption)
        {
            ShowException(owner, ex, caption, false);
        }

        public static void ShowException(IWin32Window owner, Exception ex, string caption, bool focused)
        {
            string text = ex == null ? string.Empty : ex.Message;
            if (ex != null && ex.InnerException != null && ex.InnerException.Message != ex.Message)
                text += Environment.NewLine + ex.InnerException.Message;
            if (!string.IsNullOrEmpty(caption))
                text = caption + Environment.NewLine + text;
            Box(owner, "ShowException", text, "异常", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static bool ShowConfirmYesNo(IWin32Window owner, string message, FocusedMessageBoxButton focusedButton,
            bool focused, string caption, bool showCheck, int autoCloseSeconds)
        {
            var r = Box(owner, "ShowConfirmYesNo", message, caption ?? "确认", MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                focusedButton == FocusedMessageBoxButton.No ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1);
            return r == DialogResult.Yes || r == DialogResult.OK;
        }
    }
}
