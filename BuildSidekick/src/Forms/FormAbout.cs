/*
 * Builds an About dialog whose labels are filled once, in the constructor, after
 * InitializeComponent has created them. GetRegistrationText picks the registration line from the
 * mode passed in, and the read-only properties let tests read back each label's text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BuildSidekick.Forms
{
    /// <summary>
    /// Help > About: the product, its version (AssemblyInfo) and the registration state read from
    /// Program.AppMode: the registered user and company, or the trial days left, or that the
    /// evaluation has ended.
    /// </summary>
    public class FormAbout : BaseDialog
    {
        #region Constants

        private const string cTitleFormat = "About {0}";
        private const string cVersionFormat = "Version {0}";
        private const string cRegisteredFormat = "Registered to: {0}";
        private const string cCompanyFormat = "Company: {0}";
        private const string cTrialFormat = "Unregistered trial: {0} day(s) left.";
        private const string cBlockedText = "Unregistered: the evaluation period has ended.";
        private const string cRegisterHint = "To register, choose Help > Register and a licence file.";
        private const string cButtonOk = "OK";

        #endregion

        private PictureBox pictureBoxIcon;
        private Label labelProduct;
        private Label labelVersion;
        private Label labelRegistration;
        private Button buttonOk;

        /// <summary>
        /// InitializeComponent must run first, because the label fields stay null until it creates
        /// them.
        /// </summary>
        public FormAbout()
        {
            InitializeComponent();
            string product = FormUpdate.ProductName;
            Text = String.Format(cTitleFormat, product);
            labelProduct.Text = product;
            labelVersion.Text = String.Format(cVersionFormat, FormUpdate.FormatVersion(AssemblyInfo.AssemblyVersion));
            labelRegistration.Text = GetRegistrationText(Program.AppMode);
        }

        #region Properties (for tests)

        internal string ProductText
        {
            get { return labelProduct.Text; }
        }

        internal string VersionText
        {
            get { return labelVersion.Text; }
        }

        internal string RegistrationText
        {
            get { return labelRegistration.Text; }
        }

        #endregion

        private static string GetRegistrationText(AppMode appMode)
        {
            switch (appMode)
            {
                // For Registered, the user-name line always appears; the company line is added
                // only when the company is neither null nor empty, so a registration without a
                // company gives a single line.
                case AppMode.Registered:
                    string text = String.Format(cRegisteredFormat, RegisterationInfo.GetRegisteredUserName());
                    string company = RegisterationInfo.GetRegisteredUserCompany();
                    if (!String.IsNullOrEmpty(company))
                    {
                        text += "\r\n" + String.Format(cCompanyFormat, company);
                    }
                    return text;
                case AppMode.Trial:
                    // Days left go on the first line and the register hint on a second.
                    return String.Format(cTrialFormat, Program.GetDaysLeft()) + "\r\n" + cRegisterHint;
                // Every mode other than Registered and Trial lands here and shows the
                // ended-evaluation text with the hint.
                default:
                    return cBlockedText + "\r\n" + cRegisterHint;
            }
        }

        /// <summary>
        /// OK is both AcceptButton and CancelButton, so Enter and Escape each close the dialog with
        /// DialogResult.OK; the application icon is stretched to fill a 48 by 48 box.
        /// </summary>
        private void InitializeComponent()
        {
            pictureBoxIcon = new PictureBox();
            labelProduct = new Label();
            labelVersion = new Label();
            labelRegistration = new Label();
            buttonOk = new Button();
            SuspendLayout();

            pictureBoxIcon.Location = new Point(12, 12);
            pictureBoxIcon.Size = new Size(48, 48);
            pictureBoxIcon.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBoxIcon.Image = Core.Properties.Resources.AppIcon.ToBitmap();
            pictureBoxIcon.Name = "pictureBoxIcon";

            labelProduct.Location = new Point(72, 12);
            labelProduct.Size = new Size(296, 22);
            labelProduct.Font = new Font(Font.FontFamily, 12F, FontStyle.Bold);
            labelProduct.Name = "labelProduct";

            labelVersion.Location = new Point(72, 38);
            labelVersion.Size = new Size(296, 18);
            labelVersion.Name = "labelVersion";

            labelRegistration.Location = new Point(72, 66);
            labelRegistration.Size = new Size(296, 52);
            labelRegistration.Name = "labelRegistration";

            buttonOk.Text = cButtonOk;
            buttonOk.Location = new Point(293, 126);
            buttonOk.Size = new Size(75, 23);
            buttonOk.DialogResult = DialogResult.OK;
            buttonOk.Name = "buttonOk";

            ClientSize = new Size(380, 161);
            Controls.AddRange(new Control[] { pictureBoxIcon, labelProduct, labelVersion, labelRegistration, buttonOk });
            AcceptButton = buttonOk;
            CancelButton = buttonOk;
            Name = "FormAbout";
            ResumeLayout(false);
        }
    }
}
