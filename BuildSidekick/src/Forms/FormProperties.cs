/*
 * A docked pane that shows one project element in a property grid, with a comment box underneath
 * and extra buttons added to the grid's own toolstrip. Setting Element loads the grid and the
 * comment box and subscribes to the element's ElementModified so outside edits refresh the grid.
 * It also rebuilds the Jump-To drop-down from the properties, items and targets that
 * ReferencedElementsFinder reports, plus project paths when the element is an MSBuild-style task.
 * Picking a reference raises JumpToElement with a bare name and an ElementType, while picking a
 * project path starts another instance of this executable on that file. Comment text goes back to
 * the element when the box loses focus or before another element is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using BuildSidekick.Controls;
using BuildSidekick.ProjectDOM;
using BuildSidekick.Core.Properties;
using BuildSidekick.Tools;
using WeifenLuo.WinFormsUI.Docking;

namespace BuildSidekick.Forms
{
	public class FormProperties : DockContent
	{
		/// <summary>
		/// Occurs when jump to an element is requested.
		/// </summary>
		public event EventHandler<JumpToElementEventArgs> JumpToElement;

		#region Constructors...

		public FormProperties()
		{
			// The designer controls must exist before the grid's toolstrip can be searched below.
			InitializeComponent();

			// Set icon
			this.Icon = Icon.FromHandle(Resources.Properties.GetHicon());

			// The tooltip is created here rather than in the designer, so ShowHideComments can
			// switch it off and on around a layout change.
			toolTipComments = new ToolTip();
			toolTipComments.SetToolTip(buttonShowHideCommens, Resources.TextShowHideComments);

            // Inject PropertyGrid toolstrip
            SetupPropertyGridToolStrip();

            // Remove the property pages drop down button
            HidePropertyGridPropertyPagesButton();

            // Mono's grid rebuilds its toolbar each time the selected object changes, which drops
            // the buttons added above; they are put back.
            propertyGridElement.SelectedObjectsChanged += PropertyGridElement_SelectedObjectsChanged;

		    if (VisualStyleInformation.IsEnabledByUser) 
		    {
                propertyGridElement.BackColor = SystemColors.ControlLightLight;
		    }

		    // Every value edited in the grid refreshes the grid and rebuilds the Jump-To list.
		    propertyGridElement.PropertyValueChanged += PropertyGridElement_PropertyValueChanged;
		}

		/// <summary>
		/// Setup the property grid toolstrip.
		/// </summary>
        void SetupPropertyGridToolStrip()
        {
            // Only the first ToolStrip among the grid's child controls gets the new items, because
            // of the break below. If the grid has no toolstrip, the button fields stay null.
            foreach (Control control in propertyGridElement.Controls)
            {
                ToolStrip ts = control as ToolStrip;
                
                if (ts != null)
                {
                    toolStripSeparator = new ToolStripSeparator();

                    checkValueEmptyButton = new ToolStripButton(Resources.set_condition_empty);
                    checkValueEmptyButton.ImageTransparentColor = Color.Magenta;
                    checkValueEmptyButton.ToolTipText = Resources.ButtonCheckEmptyValueText;
                    checkValueEmptyButton.Click += CheckValueEmptyToolStripButton_Click;

					checkFileExistButton = new ToolStripButton(Resources.set_condition_file);
                    checkFileExistButton.ImageTransparentColor = Color.Magenta;
                    checkFileExistButton.ToolTipText = Resources.ButtonCheckFileExistsText;
                    checkFileExistButton.Click += CheckFileExistsToolStripButton_Click;

					// Jump-To starts disabled; InitializeJumpToList enables it once the drop-down
					// holds at least one entry.
					jumpToButton = new ToolStripSplitButton(Resources.ButtonJumpToText, Resources.Properties_JumpTo);
					jumpToButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
					jumpToButton.Enabled = false;
					jumpToButton.Click += JumpToButton_Click;

                    // Jump-To must come first in this group, because
                    // HidePropertyGridPropertyPagesButton finds the property-pages button by its
                    // position just before Jump-To.
                    ts.Items.AddRange(new ToolStripItem[] { jumpToButton, toolStripSeparator, checkValueEmptyButton, checkFileExistButton });
					
                    break;
                }
            }
            
            // The separator and the two condition buttons stay hidden until a PropertyElement is
            // selected.
            ShowPropertyCheckButtons(false);
        }

        void HidePropertyGridPropertyPagesButton()
        {
            foreach (Control control in propertyGridElement.Controls)
            {
                ToolStrip ts = control as ToolStrip;
                if (ts != null)
                {
                    // The property-pages button is the last of the grid's own items, just before
                    // the Jump-To button that SetupPropertyGridToolStrip appends (a fixed index
                    // hit Jump-To under Mono, whose grid has fewer built-in items).
                    ts.Items[ts.Items.IndexOf(jumpToButton) - 1].Visible = false;
                    break;
                }
            }            
        }

        void PropertyGridElement_SelectedObjectsChanged(object sender, EventArgs e)
        {
            foreach (Control control in propertyGridElement.Controls)
            {
                ToolStrip ts = control as ToolStrip;
                // The Contains check keeps the handler from adding the same items twice when the
                // grid kept its toolbar.
                if (ts != null && !ts.Items.Contains(jumpToButton))
                {
                    ts.Items.AddRange(new ToolStripItem[] { jumpToButton, toolStripSeparator, checkValueEmptyButton, checkFileExistButton });
                    HidePropertyGridPropertyPagesButton();
                }
            }
        }

        void CheckFileExistsToolStripButton_Click(object sender, EventArgs e)
        {
            SetPropertyElementCondition(Resources.ConditionFileExists);
        }

        void CheckValueEmptyToolStripButton_Click(object sender, EventArgs e)
        {
            SetPropertyElementCondition(Resources.ConditionPropertyValueEmpty);
        }

		void JumpToButton_Click(object sender, EventArgs e)
        {
			jumpToButton.ShowDropDown();
        }

        void SetPropertyElementCondition(String condition)
        {
            // The cast relies on the condition buttons being visible only while a PropertyElement
            // is shown (see the Element setter).
            PropertyElement prop = (PropertyElement)_element;
            
            // The resource text is a format string, and the property name replaces {0}, so one
            // template serves every property.
            prop.Condition = String.Format(condition, prop.Name);

            // The condition is set on the element directly and not through the grid, so the grid
            // is refreshed to show the new value.
            propertyGridElement.Refresh();
        }

        void ShowPropertyCheckButtons(bool visible)
        {
            toolStripSeparator.Visible = checkValueEmptyButton.Visible = checkFileExistButton.Visible = visible;
        }

		void Element_ElementModified(object sender, EventArgs e)
		{
			propertyGridElement.Refresh();
		}

		void PropertyGridElement_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
		    propertyGridElement.Refresh();

			// An edited value can add or remove $(...), @(...) or target references, so the
			// drop-down is built again from the current element.
			InitializeJumpToList(_element);
		}

		void ProjectToolStrip_Click(object sender, EventArgs e)
		{
			// Tag holds the path that GetFullPath resolved when the item was created.
			String path = ((ToolStripItem) sender).Tag as String;

			// The quotes keep a path with spaces as a single command-line argument for the new
			// process.
			Process.Start(Application.ExecutablePath, String.Format("\"{0}\"", path));
		}

		void JumpToElementToolStrip_Click(object sender, EventArgs e)
		{
			ToolStripItem item = (ToolStripItem) sender;
			String name = item.Text;
			ElementType elementType;

			// The menu text still has its $( or @( wrapper. GetNameAndType removes it and returns
			// the kind that the wrapper marks.
			GetNameAndType(ref name, out elementType);

			OnJumpToElement(name, elementType);
		}

		void ButtonShowHideCommens_Click(object sender, EventArgs e)
		{
			ShowHideComments();
		}

		void TextBoxComments_Leave(object sender, EventArgs e)
		{
			ModifyComments();
		}

		#endregion

		#region Methods...

		void OnJumpToElement(String name, ElementType elementType)
		{
			if (JumpToElement != null)
			{
				JumpToElement(this, new JumpToElementEventArgs(name, elementType));
			}
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Set or return the Element in the PropertyGrid
		/// </summary>
		public BaseElement Element
		{
			// Setting the same element again re-reads its comment, its read-only state and its
			// jump list.
			set 
			{ 
				// Mono raises no Leave when the focus goes to another pane: a comment typed in the
				// box is written before the box shows another element.
				if (textBoxComments.Modified)
				{
					ModifyComments();
				}
				_element = value;
				// A null value clears the grid and hides the condition buttons but leaves the
				// comment box and the jump list as they were.
				propertyGridElement.SelectedObject = _element;
				
				if (_element != null)
				{
					// This handler follows whichever element is current; nothing here detaches it
					// from an element that is replaced.
					SubscribeToEvents(_element);

					textBoxComments.Text = _element.CommentsString;
					textBoxComments.Modified = false;
					// Comments cannot be edited for read-only or imported elements.
					textBoxComments.ReadOnly = _element.IsReadOnly || _element.Imported;

					ShowPropertyCheckButtons(_element is PropertyElement);
                    // For imported properties the condition buttons stay visible but disabled.
                    checkFileExistButton.Enabled = checkValueEmptyButton.Enabled = !(_element.Imported);
					
					InitializeJumpToList(_element);
				}
				else
				{
					ShowPropertyCheckButtons(false);
				}
			}
			get 
			{ 
				return _element;
			}
		}

		void SubscribeToEvents(BaseElement element)
		{
			// Unsubscribe from event first in case it has been already subscribed before.			
			_element.ElementModified -= Element_ElementModified;
			_element.ElementModified += Element_ElementModified;
		}

		#endregion

		#region Properties jump to...

		void InitializeJumpToList(BaseElement element)
		{
			// The list is always cleared first, so a null element leaves an empty, disabled
			// Jump-To button.
			jumpToButton.DropDown.Items.Clear();
			
			if (element != null)
			{
				// References come first, grouped as properties, then items, then targets, followed
				// by any MSBuild project paths.
				SearchForMsBuildElements(element);

				InitializeMsBuildElementJumpToList(element);
			}

			jumpToButton.Enabled = jumpToButton.DropDown.Items.Count > 0;
		}

		void InitializeMsBuildElementJumpToList(BaseElement element)
		{
			TaskElement task = element as TaskElement;
			
			// The task name only has to end in MSBuild, ignoring case, so names with a prefix
			// before MSBuild also match.
			if (task == null || !task.Name.EndsWith("MSBuild", StringComparison.OrdinalIgnoreCase))
			{
				return;
			}

			String projects = GetParameterValue(task, "Project");

			if (String.IsNullOrEmpty(projects))
			{
				return;
			}

			// The Project value is a semicolon list. For "a.proj; $(X).proj;b.proj", the entries
			// "a.proj" and "b.proj" are added, "$(X).proj" is skipped because it holds a property
			// reference, and blank entries are skipped too.
			String[] refs = projects.Split(';');

			String path = String.Empty;
			String fullPath = String.Empty;
			Boolean separatorAdded = false;

			foreach (String reference in refs)
			{
				path = reference.Trim();

				if (String.IsNullOrEmpty(path) || IsPropertyElement(path) || IsItemElement(path))
				{
					continue;
				}

				// A single separator divides the project paths from the reference entries, and
				// only when reference entries exist.
				if (separatorAdded == false && jumpToButton.DropDown.Items.Count > 0)
				{
					jumpToButton.DropDown.Items.Add(new ToolStripSeparator());
					separatorAdded = true;
				}

				fullPath = GetFullPath(path);

				ToolStripItem item = jumpToButton.DropDown.Items.Add(path);
			    item.Image = Resources.AppIcon.ToBitmap();
				item.Tag = fullPath;
				item.TextAlign = System.Drawing.ContentAlignment.TopLeft;
				item.Click += ProjectToolStrip_Click;
			}
		}

		/// <summary>
		/// A rooted path is returned as it is. A relative path is resolved against the solution's
		/// directory, or, without a solution, against the project directory, or, failing both,
		/// against the process's current directory.
		/// </summary>
		static string GetFullPath(string path)
		{
			string fullPath = String.Empty;

			if (Path.IsPathRooted(path))
			{
				fullPath = path;
			}
			else if (!String.IsNullOrEmpty(Project.SolutionPath))
			{
				fullPath = Path.Combine(Path.GetDirectoryName(Project.SolutionPath), path);
			}
			else if (!String.IsNullOrEmpty(Project.ProjectElement.MSBuildProjectDirectory))
			{
				fullPath = Path.Combine(Project.ProjectElement.MSBuildProjectDirectory, path);
			}
			else
			{
				fullPath = Path.Combine(Environment.CurrentDirectory, path);
			}

			return fullPath;
		}

		/// <summary>
		/// A parametrized task is asked for the named parameter. Any other element is read by
		/// reflection through PropertyCache. The result is an empty string when the parameter or
		/// property is not found, and null when its value is not a string.
		/// </summary>
		static String GetParameterValue(BaseElement element, String parameterName)
		{
			String parameterValue = String.Empty;
			
			if (element is ParametrizedTaskElement)
			{
				TaskParameter parameter = (element as ParametrizedTaskElement).GetParameter(parameterName);
				if (parameter != null)
				{
					parameterValue = parameter.ParameterValue as String;
				}
			}
			else
			{
				PropertyInfo property = PropertyCache.GetProperty(element, parameterName);
				if (property != null)
				{
					parameterValue = property.GetValue(element, null) as String;
				}
			}
			return parameterValue;
		}

		void SearchForMsBuildElements(BaseElement element)
		{
			ReferencedElementsFinder elementFinder = new ReferencedElementsFinder();
			elementFinder.Find(element);

			FillJumpToContextMenu(elementFinder.Properties, Resources.Property);
			FillJumpToContextMenu(elementFinder.Items, Resources.Item);
			FillJumpToContextMenu(elementFinder.Targets, Resources.Target);
		}

		bool IsPropertyElement(String item)
		{
			return item.Contains("$(");
		}

		bool IsItemElement(String item)
		{
			return item.Contains("@(");
		}

		/// <summary>
		/// Text with neither a $( nor a @( marker counts as a target name.
		/// </summary>
		Boolean IsTargetElement(String item)
		{
			return !IsPropertyElement(item) && !IsItemElement(item);
		}

		void FillJumpToContextMenu(IList<String> elements, Image image)
		{
			// A separator goes between groups only when the menu already has entries and this
			// group adds some, so empty groups leave no extra separator.
			if (jumpToButton.DropDown.Items.Count > 0 && elements.Count > 0)
			{
				jumpToButton.DropDown.Items.Add(new ToolStripSeparator());
			}
			foreach (String item in elements)
			{
				ToolStripItem menuItem = jumpToButton.DropDown.Items.Add(item);
				menuItem.Image = image;
				menuItem.Click += JumpToElementToolStrip_Click;
			}
		}

		/// <summary>
		/// "$(OutDir)" has 9 characters, and Substring(2, 9 - 3) gives "OutDir" with type Property.
		/// "@(...)" is handled the same way with type Item. Any other text is left unchanged and
		/// treated as a Target.
		/// </summary>
		static void GetNameAndType(ref String name, out ElementType elementType)
		{
			if (name.StartsWith("$("))
			{
				name = name.Substring(2, name.Length - 3);
				elementType = ElementType.Property;
			}
			else if (name.StartsWith("@("))
			{
				name = name.Substring(2, name.Length - 3);
				elementType = ElementType.Item;
			}
			else
			{
				elementType = ElementType.Target;
			}
		}

		#endregion

		void ShowHideComments()
		{
			// Before changing visibility, set it to false
			// so ToolTip is not shown triggered by MouseLeave event
			toolTipComments.Active = false;

			// A little hack to gain control image states since
			// the Panel is not preserving it.
			if (buttonShowHideCommens.ImageIndex == 1)
			{
				// Image index 1 (collapse) means the comment panel is open, so a click closes it
				// and shows the expand image, and the other branch does the reverse.
				splitContainerPropertiesPage.Panel2Collapsed = true;
				buttonShowHideCommens.ImageIndex = 0;
			}
			else
			{
				splitContainerPropertiesPage.Panel2Collapsed = false;
				buttonShowHideCommens.ImageIndex = 1;
			}

			toolTipComments.Active = true;

			// Set/clean focus to see successful image replacement
			buttonShowHideCommens.Enabled = false;
			buttonShowHideCommens.Enabled = true;
		}

		void ModifyComments()
		{
			if (_element == null)
			{
				return;
			}

			// Returning when the text is unchanged avoids writing an identical comment back to the
			// element.
			if (_element.CommentsString.Equals(textBoxComments.Text))
			{
				return;
			}

			_element.CommentsString = textBoxComments.Text;
		}

		/// <summary>
		/// Disposes the designer container, which owns the image list, then lets DockContent
		/// dispose the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component fields...

		private IContainer components;

		private SplitContainer	splitContainerPropertiesPage;
		private PropertyGridIntelliSense propertyGridElement;
		private Panel			panelComments;
		private Label			labelComments;
		private Button			buttonShowHideCommens;
		private TextBox			textBoxComments;
		private ImageList		imageList;
		private ToolTip			toolTipComments;
        /// <summary>
        /// These four toolstrip items are made in SetupPropertyGridToolStrip and not by the
        /// designer, and they live inside the property grid's own toolbar.
        /// </summary>
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton checkValueEmptyButton;
        private ToolStripButton checkFileExistButton;
		private ToolStripSplitButton jumpToButton;

		/// <summary>
		/// The element currently shown; null when the grid is empty. ModifyComments and the
		/// condition buttons write to it.
		/// </summary>
		private BaseElement		_element;

		#region Component designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProperties));
			this.splitContainerPropertiesPage = new System.Windows.Forms.SplitContainer();
			this.panelComments = new System.Windows.Forms.Panel();
			this.labelComments = new System.Windows.Forms.Label();
			this.buttonShowHideCommens = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.textBoxComments = new System.Windows.Forms.TextBox();
			this.propertyGridElement = new PropertyGridIntelliSense();
			this.splitContainerPropertiesPage.Panel1.SuspendLayout();
			this.splitContainerPropertiesPage.Panel2.SuspendLayout();
			this.splitContainerPropertiesPage.SuspendLayout();
			this.panelComments.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainerPropertiesPage
			// 
			this.splitContainerPropertiesPage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerPropertiesPage.Location = new System.Drawing.Point(0, 0);
			this.splitContainerPropertiesPage.Name = "splitContainerPropertiesPage";
			this.splitContainerPropertiesPage.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainerPropertiesPage.Panel1
			// 
			this.splitContainerPropertiesPage.Panel1.Controls.Add(this.propertyGridElement);
			this.splitContainerPropertiesPage.Panel1.Controls.Add(this.panelComments);
			// 
			// splitContainerPropertiesPage.Panel2
			// 
			this.splitContainerPropertiesPage.Panel2.Controls.Add(this.textBoxComments);
			this.splitContainerPropertiesPage.Panel2MinSize = 0;
			this.splitContainerPropertiesPage.Size = new System.Drawing.Size(608, 444);
			this.splitContainerPropertiesPage.SplitterDistance = 397;
			this.splitContainerPropertiesPage.SplitterWidth = 3;
			this.splitContainerPropertiesPage.TabIndex = 2;
			// 
			// panelComments
			// 
			this.panelComments.BackColor = System.Drawing.SystemColors.Control;
			this.panelComments.Controls.Add(this.labelComments);
			this.panelComments.Controls.Add(this.buttonShowHideCommens);
			this.panelComments.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelComments.Location = new System.Drawing.Point(0, 371);
			this.panelComments.Name = "panelComments";
			this.panelComments.Size = new System.Drawing.Size(608, 26);
			this.panelComments.TabIndex = 10;
			// 
			// labelComments
			// 
			this.labelComments.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.labelComments.AutoSize = true;
			this.labelComments.BackColor = System.Drawing.SystemColors.Control;
			this.labelComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelComments.Location = new System.Drawing.Point(21, 8);
			this.labelComments.Name = "labelComments";
			this.labelComments.Size = new System.Drawing.Size(64, 13);
			this.labelComments.TabIndex = 9;
			this.labelComments.Text = Resources.LabelCommentsText;
			// 
			// buttonShowHideCommens
			// 
			this.buttonShowHideCommens.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.buttonShowHideCommens.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.buttonShowHideCommens.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonShowHideCommens.ImageIndex = 1;
			this.buttonShowHideCommens.ImageList = this.imageList;
			this.buttonShowHideCommens.Location = new System.Drawing.Point(3, 7);
			this.buttonShowHideCommens.Name = "buttonShowHideCommens";
			this.buttonShowHideCommens.Size = new System.Drawing.Size(16, 16);
			this.buttonShowHideCommens.TabIndex = 8;
			this.buttonShowHideCommens.UseVisualStyleBackColor = true;
			this.buttonShowHideCommens.Click += new System.EventHandler(this.ButtonShowHideCommens_Click);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "expand.gif");
			this.imageList.Images.SetKeyName(1, "collapse.gif");
			// 
			// textBoxComments
			// 
			this.textBoxComments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBoxComments.Location = new System.Drawing.Point(0, 0);
			this.textBoxComments.Multiline = true;
			this.textBoxComments.Name = "textBoxComments";
			this.textBoxComments.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxComments.Size = new System.Drawing.Size(608, 44);
			this.textBoxComments.TabIndex = 6;
			this.textBoxComments.Leave += new System.EventHandler(this.TextBoxComments_Leave);
			// 
			// propertyGridElement
			// 
			this.propertyGridElement.BackColor = System.Drawing.SystemColors.Control;
			this.propertyGridElement.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridElement.Location = new System.Drawing.Point(0, 0);
			this.propertyGridElement.Name = "propertyGridElement";
			this.propertyGridElement.Size = new System.Drawing.Size(608, 371);
			this.propertyGridElement.TabIndex = 7;
			// 
			// FormProperties
			// 
			this.CloseButton = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(608, 437);
			this.Controls.Add(this.splitContainerPropertiesPage);
			this.Name = "FormProperties";
			this.TabText = Resources.TabProperties;
			this.Text = Resources.TabProperties;
			this.splitContainerPropertiesPage.Panel1.ResumeLayout(false);
			this.splitContainerPropertiesPage.Panel2.ResumeLayout(false);
			this.splitContainerPropertiesPage.Panel2.PerformLayout();
			this.splitContainerPropertiesPage.ResumeLayout(false);
			this.panelComments.ResumeLayout(false);
			this.panelComments.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		#endregion Component fields...
	}
}
