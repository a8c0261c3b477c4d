/*
 * Runs a dependency search over selected build script elements on a background thread and decides
 * whether a refactor or delete may go ahead. Refactor and Delete set the mode and call Start.
 * Start launches SearchingThread, waits up to cDelay milliseconds, and shows this progress dialog
 * only if the search is still running by then. The DependencyWalker raises its events on the
 * search thread: ProcessElement advances the bar, DependencyFound adds rows to _dependencies, and
 * StopWalk ends the search through Stop. Two ManualResetEvents let the search thread and the UI
 * thread agree on whether the dialog was shown before it is closed. Initialize must be called
 * before each Refactor or Delete, because it builds the walker and attaches the handlers that Stop
 * detaches.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using BuildSidekick.Core.Properties;
using BuildSidekick.Forms;
using BuildSidekick.ProjectDOM;

namespace BuildSidekick.Core.Forms
{
    /// <summary>
    /// Form for checking/refactoring/deleting the build script elements.
    /// </summary>
    public partial class FormSearchingProgress : BaseDialog, IDependencyFinder
    {
        #region Constants

        /// <summary>
        /// Formats the property column of a task parameter row as the localized task parameter text
        /// followed by the parameter name in parentheses.
        /// </summary>
        private const string cTaskParameterNameFormat = "{0} ({1})";

        /// <summary>
        /// Delay before showing the progress dialog.
        /// </summary>
        private const int cDelay = 500;

        #endregion

        #region Fields

        /// <summary>
        /// Count of ProcessElement events in the current search; it is divided by
        /// _checkingElementsCount to get the progress bar value.
        /// </summary>
        long _processedElementsCount;
        /// <summary>
        /// True from Start until Stop. Start reads it after the delay to decide whether to show the
        /// dialog. FormClosing uses it to tell a user cancel during a running search apart from the
        /// Close that follows the end of the walk.
        /// </summary>
        bool _searching;
        /// <summary>
        /// Rows built on the search thread, one per found dependency, each holding the dependency
        /// object in Tag; they are handed to FormDependenciesCheck when the list is not empty.
        /// </summary>
        List<ListViewItem> _dependencies;

        /// <summary>
        /// Name passed to the walker in refactor mode; it is not used when deleting.
        /// </summary>
        string _newName;

        /// <summary>
        /// Selects delete mode (true) or refactor mode (false) for both SearchingThread and Start.
        /// </summary>
        bool _delete;

        DependencyWalker _dependencyWalker;

        /// <summary>
        /// Elements to check. In delete mode SearchingThread replaces the caller's selection with
        /// the flattened, filtered list from CreateLineList.
        /// </summary>
        IEnumerable<BaseElement> _checkingElements;

        /// <summary>
        /// Search thread, kept so that FormClosing can abort it.
        /// </summary>
        Thread _thread;

        /// <summary>
        /// Number of checked elements of the counted types, never less than 1; it also picks the
        /// singular or plural delete confirmation.
        /// </summary>
        int _checkingElementsCount;

        /// <summary>
        /// Set when the dialog is shown, or by Start when the search ended inside the delay; Stop
        /// waits on it.
        /// </summary>
        ManualResetEvent _dialogShownEvent;
        /// <summary>
        /// Set by Stop so that Start's delay wait returns as soon as the search ends.
        /// </summary>
        ManualResetEvent _delayEvent;

        /// <summary>
        /// Every Property and Item in the project, imported ones included, grouped by name; both
        /// tables are rebuilt on each CreateLineList call.
        /// </summary>
        Dictionary<string, List<PropertyElement>> _properties;
        Dictionary<string, List<ItemElement>> _items;

        #endregion

        /// <summary>
        /// નિર્માતા.
        /// </summary>
        public FormSearchingProgress() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Инициализация формы проверки.
        /// </summary>
        /// <param name="checkingElements">Проверяемые элементы.</param>
        public void Initialize(IEnumerable<BaseElement> checkingElements)
        {
            // Resets per-search state so that the same form can be initialized again for a new
            // selection.
            _processedElementsCount = 0;

            _checkingElements = checkingElements;

            _searching = false;
            _dependencies = new List<ListViewItem>();

            // A new walker is created on each Initialize. Stop detaches its handlers, so a later
            // search on the same walker would run with no handlers attached.
            _dependencyWalker = new DependencyWalker(false);

            _dependencyWalker.DependencyFound += DependencyWalker_DependencyFound;
            _dependencyWalker.StopWalk += DependencyWalker_StopWalk;
            _dependencyWalker.ProcessElement += DependencyWalker_ProcessElement;

            // The handlers run on the search thread, where they set progressBar.Value and close
            // the form. This static Control setting turns off the cross-thread call check for
            // them.
            CheckForIllegalCrossThreadCalls = false;
        }

        /// <summary>
        /// Table constructor of properties and items of the project.
        /// </summary>
        private void CreatePropertiesItemsTables()
        {
            // Built from scratch so the tables reflect the project as it is at the time of this
            // delete.
            _properties = new Dictionary<string, List<PropertyElement>>();
            _items = new Dictionary<string, List<ItemElement>>();

            CreatePropertiesItemsTables(Project.ProjectElement);
        }

        /// <summary>
        /// Recursive table constructor of properties and items of the project.
        /// </summary>
        /// <param name="element"></param>
        private void CreatePropertiesItemsTables(BaseElement element)
        {
            // Pre-order walk of the whole tree, imported elements included, so a name defined in
            // an imported file also counts as another definition.
            if (element.ElementType == ElementType.Property)
            {
                List<PropertyElement> propertyElements;
                if (_properties.TryGetValue(element.Name, out propertyElements))
                {
                    propertyElements.Add(element as PropertyElement);
                }
                else
                {
                    _properties.Add(element.Name, new List<PropertyElement>(new PropertyElement[] { element as PropertyElement }));
                }
            }

            if (element.ElementType == ElementType.Item)
            {
                List<ItemElement> itemElements;
                if (_items.TryGetValue(element.Name, out itemElements))
                {
                    itemElements.Add(element as ItemElement);
                }
                else
                {
                    _items.Add(element.Name, new List<ItemElement>(new ItemElement[] { element as ItemElement }));
                }
            }

            foreach (BaseElement childElement in element.Children)
            {
                CreatePropertiesItemsTables(childElement);
            }
        }

        /// <summary>
        /// Recursive creator of list of the checking elements.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="checkingElements"></param>
        void CreateCheckingList(BaseElement element, List<BaseElement> checkingElements)
        {
            // Adds the element before its descendants, so a selected group comes before its
            // children in the list.
            checkingElements.Add(element);

            foreach (BaseElement childElement in element.Children)
            {
                CreateCheckingList(childElement, checkingElements);
            }
        }

        /// <summary>
        /// Recursive creator of elements list for removing.
        /// </summary>
        /// <param name="elementsWithChildren"></param>
        List<BaseElement> CreateLineList(IEnumerable<BaseElement> elementsWithChildren)
        {
            List<BaseElement> lineList = new List<BaseElement>();

            foreach (BaseElement element in elementsWithChildren)
            {
                CreateCheckingList(element, lineList);
            }

            CreatePropertiesItemsTables();

            // Drops each Property or Item that has a same-named definition outside the list. After
            // a removal the next element has shifted into index i, so i is stepped back to check
            // it. Example: with list [A, B, C], B is removed at i=1; i goes back to 0 and then up
            // to 1, which now holds C.
            for(int i=0; i<lineList.Count; i++)
            {
                int countBefore = lineList.Count;
                CheckForSameElementInProject(lineList[i], lineList);
                if (lineList.Count < countBefore)
                {
                    i--;
                }
            }

            return lineList;
        }

        /// <summary>
        /// Check for elements with same name, define order of removing.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="lineList"></param>
        void CheckForSameElementInProject(BaseElement element, List<BaseElement> lineList)
        {
            // Removes the element when any project element of the same kind and name is missing
            // from the list. Example: property Out is defined in two places and only one is
            // selected. The other one is not in the list, so Out is dropped from the deletion
            // list. If both are selected, Out stays. Other element types are never removed.
            if (element.ElementType == ElementType.Property)
            {
                List<PropertyElement> propertyElements = _properties[element.Name];

                foreach (PropertyElement propertyElement in propertyElements)
                {
                    if (!lineList.Contains(propertyElement))
                    {
                        lineList.Remove(element);
                        break;
                    }
                }
            }
            else if (element.ElementType == ElementType.Item)
            {
                List<ItemElement> itemElements = _items[element.Name];

                foreach (ItemElement itemElement in itemElements)
                {
                    if (!lineList.Contains(itemElement))
                    {
                        lineList.Remove(element);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Рассчитывает количество проверяемых элементов проекта + инициализация прогресса.
        /// </summary>
        private void InitializeProgressBar()
        {
            int projectElementsCount = 0;

            // The bar's range is the project's count of non-imported elements, not the checked
            // count.
            CalculateProjectElements(Project.ProjectElement, ref projectElementsCount);

            progressBar.Maximum = projectElementsCount;
        }

        /// <summary>
        /// Рассчитывает количество проверяемых элементов проекта.
        /// </summary>
        private void CalculateProjectElements(BaseElement parent, ref int count)
        {
            // An imported element is not counted, and neither are its descendants. Example: a root
            // with two children, one of them imported with three children of its own, gives 2.
            if (parent.Imported)
            {
                return;
            }

            count++;

            foreach (BaseElement element in parent.Children)
            {
                CalculateProjectElements(element, ref count);
            }
        }

        /// <summary>
        /// Рассчитывает количество проверяемых элементов сборки.
        /// </summary>
        private int CalculateElementsCount(IEnumerable<BaseElement> elements)
        {
            int count = 0;

            foreach (BaseElement element in elements)
            {
                // Only these five types count; groups, tasks and other containers do not.
                if (element.ElementType == ElementType.Property ||
                    element.ElementType == ElementType.Item ||
                    element.ElementType == ElementType.ItemMetadata ||
                    element.ElementType == ElementType.Target ||
                    element.ElementType == ElementType.UsingTask)
                {
                    count++;
                }
            }

            // The result is at least 1, so the division in DependencyWalker_ProcessElement never
            // divides by zero. An empty or all-container selection therefore gets the singular
            // confirmation message.
            return count == 0 ? 1 : count;
        }

        /// <summary>
        /// Увеличивает количество обработанных элементов и обновляет прогресс.
        /// </summary>
        private void DependencyWalker_ProcessElement(object sender, EventArgs e)
        {
            _processedElementsCount++;
            // Integer division of the long counter by the checked count. Example: 4 checked
            // elements and 10 processed give a value of 2.
            progressBar.Value = (int) (_processedElementsCount / _checkingElementsCount);
        }

        /// <summary>
        /// Обработка прерывания поиска зависимостей.
        /// </summary>
        private void Stop()
        {
            // Cleared first so that the Close calls which follow pass through FormClosing without
            // the stop confirmation.
            _searching = false;

            // Detaching the handlers stops any further progress updates, rows or StopWalk calls
            // from this walker reaching the form.
            _dependencyWalker.DependencyFound -= DependencyWalker_DependencyFound;
            _dependencyWalker.StopWalk -= DependencyWalker_StopWalk;
            _dependencyWalker.ProcessElement -= DependencyWalker_ProcessElement;

            // Wakes Start's delay wait early when the search ends within cDelay.
            _delayEvent.Set();

            // On the search thread this blocks until the dialog is shown or Start has decided not
            // to show it; when called from FormClosing the event is already set.
            _dialogShownEvent.WaitOne();

            // Closes the modal dialog with OK when it is showing. FormClosing overwrites this with
            // Cancel after a user stop.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Обработка окончания поиска зависимостей.
        /// </summary>
        private void DependencyWalker_StopWalk(object sender, EventArgs e)
        {
            // Runs on the search thread when the walk ends.
            Stop();
            Close();
        }

        /// <summary>
        /// Обработка нахождения заисимости.
        /// </summary>
        private void DependencyWalker_DependencyFound(object sender, DependencyFoundEventArgs e)
        {
            // Row columns are the element name, the element type, the property name (wrapped with
            // the task parameter text for a task parameter) and the property value. The image key
            // depends on the element type and whether the element is imported.
            ListViewItem item = new ListViewItem(new string[] {
				e.DependentElement.Element.Name,
				e.DependentElement.Element.ElementType.ToString(),
				e.DependentElement.TaskParameter ? string.Format(cTaskParameterNameFormat, Resources.TaskParameterText, e.DependentElement.PropertyName) : e.DependentElement.PropertyName,
				e.DependentElement.PropertyValue}, GetImageKey(e.DependentElement.Element));

            item.Tag = e.DependentElement;

            _dependencies.Add(item);
        }

        /// <summary>
        /// Dependencies searching thread.
        /// </summary>
        private void SearchingThread()
        {
            Logger.TraceEvent(TraceEventType.Information, Resources.MessageDependenciesSearchStarted);

            if (_delete)
            {
                // Delete mode expands the selection to all descendants and drops names still
                // defined elsewhere, before counting and walking.
                _checkingElements = CreateLineList(_checkingElements);
            }
            _checkingElementsCount = CalculateElementsCount(_checkingElements);

            InitializeProgressBar();

            if (_delete)
            {
                _dependencyWalker.Walk(_checkingElements);
            }
            else
            {
                List<BaseElement> _checkingElementList = new List<BaseElement>(_checkingElements);
                // Refactor walks only the first selected element with the new name, or null when
                // nothing was selected; delete walks the whole list.
                _dependencyWalker.Walk(_checkingElementList.Count == 0 ? null : _checkingElementList[0], _newName);
            }

            Logger.TraceEvent(TraceEventType.Information, Resources.MessageDependenciesSearchFinished);
        }

        bool Start(bool quiet)
        {
            // Fresh events on each call, so a set state from a previous search does not carry
            // over.
            _dialogShownEvent = new ManualResetEvent(false);
            _delayEvent = new ManualResetEvent(false);

            _searching = true;

            _thread = new Thread(SearchingThread);
            _thread.Start();
            
            // Enabled only once the thread is running, so FormClosing always has a thread to
            // abort.
            buttonCancel.Enabled = true;

            // Blocks the UI thread for at most cDelay ms, and returns early when Stop sets
            // _delayEvent.
            _delayEvent.WaitOne(cDelay, true);

            // The search already ended inside the delay. Release _dialogShownEvent so that Stop,
            // blocked on the search thread, can return without a dialog ever appearing.
            if (!_searching)
            {
                _dialogShownEvent.Set();
            }
            else
            {
                // Shown sets _dialogShownEvent. Until then, Stop on the search thread keeps
                // waiting, so its DialogResult and Close act on a dialog that is already visible.
                DialogResult result = ShowDialog();

                // Cancel means the user stopped the search. The caller gets false and no further
                // dialogs appear.
                if (result == DialogResult.Cancel)
                {
                    return false;
                }
            }

            // Any found dependency goes to FormDependenciesCheck, together with !_delete (true for
            // refactor) and a copy of the checked elements; only an OK there returns true.
            if (_dependencies.Count > 0)
            {
                FormDependenciesCheck formDependenciesCheck = new FormDependenciesCheck(_dependencies, !_delete, new List<BaseElement>(_checkingElements));
                return formDependenciesCheck.ShowDialog() == DialogResult.OK;
            }

            // With no dependencies found, delete asks for confirmation unless quiet is set;
            // refactor proceeds straight away.
            if (_delete && !quiet)
            {
                string message = _checkingElementsCount == 1 ? Resources.ConfirmationDeleteElement : Resources.ConfirmationDeleteElements;
                return MessageBoxUtils.ShowYesNoConfirmationMessage(message) == DialogResult.Yes;
            }
            return true;
        }

        private void FormSearchingProgress_Shown(object sender, EventArgs e)
        {
            // Releases Stop on the search thread, which may have been waiting since before the
            // dialog appeared.
            _dialogShownEvent.Set();
        }

        /// <summary>
        /// Returns true when the rename may go ahead: the search was not cancelled, and either no
        /// dependencies were found or FormDependenciesCheck was accepted.
        /// </summary>
        public bool Refactor(string newName)
        {
            _delete = false;
            _newName = newName;

            return Start(false);
        }

        public bool Delete()
        {
            return Delete(false);
        }

        /// <summary>
        /// With quiet set, a delete that finds no dependencies returns true without asking.
        /// </summary>
        public bool Delete(bool quiet)
        {
            _delete = true;

            return Start(quiet);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // The button's DialogResult is Cancel. Close routes through FormClosing, which asks
            // before stopping a running search.
            Close();
        }

        /// <summary>
        /// Maps the element type and imported flag to an image key; any type not listed gets an
        /// empty key.
        /// </summary>
        private string GetImageKey(BaseElement element)
        {
            string imageKey = string.Empty;

            switch (element.ElementType)
            {
                case ElementType.Property:
                    imageKey = element.Imported ? "PROPERTY_IMPORTED_IMAGE_KEY" : "PROPERTY_IMAGE_KEY";
                    break;

                case ElementType.PropertyGroup:
                    imageKey = element.Imported ? "PROPERTY_GROUP_IMPORTED_IMAGE_KEY" : "PROPERTY_GROUP_IMAGE_KEY";
                    break;

                case ElementType.Item:
                    imageKey = element.Imported ? "ITEM_IMPORTED_IMAGE_KEY" : "ITEM_IMAGE_KEY";
                    break;

                case ElementType.ItemGroup:
                    imageKey = element.Imported ? "ITEMS_GROUP_IMPORTED_IMAGE_KEY" : "ITEMS_GROUP_IMAGE_KEY";
                    break;

                case ElementType.ItemMetadata:
                    imageKey = element.Imported ? "ITEM_METADATA_IMPORTED_IMAGE_KEY" : "ITEM_METADATA_IMAGE_KEY";
                    break;

                case ElementType.Target:
                    imageKey = element.Imported ? "TARGET_IMPORTED_IMAGE_KEY" : "TARGET_IMAGE_KEY";
                    break;

                case ElementType.Task:
                    imageKey = element.Imported ? "TASK_IMPORTED_IMAGE_KEY" : "TASK_IMAGE_KEY";
                    break;

                case ElementType.Output:
                    imageKey = element.Imported ? "OUTPUT_IMPORTED_IMAGE_KEY" : "OUTPUT_IMAGE_KEY";
                    break;

                case ElementType.Project:
                    imageKey = element.Imported ? "PROJECT_IMPORTED_IMAGE_KEY" : "PROJECT_IMAGE_KEY";
                    break;

                case ElementType.ProjectExtensions:
                    imageKey = element.Imported ? "PROJECT_EXTENSIONS_IMPORTED_IMAGE_KEY" : "PROJECT_EXTENSIONS_IMAGE_KEY";
                    break;

                case ElementType.When:
                    imageKey = element.Imported ? "WHEN_IMPORTED_IMAGE_KEY" : "WHEN_IMAGE_KEY";
                    break;

                case ElementType.Otherwise:
                    imageKey = element.Imported ? "OTHERWISE_IMPORTED_IMAGE_KEY" : "OTHERWISE_IMAGE_KEY";
                    break;

                case ElementType.Choose:
                    imageKey = element.Imported ? "CHOOSE_IMPORTED_IMAGE_KEY" : "CHOOSE_IMAGE_KEY";
                    break;

                case ElementType.UsingTask:
                    imageKey = element.Imported ? "USING_TASK_IMPORTED_IMAGE_KEY" : "USING_TASK_IMAGE_KEY";
                    break;

                case ElementType.Import:
                    imageKey = element.Imported ? "IMPORT_IMPORTED_IMAGE_KEY" : "IMPORT_IMAGE_KEY";
                    break;
            }

            return imageKey;
        }

        /// <summary>
        /// Событие закрытия формы.
        /// </summary>
        private void FormSearchingProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After Stop has run, closing needs no confirmation.
            if (!_searching)
            {
                return;
            }

            // Answering No keeps the dialog open and the search running.
            if (MessageBoxUtils.ShowYesNoConfirmationMessage(Resources.ConfirmationStopSearch) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }

            // Abort runs before Stop. Stop then waits on _dialogShownEvent, which is already set
            // because the dialog is showing.
            _thread.Abort();
            Logger.TraceEvent(TraceEventType.Information, Resources.MessageDependenciesSearchAborted);

            Stop();
            // Set after Stop, which sets OK, so that Start sees Cancel and returns false.
            DialogResult = DialogResult.Cancel;
        }
    }
}
