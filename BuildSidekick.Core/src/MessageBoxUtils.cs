using System;
using System.Windows.Forms;

using BuildSidekick.Core.Properties;

namespace BuildSidekick
{
	/// <summary>
	/// Various utility methods to display standardized message boxes.
	/// </summary>
	public static class MessageBoxUtils
	{
		#region delegate
		delegate bool ShowConfirmationMessageDelegate(IWin32Window owner, string message);
		#endregion

		#region fields
		private const string cErrorMessageFormat = "{0}\r\nError details:\r\n- {1}";
		private const string cWarningMessageFormat = "{0}\r\nWarning details:\r\n- {1}";
		private const string cExceptionBanchFormat = "{0}\r\n  - {1}";
		#endregion fields

		#region public methods

		#region ShowErrorMessage
		/// <summary>
		/// Displays error <see cref="MessageBox"/> with specified message and an exception description.
		/// </summary>
		/// <param name="owner">The owner - this parameter is needed in case when the <see cref="MessageBox"/>
		/// had been raised on the different than the main UI thread.</param>
		/// <param name="message">The message.</param>
		/// <param name="e">The exception.</param>
		public static void ShowErrorMessage(IWin32Window owner, string message, Exception e)
		{
			// Owner must be a Control; any other IWin32Window or null makes the cast give null and
			// Invoke throws.
			string errMessage = string.Format(cErrorMessageFormat, message, ComposeExceptionMessage(e));
			CreateAndInvokeErrorMessageDelegate(owner, errMessage);
		}

		/// <summary>
		/// Displays error <see cref="MessageBox"/> with specified message and an exception description.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="e">The exception.</param>
		public static void ShowErrorMessage(string message, Exception e)
		{
			string errMessage = string.Format(cErrorMessageFormat, message, ComposeExceptionMessage(e));
			_ShowErrorMessage(null, errMessage);
		}

		/// <summary>
		/// Displays error <see cref="MessageBox"/> with specified message.
		/// </summary>
		/// <param name="owner">The owner - this parameter is needed in case when the <see cref="MessageBox"/>
		/// had been raised on the different than the main UI thread.</param>
		/// <param name="message">The message.</param>
		public static void ShowErrorMessage(IWin32Window owner, string message)
		{
			CreateAndInvokeErrorMessageDelegate(owner, message);
		}

		/// <summary>
		/// Displays error <see cref="MessageBox"/> with specified message.
		/// </summary>
		/// <param name="message">The message.</param>
		public static void ShowErrorMessage(string message)
		{
			_ShowErrorMessage(null, message);
		}

		/// <summary>
		/// Dislplays information message,
		/// </summary>
		/// <param name="message"></param>
		public static void ShowInfoMessage(string message)
		{
			MessageBox.Show(null, message, Resources.InformationMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
		
		private static void _ShowErrorMessage(IWin32Window owner, string message)
		{
			MessageBox.Show(owner, message, Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		#endregion

		#region ShowWarningMessage
		/// <summary>
		/// Displays warning <see cref="MessageBox"/> with specified message and an exception description.
		/// </summary>
		/// <param name="message">The message.</param>
		/// <param name="e">The exception.</param>
		public static void ShowWarningMessage(string message, Exception e)
		{
			string errMessage = string.Format(cWarningMessageFormat, message, ComposeExceptionMessage(e));
			_ShowWarningMessage(null, errMessage);
		}

		/// <summary>
		/// Displays warning <see cref="MessageBox"/> with specified message.
		/// </summary>
		/// <param name="message">The message.</param>
		public static void ShowWarningMessage(string message)
		{
			_ShowWarningMessage(null, message);
		}

		private static void _ShowWarningMessage(IWin32Window owner, string message)
		{
			MessageBox.Show(owner, message, Resources.WarningMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		#endregion ShowWarningMessage

		#region ShowConfirmationMessage
		public static bool ShowConfirmationMessage(string message)
		{
			return _ShowConfirmationMessage(null, message);
		}

		public static bool ShowConfirmationMessage(IWin32Window owner, string message)
		{
			ShowConfirmationMessageDelegate d = new ShowConfirmationMessageDelegate(_ShowConfirmationMessage);
			Control control = owner as Control;
			// Invoke blocks until the user answers, so the answer can be returned to a worker
			// thread.
			return (bool)control.Invoke(d, new object[] { owner, message });
		}

		private static bool _ShowConfirmationMessage(IWin32Window owner, string message)
		{
			// Yes is the default button; any answer other than Yes, including closing the box,
			// gives false.
			if (MessageBox.Show(owner, message, Resources.ConfirmationMessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
			{
				return true;
			}
			return false;
		}

		public static DialogResult ShowYesNoCancelConfirmationMessage(IWin32Window owner, string message)
		{
			return MessageBox.Show(owner, message, Resources.ConfirmationMessageTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

		public static DialogResult ShowYesNoConfirmationMessage(IWin32Window owner, string message)
		{
			return MessageBox.Show(owner, message, Resources.ConfirmationMessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

        public static DialogResult ShowYesNoConfirmationMessage(string message)
        {
            return MessageBox.Show(message, Resources.ConfirmationMessageTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }
		#endregion

		/// <summary>
		/// Recurses through inner exceptions; each nested message goes on its own indented line
		/// after the outer one.
		/// </summary>
		private static string ComposeExceptionMessage(Exception e)
		{
			if (e.InnerException == null)
			{
				return e.Message;
			}

			return string.Format(cExceptionBanchFormat, e.Message, ComposeExceptionMessage(e.InnerException));
		}

		private static void CreateAndInvokeErrorMessageDelegate(IWin32Window owner, string errorMessage)
		{
			ShowMessageDelegate displayMessageDelegate = new ShowMessageDelegate(_ShowErrorMessage);
			// The owner must derive from Control and have a created handle for Invoke to work.
			Control ctrl = owner as Control;	// cast the owner to control - all classes which intherit IWin32Window are also inherited from Control
			ctrl.Invoke(displayMessageDelegate, new object[] { owner, errorMessage });
		}
		#endregion public methods
	}

	public delegate void ShowMessageDelegate(IWin32Window owner, string message);
}
