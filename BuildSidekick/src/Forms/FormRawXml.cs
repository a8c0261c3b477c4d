/*
 * Shows one project element's XML in a syntax editor inside a dockable pane, and lets the user
 * edit, reformat, search and save it back. Assigning Element reloads the text, clears XmlChanged,
 * sets read-only mode and subscribes to ElementModified, so any change to the element reloads the
 * pane. Each edit runs through OnDocumentTextChanged, which marks unsaved changes, enables Save
 * and Undo, refreshes folding and may open an IntelliSense member list; Ctrl+Space opens one on
 * demand, and closing it runs ReplaceWord. Saving goes through UpdateElementFromXml, which raises
 * UpdateElement on success, while parse and replace errors go out through LogMessages.
 * CancelXmlChanges asks the user about unsaved edits before they would be lost.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Controls;
using System.Diagnostics;
using BuildSidekick.Core.Forms;
using ActiproSoftware.SyntaxEditor;
using BuildSidekick.Core.Properties;
using System.Drawing;
using BuildSidekick.Tools;
using WeifenLuo.WinFormsUI.Docking;

namespace BuildSidekick.Forms
{
    public partial class FormRawXml : DockContent
    {
        /// <summary>
        /// Element being shown; normally set through Element, but RecreateTask assigns it directly
        /// after a task is replaced.
        /// </summary>
        private BaseElement _element;
        /// <summary>
        /// Used to split Text into lines for the caret's line; with CRLF text each piece keeps its
        /// trailing '\r'.
        /// </summary>
        private const char cNL = '\n';
        /// <summary>
        /// Set to true whenever a member list is shown and never reset in this class, so from then
        /// on every accepted list close runs ReplaceWord.
        /// </summary>
        private bool _hotKeyPressed = false;
        /// <summary>
        /// True after a non-empty list is shown; each text change clears it, and a list close
        /// reopens the list only while it is still true.
        /// </summary>
        private bool _showMemberListAgain = false;
        /// <summary>
        /// Holds the word start and caret columns that ReplaceWord turns into document offsets.
        /// </summary>
        private IntelliSence _intelliSence;


        #region properties

        /// <summary>
        /// Unsaved-edit flag; CancelXmlChanges prompts only while it is true.
        /// </summary>
        public bool XmlChanged { get; set; }

        /// <summary>
        /// Gates both the automatic list in OnDocumentTextChanged and Ctrl+Space; assigning an
        /// inline-task element turns it off and nothing here turns it back on.
        /// </summary>
        public bool EnableIntelliSense { get; set; }

        public Font RawXmlFont
        {
            get { return editorRawXml.Font; }
            set 
            { 
                editorRawXml.Font = value;
            }
        }

        public BaseElement Element
        {
            get
            {
                return _element;
            }
            // XmlChanged is cleared after the text load, so any change notification raised by the
            // load itself doesn't leave the pane marked as edited.
            set
            {
                // Detaching first means the old element's later changes no longer reload this
                // pane; on re-assigning the same element it keeps exactly one handler.
                if (_element != null)
                {
                    UnsubscribeToEvents(_element);
                }

                _element = value;

                if (_element is ProjectDOM.UsingTaskWithInlineTaskElement)
                {
                    EnableIntelliSense = false;
                }

                UpdateTextEditorRawXml();
                XmlChanged = false;
                // Null, read-only and imported elements all lock the editor and the auto-format
                // button.
                bool readOnly = (_element == null || _element.IsReadOnly || _element.Imported);
                editorRawXml.Document.ReadOnly = readOnly;
                buttonAutoFormat.Enabled = !readOnly;
                SubscribeToEvents(_element);
            }
        }

        private void SubscribeToEvents(BaseElement element)
        {
            if (element == null)
            {
                return;
            }

            element.ElementModified += new EventHandler(Element_ElementModified);
        }

        private void UnsubscribeToEvents(BaseElement element)
        {
            if (element == null)
            {
                return;
            }
            // Removing a freshly created delegate works because delegates compare equal by target
            // and method.
            element.ElementModified -= new EventHandler(Element_ElementModified);            
        }

        /// <summary>
        /// Re-assigns the same element, which reloads its XML and drops any unsaved edits without
        /// asking.
        /// </summary>
        private void Element_ElementModified(object sender, EventArgs e)
        {
            Element = _element;
        }

        /// <summary>
        /// Raised after a successful save, carrying the element or, for tasks, its replacement.
        /// </summary>
        public event EventHandler<UpdateElementEventArgs> UpdateElement;
        void OnUpdateElement(BaseElement element)
        {
            if (UpdateElement != null)
            {
                UpdateElement(this, new UpdateElementEventArgs(element));
            }
        }

        /// <summary>
        /// Raised with auto-format parse errors and with any messages ReplaceTask collects.
        /// </summary>
        public event EventHandler<LogMessagesEventArgs> LogMessages;
        private void OnLogMessages(List<LogMessage> messages)
        {
            if (LogMessages != null)
            {
                LogMessages(this, new LogMessagesEventArgs(messages));
            }
        }

        #endregion

        #region constructor

        public FormRawXml()
        {
            InitializeComponent();

            this.Icon = Icon.FromHandle(Core.Properties.Resources.XmlSource.GetHicon());
            XmlChanged = false;

            // Handlers are attached before the language and outlining setup, so those steps can
            // already raise them.
            this.editorRawXml.DocumentUndoRedoStateChanged += new UndoRedoStateChangedEventHandler(EditorRawXml_DocumentUndoRedoStateChanged);
            this.editorRawXml.DocumentTextChanged += new DocumentModificationEventHandler(EditorRawXml_DocumentTextChanged);
            this.editorRawXml.IntelliPromptMemberListClosed += new CancelEventHandler(EditorRawXml_IntelliPromptMemberListClosed);
            // Loads the XML highlighting language from a resource string, read as ASCII bytes.
            editorRawXml.Document.LoadLanguageFromXml(new MemoryStream(Encoding.ASCII.GetBytes(Resources.ActiproSoftware_XML)), 0);
            this.editorRawXml.UseDisabledRenderingForReadOnlyMode = true;
            this.editorRawXml.Document.Outlining.Mode = OutliningMode.Automatic;
            this.editorRawXml.LineNumberMarginVisible = true;
            _intelliSence = new IntelliSence(new ListBox(), true);
            EnableIntelliSense = true;
        }

        #endregion

        #region intelliSence

        /// <summary>
        /// A cancelled close does nothing; otherwise the chosen word is inserted first, then the
        /// list may reopen.
        /// </summary>
        private void EditorRawXml_IntelliPromptMemberListClosed(object sender, CancelEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }

            if (_hotKeyPressed)
            {
                ReplaceWord();
            }

            // ReplaceWord ends in OnDocumentTextChanged, which clears the flag and sets it again
            // only if the inserted text opened a new non-empty list.
            if (_showMemberListAgain && editorRawXml.IntelliPrompt.MemberList.Count > 0)
            {
                editorRawXml.IntelliPrompt.MemberList.Show();
            }
        }

        /// <summary>
        /// Detaches both editor handlers so the backspaces and the insertion don't each run the
        /// text-change logic; one OnDocumentTextChanged call afterwards stands for the whole
        /// replacement.
        /// </summary>
        private void ReplaceWord()
        {
            this.editorRawXml.DocumentUndoRedoStateChanged -= new UndoRedoStateChangedEventHandler(EditorRawXml_DocumentUndoRedoStateChanged);
            this.editorRawXml.DocumentTextChanged -= new DocumentModificationEventHandler(EditorRawXml_DocumentTextChanged);

            if (editorRawXml.IntelliPrompt.MemberList.SelectedItem != null)
            {
                // The inserted text can differ from the item text, but the offsets below use the
                // item text's own length.
                string selectedIntelliItem = _intelliSence.AddClosingSymbolToInsertion(editorRawXml.IntelliPrompt.MemberList.SelectedItem.Text);

                // The caret's line starts its 0-based column before the caret; Character is 1-based,
                // hence the -1.
                int lineStartIndex = editorRawXml.Caret.Offset - (editorRawXml.Caret.DisplayDocumentPosition.Character - 1);

                // Example: line starts at offset 100, CaretIndex 6, WordStartIndex 4, item text
                // "Target": endOffset is 112, wordStartOffset 104, the caret moves to 112 and
                // eight backspaces delete 104 through 111.
                int endOffset = _intelliSence.CaretIndex + lineStartIndex + editorRawXml.IntelliPrompt.MemberList.SelectedItem.Text.Length;
                int wordStartOffset = _intelliSence.WordStartIndex + lineStartIndex;
                editorRawXml.Caret.Offset = endOffset;
                // When wordStartOffset is not below endOffset, nothing is deleted.
                for (int count = wordStartOffset; count < endOffset; count++)
                {
                    editorRawXml.SelectedView.Backspace();
                }
                editorRawXml.SelectedView.ReplaceSelectedText(DocumentModificationType.Insert, selectedIntelliItem);
                OnDocumentTextChanged();
            }

            // Handlers are re-attached even when no item was selected.
            this.editorRawXml.DocumentUndoRedoStateChanged += new UndoRedoStateChangedEventHandler(EditorRawXml_DocumentUndoRedoStateChanged);
            this.editorRawXml.DocumentTextChanged += new DocumentModificationEventHandler(EditorRawXml_DocumentTextChanged);
        }

        #endregion

        /// <summary>
        /// With no loaded project or no element the editor is emptied; otherwise it gets the
        /// element's XML and Save and Undo are disabled.
        /// </summary>
        private void UpdateTextEditorRawXml()
        {
            if (!Project.Loaded || _element == null)
            {
                editorRawXml.Text = string.Empty;
                return;
            }

            if (_element != null)
            {
                editorRawXml.Text = _element.GetXml();
                EnableSaveUndoButtons(false);
            }
        }

        private void EditorRawXml_DocumentTextChanged(object sender, DocumentModificationEventArgs e)
        {
            OnDocumentTextChanged();
        }

        /// <summary>
        /// Every edit marks the XML changed before IntelliSense is considered, so this happens even
        /// when IntelliSense is off.
        /// </summary>
        private void OnDocumentTextChanged()
        {
            _showMemberListAgain = false;
            Folding.UpdateFolding(editorRawXml);

            OnXmlChanged();
            if (!EnableIntelliSense)
            {
                return;
            }

            DocumentPosition documentPosition = editorRawXml.Caret.DisplayDocumentPosition;

            int number = documentPosition.Line;
            int caretIndex = editorRawXml.Caret.Offset;

            // Text[caretIndex - 1] needs an offset of at least 1; offsets 0 and 1 are both
            // skipped.
            if (caretIndex < 2)
            {
                return;
            }

            // A list is checked for only after a non-letter, non-digit character such as '<' or a
            // space; Line is 1-based, so number - 1 indexes the split lines.
            if (!char.IsLetterOrDigit(editorRawXml.Text[caretIndex - 1]))
            {
                if (_intelliSence.OnTextChanged(editorRawXml.Caret.DisplayDocumentPosition.Character - 1, editorRawXml.Text.Split(cNL)[number - 1]))
                {
                    ShowListBox(_intelliSence.GetListFromListBox(), -1);
                }
            }
        }

        private void OnXmlChanged()
        {
            XmlChanged = true;
            EnableSaveUndoButtons(true);
        }

        /// <summary>
        /// Once the undo history loses external changes and nothing can be undone, the edits count
        /// as gone: buttons off, flag cleared.
        /// </summary>
        void EditorRawXml_DocumentUndoRedoStateChanged(object sender, UndoRedoStateChangedEventArgs e)
        {
            if (e.ChangeType == UndoRedoStateChangeType.LostExternalChanges && !editorRawXml.Document.UndoRedo.CanUndo)
            {
                EnableSaveUndoButtons(false);
                XmlChanged = false;
            }
        }

        /// <summary>
        /// Save and Undo always share one enabled state.
        /// </summary>
        private void EnableSaveUndoButtons(bool enable)
        {
            buttonSaveXml.Enabled = buttonUndo.Enabled = enable;
        }

        #region find

        /// <summary>
        /// Opens a new find window on each call, owned by this form; each match it reports becomes
        /// the editor selection.
        /// </summary>
        private void FindInXml()
        {
            FormFindInXml formFindInXml = new FormFindInXml(editorRawXml);
            formFindInXml.MatchFound += new EventHandler<FindEventArgs>(FormFindInXml_MatchFound);
            formFindInXml.Show(this);
        }

        void FormFindInXml_MatchFound(object sender, FindEventArgs e)
        {
            SelectTextInEditor(e.From, e.To);
        }

        /// <summary>
        /// Offsets count from the start of the document text.
        /// </summary>
        private void SelectTextInEditor(int from, int to)
        {
            editorRawXml.SelectedView.Selection.StartOffset = from;
            editorRawXml.SelectedView.Selection.EndOffset = to;
        }

        private void ButtonFind_Click(object sender, EventArgs e)
        {
            FindInXml();
        }

        #endregion

        private void ButtonUndo_Click(object sender, EventArgs e)
        {
            editorRawXml.Document.UndoRedo.Undo();
        }

        private void ButtonAutoFormat_Click(object sender, EventArgs e)
        {
            AutoFormatXml();
        }

        private void AutoFormatXml()
        {
            XmlDocument xmlDocument = new XmlDocument();
            try
            {
                // CRLF pairs are removed before parsing, so line breaks inside text or attribute
                // values are lost too; a lone '\n' stays.
                xmlDocument.LoadXml(editorRawXml.Text.Replace("\r\n", ""));
            }
            catch (XmlException xmlException)
            {
                {
                    List<LogMessage> logMessages = new List<LogMessage>();
                    // On a parse error one error message is logged with the project path and
                    // element, and the editor text is left unchanged.
                    logMessages.Add(new LogMessage(LogViewSeverity.Error, Resources.ExceptionXmlFormattingFailed, xmlException, Project.ProjectElement.MSBuildProjectFullPath, _element));
                    OnLogMessages(logMessages);
                }
                return;
            }

            // prettify the xml and replace the editor's text with it (one undoable step).
            MemoryStream memoryStream = new MemoryStream();
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();

            // No XML declaration, tab indentation, UTF-8 bytes.
            xmlWriterSettings.OmitXmlDeclaration = true;
            xmlWriterSettings.IndentChars = "\t";
            xmlWriterSettings.Indent = true;
            xmlWriterSettings.Encoding = Encoding.UTF8;
            XmlWriter xmlWriter = XmlWriter.Create(memoryStream, xmlWriterSettings);
            xmlDocument.Save(xmlWriter);
            xmlWriter.Flush();
            // Rewinds so the reader starts at the first byte written.
            memoryStream.Position = 0;

            // Reading the stream back consumes a UTF-8 byte order mark, so it doesn't reach the
            // editor.
            StreamReader streamReader = new StreamReader(memoryStream);

            // The replacement goes through the attached text-change handler, so a reformat marks
            // the XML as changed.
            SelectTextInEditor(0, editorRawXml.Text.Length);
            editorRawXml.SelectedView.ReplaceSelectedText(DocumentModificationType.Undo, streamReader.ReadToEnd());
        }

        private void ButtonWordWrap_Click(object sender, EventArgs e)
        {
            Folding.WordWrap(editorRawXml);
        }

        /// <summary>
        /// The flag is cleared only on success; on failure the edits stay pending.
        /// </summary>
        private void ButtonSaveXml_Click(object sender, EventArgs e)
        {  
            if (UpdateElementFromXml())
            {
                XmlChanged = false;
            }
        }

        /// <summary>
        /// Tasks are replaced through their parent target; every other element type parses the text
        /// itself via SetXml. Assumes an element is set, since it is used without a null check.
        /// </summary>
        private bool UpdateElementFromXml()
        {
            // Use the RawXML tab to update the current element from raw XML
            Logger.TraceEvent(TraceEventType.Information, string.Format(Core.Properties.Resources.MessageChangeXmlStarted, _element.Name, _element.ElementType.ToString()));
            bool ret = false;
            if (_element.ElementType == ElementType.Task)
            {
                ret = RecreateTask();
            }
            else
            {
                ret = _element.SetXml(editorRawXml.Text, new FormSearchingProgress());
            }

            if (ret)
            {
                OnUpdateElement(_element);
            }

            Logger.TraceEvent(TraceEventType.Information, string.Format(Core.Properties.Resources.MessageChangeXmlStopped, ret));
            return ret;
        }

        /// <summary>
        /// The parent is expected to be a TargetElement. Collected messages are logged whether or
        /// not the replacement worked; on success _element points to the new task without going
        /// through the Element setter, so the text, read-only state and event subscription stay as
        /// they were.
        /// </summary>
        private bool RecreateTask()
        {
            TargetElement parentTarget = _element.Parent as TargetElement;
            List<LogMessage> logMessages = new List<LogMessage>();

            TaskElement newTask = parentTarget.ReplaceTask(
                _element as TaskElement, 
                editorRawXml.Text, 
                new FormSearchingProgress(),
                logMessages);

            if (logMessages.Count != 0)
            {
                OnLogMessages(logMessages);
            }
            
            if (newTask != null)
            {
                _element = newTask;
                return true;
            }
            return false;
        }

        #region cancel

        /// <summary>
        /// Returns true when the caller should abandon its action: the user cancelled, or saving
        /// failed. Returns false when nothing is unsaved.
        /// </summary>
        public bool CancelXmlChanges()
        {
            if (!XmlChanged)
            {
                return false;
            }

            switch (MessageBoxUtils.ShowYesNoCancelConfirmationMessage(this, Resources.ConfirmationSaveXmlChanges))
            {
                case DialogResult.Yes:
                    if (!UpdateElementFromXml())
                    {
                        // return true to cancel
                        return true;
                    }

                    XmlChanged = false;
                    break;
                case DialogResult.No:
                    // Re-assigning reloads the element's XML, discarding the edits.
                    Element = _element;
                    XmlChanged = false;
                    break;
                case DialogResult.Cancel:
                    return true;
            }
            return false;
        }

        #endregion

        #region process kbd command

        /// <summary>
        /// Ctrl+F always opens Find; Ctrl+Space is taken only while IntelliSense is enabled,
        /// otherwise it passes on to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.F))
            {
                FindInXml();
                return true;
            }
            else if (keyData == (Keys.Control | Keys.Space) && EnableIntelliSense)
            {
                Editor_IntelliSenceKeyPress();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        /// <summary>
        /// Sets the unsaved flag without enabling Save and Undo; the caret column is converted to
        /// 0-based before use.
        /// </summary>
        private void Editor_IntelliSenceKeyPress()
        {
            // tell the xmlsection to save 
            XmlChanged = true;

            DocumentPosition documentPosition = editorRawXml.Caret.DisplayDocumentPosition;

            int number = documentPosition.Line;
            int caretIndex = editorRawXml.Caret.DisplayDocumentPosition.Character - 1;

            // is it the start of a tag (<), or are we inside a tag, or do we have a full and complete tag
            if (!_intelliSence.ModifyExistingElement(editorRawXml.Text.Split(cNL)[number - 1], caretIndex))
            {
                // Not an existing element: the list is rebuilt for the caret column and shown with
                // no item preselected.
                _intelliSence.FillIntelliSenceStringList(caretIndex);
                ShowListBox(_intelliSence.GetListFromListBox(), -1);
                _hotKeyPressed = true;
            }
            else
            {
                _hotKeyPressed = true;
                // Existing element: the list is shown with the item matching the caret position
                // preselected.
                ShowListBox(_intelliSence.GetListFromListBox(), _intelliSence.GetItemNumberToSelect(caretIndex));
            }
        }

        /// <summary>
        /// Rebuilds the member list from itemList; an empty list is not shown and leaves
        /// _showMemberListAgain unchanged.
        /// </summary>
        private void ShowListBox(List<string> itemList, int selectedIndex)
        {
            // clear the list first
            editorRawXml.IntelliPrompt.MemberList.Clear();

            // add the selected items to the dropdown
            foreach (string item in itemList)
            {
                // Each item gets selectedIndex as its second constructor argument.
                IntelliPromptMemberListItem intelliPromptMemberListItem = new IntelliPromptMemberListItem(item, selectedIndex);
                intelliPromptMemberListItem.AutoCompletePreText = item;
                editorRawXml.IntelliPrompt.MemberList.Add(intelliPromptMemberListItem);
            }

            _hotKeyPressed = true;

            // show the dropdown
            if (editorRawXml.IntelliPrompt.MemberList.Count != 0)
            {
                editorRawXml.IntelliPrompt.MemberList.Show();
                // Tells the close handler to reopen this list unless a text change intervenes.
                _showMemberListAgain = true;
            }

            // highlight the requested item
            if (selectedIndex >= 0)
            {
                // selectedIndex must be below the item count; -1 means no preselection.
                editorRawXml.IntelliPrompt.MemberList.SelectedItem = editorRawXml.IntelliPrompt.MemberList[selectedIndex];
            }
        }
    }
}
