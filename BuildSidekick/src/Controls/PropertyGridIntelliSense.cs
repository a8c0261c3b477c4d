using System;
using System.Linq;
using System.Windows.Forms;

namespace BuildSidekick.Controls {
  /// <summary>
  /// IntelliSense attached to PropertyGrid control.
  /// </summary>
  internal class PropertyGridIntelliSense : PropertyGrid {
    #region Contants
    /// <summary>
    /// PropertyGrid's inner grid view is an internal type, so it is matched by full type name
    /// string; a rename in the framework makes this check silently fail.
    /// </summary>
    private const string cGridViewTypeName = "System.Windows.Forms.PropertyGridInternal.PropertyGridView";
    #endregion

    #region Fields
    IntelliSence _intelliSence;
    #endregion

    #region Constructors
    public PropertyGridIntelliSense() {
      System.Windows.Forms.ListBox listBox = new ListBox();
      // Under Mono the grid view sits one level deeper, inside PropertyGrid+BorderHelperControl.
      foreach (System.Windows.Forms.Control ctrl in this.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>().Prepend(c))) {
        // The list box is parented to the grid view so it draws over the property rows; if no
        // child matches, it is never added to any control.
        if (ctrl.GetType().ToString() == cGridViewTypeName) {
          ctrl.Controls.Add(listBox);
        }
      }
      this._intelliSence = new IntelliSence(listBox, false);
    }
    #endregion

    #region Event handlers
    protected override void OnLeave(EventArgs e) {
      this._intelliSence.OnLeave();
      base.OnLeave(e);
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
      // Reassigned on every key because ParentForm can change after construction.
      this._intelliSence.ParentControl = this.ParentForm;
      var activeControl = this.ActiveControl;
      // Under Mono the active control is the PropertyGridTextBox panel around the edit box.
      if (activeControl is ContainerControl) activeControl = ((ContainerControl)activeControl).ActiveControl;
      if (this.SelectedGridItem == null) {
        return base.ProcessCmdKey(ref msg, keyData);
      }
      if (activeControl is TextBox) { // GridViewEdit on .NET, PGTextBox on Mono
        this._intelliSence.TextBox = activeControl as TextBox;
        // A handled key is swallowed so the edit box never sees it.
        if (this._intelliSence.ProccesKey(keyData)) {
          return true;
        }
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }
    #endregion
  }
}
