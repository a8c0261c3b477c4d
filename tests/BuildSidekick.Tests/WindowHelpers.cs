using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BuildSidekick.Forms;
using BuildSidekick.ProjectDOM;
using Xunit;

namespace BuildSidekick.Tests
{
    /// <summary>
    /// Answers the modal dialogs that open while it is alive, from a WinForms timer on the test
    /// thread (it ticks inside their modal loops). Of several alive, the newest one a test made acts;
    /// a fallback (ShowMain's) acts only when no other is alive. A message box (Mono shows it as a
    /// form of its own, text in its field msgbox_text) is recorded and closed with the test's answer.
    /// A file dialog gets the next of the files queued with OpenFiles: its folder, then the file, typed
    /// in, each followed by a click on Open.
    /// Any other dialog goes to answerForm: it returns the dialog's result (after clicking a button
    /// of the dialog itself, if it likes), or None to leave it open (a progress box) and be asked
    /// again; without answerForm it is cancelled. Nothing stays open longer than a time limit, and
    /// Dispose rethrows what answerForm threw.
    /// </summary>
    internal sealed class ModalAnswerer : IDisposable
    {
        private const int cGiveUpMilliseconds = 30000;
        private static readonly List<ModalAnswerer> s_alive = new List<ModalAnswerer>();

        private readonly Timer _timer = new Timer();
        private readonly bool _fallback;
        private readonly Func<string, DialogResult> _answer;
        private readonly Func<Form, DialogResult> _answerForm;
        private readonly Queue<string> _files = new Queue<string>();
        private readonly HashSet<Form> _answered = new HashSet<Form>();
        private readonly Dictionary<Form, Stopwatch> _waiting = new Dictionary<Form, Stopwatch>();
        private Exception _failure;

        /// <summary>The texts of the message boxes it answered.</summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>The other dialogs it cancelled for want of an answerForm (type: title).</summary>
        public readonly List<string> Others = new List<string>();

        public ModalAnswerer(DialogResult answer, Func<Form, DialogResult> answerForm = null)
            : this(text => answer, answerForm)
        {
        }

        public ModalAnswerer(Func<string, DialogResult> answer, Func<Form, DialogResult> answerForm = null)
            : this(answer, answerForm, false)
        {
        }

        private ModalAnswerer(Func<string, DialogResult> answer, Func<Form, DialogResult> answerForm, bool fallback)
        {
            _answer = answer;
            _answerForm = answerForm;
            _fallback = fallback;
            s_alive.Add(this);
            _timer.Interval = 50;
            _timer.Tick += Timer_Tick;
            _timer.Start();
        }

        /// <summary>
        /// Cancels whatever no other answerer takes, so that no box blocks a test.
        /// </summary>
        public static ModalAnswerer Fallback()
        {
            return new ModalAnswerer(text => DialogResult.Cancel, null, true);
        }

        public ModalAnswerer OpenFiles(params string[] paths)
        {
            foreach (string path in paths)
            {
                _files.Enqueue(path);
            }
            return this;
        }

        public int FilesLeft
        {
            get { return _files.Count; }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (this != (s_alive.LastOrDefault(a => !a._fallback) ?? s_alive.LastOrDefault()))
            {
                return;
            }
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !f.IsDisposed).ToList())
            {
                // Marked first: answerForm may pump, and this tick comes again meanwhile.
                if (_answered.Add(form))
                {
                    Answer(form);
                }
            }
        }

        private void Answer(Form form)
        {
            if (form.GetType().Name == "MessageBoxForm")
            {
                FieldInfo textField = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                string text = textField == null ? form.Text : (string)textField.GetValue(form);
                Messages.Add(text);
                form.DialogResult = _answer(text);
                return;
            }
            if (_files.Count > 0 && IsFileDialog(form))
            {
                ComboBox fileName = WindowHelpers.All(form).OfType<ComboBox>().Single(IsFileNameBox);
                Button open = WindowHelpers.All(form).OfType<Button>().Single(b => b.Text.Replace("&", "") == "Open");
                // Into the file's folder first: Mono refuses any file, with a box, while the folder the
                // dialog starts in (the last one used, or the Desktop) does not exist.
                string file = _files.Dequeue();
                fileName.Text = System.IO.Path.GetDirectoryName(file);
                open.PerformClick();
                fileName.Text = file;
                open.PerformClick();
                return;
            }
            DialogResult result = DialogResult.Cancel;
            if (_answerForm == null)
            {
                Others.Add(form.GetType().Name + ": " + form.Text);
            }
            else
            {
                try
                {
                    result = _answerForm(form);
                }
                catch (Exception exception)
                {
                    _failure = _failure ?? exception;
                }
            }
            if (result == DialogResult.None)
            {
                Stopwatch watch;
                if (!_waiting.TryGetValue(form, out watch))
                {
                    _waiting[form] = Stopwatch.StartNew();
                }
                else if (watch.ElapsedMilliseconds > cGiveUpMilliseconds)
                {
                    _failure = _failure ?? new TimeoutException(form.GetType().Name + " '" + form.Text + "' stayed open");
                    result = DialogResult.Cancel;
                }
            }
            if (result == DialogResult.None)
            {
                _answered.Remove(form);
            }
            else
            {
                form.DialogResult = result;
            }
        }

        private static bool IsFileNameBox(ComboBox box)
        {
            return box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown;
        }

        private static bool IsFileDialog(Form form)
        {
            return form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm" &&
                   WindowHelpers.All(form).OfType<ComboBox>().Any(IsFileNameBox);
        }

        public void Dispose()
        {
            s_alive.Remove(this);
            _timer.Stop();
            _timer.Dispose();
            if (_failure != null)
            {
                throw new InvalidOperationException("Answering a dialog failed: " + _failure.Message, _failure);
            }
        }
    }

    /// <summary>
    /// What the window tests share: the message loop pumped (always with a time limit), the main
    /// window shown and closed, and controls found.
    /// </summary>
    internal static class WindowHelpers
    {
        private static readonly Dictionary<Form, ModalAnswerer> s_fallbacks = new Dictionary<Form, ModalAnswerer>();

        public static void Pump(int milliseconds = 200)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            while (watch.ElapsedMilliseconds < milliseconds);
        }

        public static bool PumpUntil(Func<bool> condition, int milliseconds = 60000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return true;
        }

        /// <summary>
        /// The main window, created directly (behind the licence check, which Program.Main runs),
        /// opening the project; until it is disposed a fallback ModalAnswerer closes any box that
        /// no answerer of the test takes.
        /// </summary>
        public static FormMain ShowMain(string project)
        {
            // What an earlier test left open (and perhaps changed) would be asked about first.
            if (Project.Loaded)
            {
                Project.CloseProject();
            }
            FormMain form = new FormMain();
            ModalAnswerer fallback = ModalAnswerer.Fallback();
            s_fallbacks[form] = fallback;
            form.Disposed += delegate
            {
                s_fallbacks.Remove(form);
                fallback.Dispose();
            };
            form.ProjectForOpening = project;
            Assert.NotEqual(IntPtr.Zero, form.Handle);
            form.Show();
            Pump();
            if (project != null && !Project.Loaded)
            {
                form.Dispose();
                Assert.Fail("the project did not load");
            }
            return form;
        }

        /// <summary>
        /// Closes the window, saying No to the questions about unsaved changes, which it returns;
        /// fails when a box opened that no answerer of the test took.
        /// </summary>
        public static List<string> CloseMain(FormMain form)
        {
            ModalAnswerer fallback;
            List<string> unexpected = s_fallbacks.TryGetValue(form, out fallback)
                ? fallback.Messages.Concat(fallback.Others).ToList() : new List<string>();
            List<string> questions;
            using (ModalAnswerer answerer = new ModalAnswerer(DialogResult.No))
            {
                form.Close();
                Pump(100);
                questions = answerer.Messages;
            }
            form.Dispose();
            if (Project.Loaded)
            {
                Project.CloseProject();
            }
            Assert.Empty(unexpected);
            return questions;
        }

        /// <summary>
        /// A key as the message loop hands it to a control: through its ProcessCmdKey, which passes
        /// what the control does not use up to its parents and the window's menu shortcuts.
        /// </summary>
        public static bool Press(Control control, Keys keys)
        {
            Message message = Message.Create(control.Handle, 0x100 /* WM_KEYDOWN */, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero);
            object[] arguments = { message, keys };
            MethodInfo processCmdKey = typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic);
            bool used = (bool)processCmdKey.Invoke(control, arguments);
            Application.DoEvents();
            return used;
        }

        /// <summary>
        /// Calls a control's protected event method (OnKeyDown, OnMouseDown, ...) with the event's
        /// arguments, as the control does when the event comes from the message loop.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs args)
        {
            control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }

        public static T Find<T>(Control parent) where T : Control
        {
            return All(parent).OfType<T>().First();
        }
    }
}
