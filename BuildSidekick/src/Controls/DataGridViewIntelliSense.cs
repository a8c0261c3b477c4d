using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace BuildSidekick.Controls
{
    class DataGridViewIntelliSense : DataGridView
    {
        private IntelliSence _intelliSence;

        public DataGridViewIntelliSense()
        {
            ListBox list = new ListBox();
            Controls.Add(list);
            _intelliSence = new IntelliSence(list, false);
        }

        protected override void OnLeave(EventArgs e)
        {
            // Closes the suggestion list before the grid's own leave handling runs.
            _intelliSence.OnLeave();
            base.OnLeave(e);
        }
        /// <summary>
        /// Raised for a key before the grid acts on it while no cell is being edited (Mono's
        /// DataGridView handles Delete, Insert and the arrow keys itself and raises no KeyDown for
        /// them); a handler that sets Handled keeps the key from the grid.
        /// </summary>
        public event KeyEventHandler CommandKeyDown;

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (CommandKeyDown != null && !IsCurrentCellInEditMode)
            {
                KeyEventArgs e = new KeyEventArgs(keyData);
                CommandKeyDown(this, e);
                if (e.Handled)
                {
                    return true;
                }
            }

            _intelliSence.ParentControl = Parent;

            TextBox txt = EditingControl as TextBox;
            if (txt != null)
            {
                _intelliSence.ReadLocation = true;
                // Both screen points are taken from the same offset, so the difference is the
                // editing text box's position relative to this grid.
                _intelliSence.TextBoxLocation = new Point(txt.PointToScreen(this.Location).X - this.PointToScreen(this.Location).X, txt.PointToScreen(this.Location).Y - this.PointToScreen(this.Location).Y);
                _intelliSence.TextBox = txt;

                // A key the suggestion list handles returns true, so the grid never also acts on
                // it, such as moving cells.
                if (_intelliSence.ProccesKey(keyData))
                {
                    return true;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
