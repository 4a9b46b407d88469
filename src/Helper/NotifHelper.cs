using System.Windows.Forms;

namespace id.go.torlator.fenlerio.adminduk.Helper
{
    public class NotifHelper
    {
        /// <summary>
        /// Test hook: when set, no message box is shown and every box returns this answer.
        /// </summary>
        public static DialogResult? Answer;

        /// <summary>
        /// The last message passed to a box.
        /// </summary>
        public static string LastMessage;

        public void MsgBoxWarning(string msg, string title = "") =>
            Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

        public void MsgBoxError(string msg, string title = "") =>
            Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);

        public DialogResult MsgBoxQuestion(string msg, string title = "") =>
            Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

        private static DialogResult Show(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            LastMessage = msg;
            if (Answer.HasValue)
                return Answer.Value;

            return MessageBox.Show(msg, string.IsNullOrEmpty(title) ? "ADMINDUK" : title, buttons, icon);
        }
    }
}
