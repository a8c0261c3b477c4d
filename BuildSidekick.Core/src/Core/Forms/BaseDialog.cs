using System.Windows.Forms;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// Common look of the program's dialogs: a fixed dialog frame centred on its owner, with no
    /// taskbar entry and no minimize or maximize box. Derived designer code may still change any of
    /// these, since it runs after this constructor.
    /// </summary>
    public class BaseDialog : Form
    {
        public BaseDialog() : base()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
        }
    }
}
