/*
 * A top-most dialog that edits lesson content for one PowerPoint slide and stores that content
 * inside the slide as XML in a hidden textbox shape. SetSlide saves the current slide's content
 * with UpdateSlideInfo, switches curSlide, and loads the new slide's content with GetSlideInfo. It
 * then passes the same PYR.Slide object to all five editors, and that object is what
 * UpdateSlideInfo serializes later. The constructor gives four editors a context menu whose items
 * call handlers acting on the editor's current selection. VisibleContentType picks which of the
 * stacked panels is visible, and the window close command hides the form instead of closing it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using PYR=Evsafen;
using PPT=Microsoft.Office.Interop.PowerPoint;
using OFF=Microsoft.Office.Core;

namespace RalnoTor
{
	public class LeCToContent : System.Windows.Forms.Form
	{
		/// <summary>
		/// Prefix for the window caption built in SetTitle.
		/// </summary>
		private readonly string DlgTitle ="LeCTo Content";

		/// <summary>
		/// Shape name that marks the content holder; GetSlideInfo and UpdateSlideInfo both find the
		/// shape by this name, so changing it leaves content saved under the old name unread and
		/// adds a second shape on the next save.
		/// </summary>
		private readonly string LeCToContentID = "EvsafenContent";

		/// <summary>
		/// Win32 message number for window-menu commands such as Close; WndProc compares against
		/// it.
		/// </summary>
		private const int WM_SYSCOMMAND = 274;
		/// <summary>
		/// Win32 SC_CLOSE value carried in WParam of WM_SYSCOMMAND when the user closes the window.
		/// </summary>
		private const int SC_CLOSE = 61536;

		private System.Windows.Forms.Panel linkPanel;
		private System.Windows.Forms.Panel indexPanel;
		private System.Windows.Forms.Panel questionPanel;
		private System.Windows.Forms.Panel FAQPanel;
		private LinkEditorMenu linkMenu;
		private QuestionEditorMenu questionMenu;
		private IndexEditorMenu indexMenu;
		private FAQEditorMenu faqMenu;
		private WebEditorMenu webMenu;
		private QuestionEditor questionEditor;
		private LinkEditor linkEditor;
		private FAQEditor faqEditor;
		private IndexEditor indexEditor;
		private System.Windows.Forms.Panel webPanel;
		private WebEditor webEditor;
		private LeCToContentType visibleContentType;
		/// <summary>
		/// One serializer for PYR.Slide, reused both to read content in GetSlideInfo and to write
		/// it in UpdateSlideInfo.
		/// </summary>
		private System.Xml.Serialization.XmlSerializer slideSerializer;

		/// <summary>
		/// The slide being edited; paired with slideContent, and UpdateSlideInfo does nothing
		/// unless both are set.
		/// </summary>
		private PPT.Slide curSlide;
		private PYR.Slide slideContent;

		private System.ComponentModel.IContainer components;

		public LeCToContent()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			slideSerializer = new XmlSerializer(typeof(PYR.Slide));
			// Assigns the field, not the property, so panel visibility and the caption are not
			// changed here.
			visibleContentType = LeCToContentType.Links;
			
			// Each menu becomes its editor's ContextMenuStrip, and its items are wired to the
			// selection-based handlers below.
			linkMenu = new LinkEditorMenu();
			this.linkEditor.ContextMenuStrip = linkMenu;
			this.linkMenu.insertNewLinkToolStripMenuItem.Click +=new EventHandler(insertNewLinkToolStripMenuItem_Click);
			this.linkMenu.deleteLinkToolStripMenuItem.Click +=new EventHandler(deleteLinkToolStripMenuItem_Click);
			this.linkMenu.editLinkToolStripMenuItem.Click +=new EventHandler(editLinkToolStripMenuItem_Click);
			this.linkMenu.editLinkURIToolStripMenuItem.Click +=new EventHandler(editLinkURIToolStripMenuItem_Click);
			this.linkMenu.browseLinkURIToolStripMenuItem.Click +=new EventHandler(browseLinkURIToolStripMenuItem_Click);
			
			webMenu = new WebEditorMenu();
			this.webEditor.ContextMenuStrip = webMenu;
			this.webMenu.insertNewWebToolStripMenuItem.Click +=new EventHandler(insertNewWebToolStripMenuItem_Click);
			this.webMenu.deleteWebToolStripMenuItem.Click +=new EventHandler(deleteWebToolStripMenuItem_Click);
			this.webMenu.editWebToolStripMenuItem.Click +=new EventHandler(editWebToolStripMenuItem_Click);
			this.webMenu.editWebURIToolStripMenuItem.Click +=new EventHandler(editWebURIToolStripMenuItem_Click);
			this.webMenu.browseWebURIToolStripMenuItem.Click +=new EventHandler(browseWebURIToolStripMenuItem_Click);
			
			questionMenu = new QuestionEditorMenu();
			this.questionEditor.ContextMenuStrip = questionMenu;
			this.questionMenu.addNewAnswerToolStripMenuItem.Click +=new EventHandler(addNewAnswerToolStripMenuItem_Click);
			this.questionMenu.deleteAnswerToolStripMenuItem.Click +=new EventHandler(deleteAnswerToolStripMenuItem_Click);
			this.questionMenu.deleteQuestionToolStripMenuItem.Click +=new EventHandler(deleteQuestionToolStripMenuItem_Click);
			this.questionMenu.editAnswerToolStripMenuItem.Click +=new EventHandler(editAnswerToolStripMenuItem_Click);
			this.questionMenu.editQuestionToolStripMenuItem.Click +=new EventHandler(editQuestionToolStripMenuItem_Click);
			this.questionMenu.insertNewAnswerToolStripMenuItem.Click +=new EventHandler(insertNewAnswerToolStripMenuItem_Click);
			this.questionMenu.insertNewQuestionToolStripMenuItem.Click +=new EventHandler(insertNewQuestionToolStripMenuItem_Click);
			this.questionMenu.setCorrectToolStripMenuItem.Click +=new EventHandler(setCorrectToolStripMenuItem_Click);
			this.questionMenu.setWrongToolStripMenuItem.Click +=new EventHandler(setWrongToolStripMenuItem_Click);

			indexMenu = new IndexEditorMenu();
			this.indexEditor.ContextMenuStrip = indexMenu;
			this.indexMenu.deleteIndexToolStripMenuItem.Click +=new EventHandler(deleteIndexToolStripMenuItem_Click);
			this.indexMenu.editIndexToolStripMenuItem.Click +=new EventHandler(editIndexToolStripMenuItem_Click);
			this.indexMenu.insertNewIndexToolStripMenuItem.Click +=new EventHandler(insertNewIndexToolStripMenuItem_Click);
		}

		/// <summary>
		/// Inserts at the position of the selected item and opens the new entry for editing;
		/// nothing happens when nothing is selected.
		/// </summary>
		private void insertNewIndexToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(indexEditor.SelectedIndices.Count>0)
			{
				indexEditor.AddNewIndex(indexEditor.SelectedIndices[0]).StartEditing();
			}
		}

		private void editIndexToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The cast runs only when the first selected item is an IndexItem; any other item is
			// ignored.
			if(indexEditor.SelectedItems.Count>0&&indexEditor.SelectedItems[0] is IndexItem)
			{
				((IndexItem)indexEditor.SelectedItems[0]).StartEditing();
			}
		}

		private void deleteIndexToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(indexEditor.SelectedItems.Count>0&&indexEditor.SelectedItems[0] is IndexItem)
			{
				indexEditor.DeleteIndex((IndexItem)indexEditor.SelectedItems[0]);
			}
		}
		/// <summary>
		/// Only an AnswerNode has its Correct flag changed; a question or an empty selection does
		/// nothing.
		/// </summary>
		private void setWrongToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(questionEditor.SelectedNode!=null&&questionEditor.SelectedNode is AnswerNode)
			{
				((AnswerNode)questionEditor.SelectedNode).Correct = false;
			}
		}
		private void setCorrectToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(questionEditor.SelectedNode!=null&&questionEditor.SelectedNode is AnswerNode)
			{
				((AnswerNode)questionEditor.SelectedNode).Correct = true;
			}
		}
		private void insertNewQuestionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(questionEditor.SelectedNode!=null)
			{
				// The new question goes in at the selected node's Index among its siblings, so it
				// appears in place of the selected node, which moves down one.
				if(questionEditor.SelectedNode is QuestionNode||questionEditor.SelectedNode is NewQuestionNode)
				{
					questionEditor.AddNewQuestion(questionEditor.SelectedNode.Index).StartEditing();
				}
			}
		}

		private void insertNewAnswerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(questionEditor.SelectedNode!=null)
			{
				// The selected answer's Parent is cast to QuestionNode; a parent of another type
				// would throw InvalidCastException.
				if(questionEditor.SelectedNode is AnswerNode||questionEditor.SelectedNode is NewAnswerNode)
				{
					((QuestionNode)questionEditor.SelectedNode.Parent).AddNewAnswer(questionEditor.SelectedNode.Index).StartEditing();
				}
			}
		}

		private void editQuestionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(questionEditor.SelectedNode!=null&&questionEditor.SelectedNode is QuestionNode)
			{
				((QuestionNode)questionEditor.SelectedNode).StartEditing();
			}
		}

		private void editAnswerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(questionEditor.SelectedNode!=null&&questionEditor.SelectedNode is AnswerNode)
			{
				((AnswerNode)questionEditor.SelectedNode).StartEditing();
			}
		}

		private void deleteQuestionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(questionEditor.SelectedNode!=null&&questionEditor.SelectedNode is QuestionNode)
			{
				// Only a real QuestionNode can be deleted; a NewQuestionNode selection falls
				// through.
				questionEditor.DeleteQuestion((QuestionNode)questionEditor.SelectedNode);
			}
		}

		private void deleteAnswerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(questionEditor.SelectedNode!=null&&questionEditor.SelectedNode is AnswerNode)
			{
				((QuestionNode)questionEditor.SelectedNode.Parent).DeleteAnswer((AnswerNode)questionEditor.SelectedNode);
			}
		}

		private void addNewAnswerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A null selection fails both is tests, so this handler does nothing without a
			// question selected; a collapsed question is expanded before the answer is appended.
			if(questionEditor.SelectedNode is QuestionNode&&!questionEditor.SelectedNode.IsExpanded)
			{
				questionEditor.ExpandQuestion((QuestionNode)questionEditor.SelectedNode);
			}
			if(questionEditor.SelectedNode is QuestionNode)((QuestionNode)questionEditor.SelectedNode).AddNewAnswer().StartEditing();
		}

		private void browseLinkURIToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(linkEditor.SelectedItems.Count>0)
			{
				// as yields null for non-LinkItem rows, which the next line skips.
				LinkItem item = linkEditor.SelectedItems[0] as LinkItem;
				if(item!=null)item.BrowseUri();
			}
		}

		private void editLinkURIToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(linkEditor.SelectedItems.Count>0)
			{
				LinkItem item = linkEditor.SelectedItems[0] as LinkItem;
				if(item!=null)item.StartEditingUri();
			}
		}

		private void editLinkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(linkEditor.SelectedItems.Count>0)
			{
				LinkItem item = linkEditor.SelectedItems[0] as LinkItem;
				if(item!=null)item.StartEditingTitle();
			}
		}

		private void deleteLinkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(linkEditor.SelectedItems.Count>0&&linkEditor.SelectedItems[0] is LinkItem)
			{
				// Deletes by the selected index rather than the item; with MultiSelect off, index
				// 0 is the only selection.
				linkEditor.DeleteLink(linkEditor.SelectedIndices[0]);
			}
		}

		private void insertNewLinkToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(linkEditor.SelectedItems.Count>0)
			{
				// New link is inserted at the selected row and its title opened for editing.
				linkEditor.AddNewLink(linkEditor.SelectedIndices[0]).StartEditingTitle();
			}
		}

		private void browseWebURIToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(webEditor.SelectedItems.Count>0)
			{
				// as yields null for non-WebItem rows, which the next line skips.
				WebItem item = webEditor.SelectedItems[0] as WebItem;
				if(item!=null)item.BrowseUri();
			}
		}

		private void editWebURIToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(webEditor.SelectedItems.Count>0)
			{
				WebItem item = webEditor.SelectedItems[0] as WebItem;
				if(item!=null)item.StartEditingUri();
			}
		}

		private void editWebToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(webEditor.SelectedItems.Count>0)
			{
				WebItem item = webEditor.SelectedItems[0] as WebItem;
				if(item!=null)item.StartEditingTitle();
			}
		}

		private void deleteWebToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(webEditor.SelectedItems.Count>0&&webEditor.SelectedItems[0] is WebItem)
			{
				// Deletes by the selected index rather than the item; with MultiSelect off, index
				// 0 is the only selection.
				webEditor.DeleteWeb(webEditor.SelectedIndices[0]);
			}
		}

		private void insertNewWebToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if(webEditor.SelectedItems.Count>0)
			{
				// New web entry is inserted at the selected row and its title opened for editing.
				webEditor.AddNewWeb(webEditor.SelectedIndices[0]).StartEditingTitle();
			}
		}

		protected override void WndProc(ref Message m)
		{
			if(m.Msg == WM_SYSCOMMAND)
			{
				if(m.WParam.ToInt32() == SC_CLOSE)
				{   // hide our window instead of closing it (to keep user settings)
					this.Hide();
					// Returning zero without calling base.WndProc consumes the command, so the
					// form stays alive and only hidden.
					m.Result = System.IntPtr.Zero;
					return;
				}
			}
			// Every other message, including other system commands, takes the normal path.
			base.WndProc (ref m);
		}
		
		protected void CreateSlideContent(string newContent)
		{
			// A 1 by 1 point box at the slide origin, hidden next, so the stored XML is not shown
			// on the slide.
			PPT.Shape shp = curSlide.Shapes.AddTextbox(OFF.MsoTextOrientation.msoTextOrientationHorizontal, 0f, 0f, 1f, 1f);
			shp.Visible = OFF.MsoTriState.msoFalse;
			shp.Name = LeCToContentID;
			shp.TextFrame.TextRange.Text = newContent;
		}

		/// <summary>
		/// Serializes slideContent to XML, then scans the shapes (1-based) and overwrites the text
		/// of the first shape named LeCToContentID. If none matches, the loop leaves i at nshapes +
		/// 1: with 3 shapes and no match, i ends at 4, which is greater than 3, so a new holder
		/// shape is created. Any exception clears both curSlide and slideContent, so later calls
		/// return at once until SetSlide supplies a new slide.
		/// </summary>
		public void UpdateSlideInfo()
		{
			try
			{
				if (slideContent == null || curSlide == null) return;
				int nshapes = curSlide.Shapes.Count;
				int i;

				StringWriter xmlText = new StringWriter();
				slideSerializer.Serialize(xmlText, slideContent);

				for (i = 1; i <= nshapes; i++)
				{
					if (curSlide.Shapes[i].Name.CompareTo(LeCToContentID) == 0)
					{
						curSlide.Shapes[i].TextFrame.TextRange.Text = xmlText.ToString();
						break;
					}
				}
				if (i > nshapes)
				{
					CreateSlideContent(xmlText.ToString());
				}
				xmlText.Close();
			}
			catch (System.Exception)
			{
				slideContent = null;
				curSlide = null;
			}
		}
		
		/// <summary>
		/// Reads content back from the holder shape and falls back to an empty PYR.Slide when no
		/// shape matches. Deserialization errors are not caught here and reach the caller of
		/// SetSlide.
		/// </summary>
		protected void GetSlideInfo()
		{
			if (curSlide == null) 
			{
				slideContent = null;
				return;
			}

			int nshapes = curSlide.Shapes.Count;
			// Reset before scanning, so a slide without a holder shape gets a fresh object instead
			// of keeping the previous slide's content.
			slideContent = null;

			for (int i = 1; i <= nshapes; i++)
			{
				if (curSlide.Shapes[i].Name.CompareTo(LeCToContentID) == 0)
				{
					slideContent = (PYR.Slide)slideSerializer.Deserialize(new StringReader(curSlide.Shapes[i].TextFrame.TextRange.Text));
					break;
				}
			}

			if (slideContent == null) slideContent = new PYR.Slide();
		}
		
		/// <summary>
		/// The order is required: the old slide must be saved before curSlide is replaced, or its
		/// content would be written to the new slide.
		/// </summary>
		public void SetSlide(PPT.Slide slide, PPT.Presentation presentation)
		{
			UpdateSlideInfo();
			curSlide = slide;
			GetSlideInfo();
			// A null slide, as when the presentation closes, leaves the editors with no content.
			if (curSlide != null)
			{
				// presentation is dereferenced only when a slide is present.
				slideContent.presentationName = presentation.Name;
				slideContent.title = curSlide.Name;
				// Title defaults to the slide's Name and is replaced by the title placeholder text
				// when the slide has one.
				if (curSlide.Shapes.HasTitle == OFF.MsoTriState.msoTrue)
					slideContent.title = curSlide.Shapes.Title.TextFrame.TextRange.Text;
			}
			// All editors share one object; it is null when no slide is set.
			this.questionEditor.Slide = slideContent;
			this.indexEditor.Slide = slideContent;
			this.linkEditor.Slide = slideContent;
			this.webEditor.Slide = slideContent;
			this.faqEditor.Slide = slideContent;
			// Guarded because SetTitle reads slideContent.title, which is null when there is no
			// slide.
			if (curSlide != null)
				this.SetTitle();
		}
		public PPT.Slide Slide{get{return curSlide;}}
		
		public LeCToContentType VisibleContentType 
		{
			get { return visibleContentType; }
			set 
			{
				visibleContentType = value;

				// Each branch shows one panel and hides the other four; all five panels share the
				// same location and size, so only one is seen at a time.
				if(visibleContentType== LeCToContentType.Indices)
				{
					this.indexPanel.Visible = true;
					this.webPanel.Visible = false;
					this.questionPanel.Visible = false;
					this.linkPanel.Visible = false;
					this.FAQPanel.Visible = false;
				}
				else if(visibleContentType== LeCToContentType.Links)
				{
					this.indexPanel.Visible = false;
					this.webPanel.Visible = false;
					this.questionPanel.Visible = false;
					this.linkPanel.Visible = true;
					this.FAQPanel.Visible = false;
				}
				else if(visibleContentType== LeCToContentType.Webs)
				{
					this.indexPanel.Visible = false;
					this.webPanel.Visible = true;
					this.questionPanel.Visible = false;
					this.linkPanel.Visible = false;
					this.FAQPanel.Visible = false;
				}
				else if(visibleContentType== LeCToContentType.Questions)
				{
					this.indexPanel.Visible = false;
					this.webPanel.Visible = false;
					this.questionPanel.Visible = true;
					this.linkPanel.Visible = false;
					this.FAQPanel.Visible = false;
				}
				else if(visibleContentType== LeCToContentType.FAQs)
				{
					this.indexPanel.Visible = false;
					this.webPanel.Visible = false;
					this.questionPanel.Visible = false;
					this.linkPanel.Visible = false;
					this.FAQPanel.Visible = true;
				}
				// Unlike SetSlide, this call is unguarded, so the property should be set only
				// after a slide has been loaded.
				SetTitle();
			}
		}

		/// <summary>
		/// Builds the caption as prefix, slide title, slash and section name; for a title of
		/// "Intro" showing Links, the caption reads "LeCTo Content: Intro/links".
		/// </summary>
		void SetTitle()
		{
			String title =DlgTitle+": "+slideContent.title+"/";
			if(visibleContentType== LeCToContentType.Indices)
			{
				title+="indices";
			}
			else if(visibleContentType== LeCToContentType.Links)
			{
				title+="links";
			}
			else if(visibleContentType== LeCToContentType.Webs)
			{
				title+="webs";
			}
			else if(visibleContentType== LeCToContentType.Questions)
			{
				title+="questions";
			}
			else if(visibleContentType== LeCToContentType.FAQs)
			{
				title+="faqs";
			}
			this.Text = title;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are disposed only on an explicit Dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.linkPanel = new System.Windows.Forms.Panel();
			this.linkEditor = new LinkEditor();
			this.indexPanel = new System.Windows.Forms.Panel();
			this.indexEditor = new IndexEditor();
			this.questionPanel = new System.Windows.Forms.Panel();
			this.questionEditor = new QuestionEditor();
			this.FAQPanel = new System.Windows.Forms.Panel();
			this.faqEditor = new FAQEditor();
			this.webPanel = new System.Windows.Forms.Panel();
			this.webEditor = new WebEditor();
			this.linkPanel.SuspendLayout();
			this.indexPanel.SuspendLayout();
			this.questionPanel.SuspendLayout();
			this.FAQPanel.SuspendLayout();
			this.webPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// linkPanel
			// 
			this.linkPanel.Controls.Add(this.linkEditor);
			this.linkPanel.Location = new System.Drawing.Point(12, 12);
			this.linkPanel.Name = "linkPanel";
			this.linkPanel.Size = new System.Drawing.Size(320, 275);
			this.linkPanel.TabIndex = 0;
			// 
			// linkEditor
			// 
			this.linkEditor.FullRowSelect = true;
			this.linkEditor.Location = new System.Drawing.Point(3, 3);
			this.linkEditor.MultiSelect = false;
			this.linkEditor.Name = "linkEditor";
			this.linkEditor.Size = new System.Drawing.Size(314, 269);
			this.linkEditor.Slide = null;
			this.linkEditor.TabIndex = 0;
			this.linkEditor.UseCompatibleStateImageBehavior = false;
			this.linkEditor.View = System.Windows.Forms.View.Details;
			// 
			// indexPanel
			// 
			this.indexPanel.Controls.Add(this.indexEditor);
			this.indexPanel.Location = new System.Drawing.Point(12, 12);
			this.indexPanel.Name = "indexPanel";
			this.indexPanel.Size = new System.Drawing.Size(320, 275);
			this.indexPanel.TabIndex = 1;
			// 
			// indexEditor
			// 
			this.indexEditor.FullRowSelect = true;
			this.indexEditor.Location = new System.Drawing.Point(3, 3);
			this.indexEditor.MultiSelect = false;
			this.indexEditor.Name = "indexEditor";
			this.indexEditor.Size = new System.Drawing.Size(314, 269);
			this.indexEditor.Slide = null;
			this.indexEditor.TabIndex = 0;
			this.indexEditor.UseCompatibleStateImageBehavior = false;
			this.indexEditor.View = System.Windows.Forms.View.List;
			// 
			// questionPanel
			// 
			this.questionPanel.Controls.Add(this.questionEditor);
			this.questionPanel.Location = new System.Drawing.Point(12, 12);
			this.questionPanel.Name = "questionPanel";
			this.questionPanel.Size = new System.Drawing.Size(320, 275);
			this.questionPanel.TabIndex = 2;
			// 
			// questionEditor
			// 
			this.questionEditor.ImageIndex = 0;
			this.questionEditor.Location = new System.Drawing.Point(3, 3);
			this.questionEditor.Name = "questionEditor";
			this.questionEditor.SelectedImageIndex = 0;
			this.questionEditor.ShowRootLines = false;
			this.questionEditor.Size = new System.Drawing.Size(314, 269);
			this.questionEditor.Slide = null;
			this.questionEditor.TabIndex = 0;
			// 
			// FAQPanel
			// 
			this.FAQPanel.Controls.Add(this.faqEditor);
			this.FAQPanel.Location = new System.Drawing.Point(12, 12);
			this.FAQPanel.Name = "FAQPanel";
			this.FAQPanel.Size = new System.Drawing.Size(320, 275);
			this.FAQPanel.TabIndex = 3;
			// 
			// faqEditor
			// 
			this.faqEditor.ColumnCount = 1;
			this.faqEditor.Location = new System.Drawing.Point(3, 3);
			this.faqEditor.Name = "faqEditor";
			this.faqEditor.RowCount = 4;
			this.faqEditor.Size = new System.Drawing.Size(314, 269);
			this.faqEditor.Slide = null;
			this.faqEditor.TabIndex = 0;
			// 
			// webPanel
			// 
			this.webPanel.Controls.Add(this.webEditor);
			this.webPanel.Location = new System.Drawing.Point(12, 12);
			this.webPanel.Name = "webPanel";
			this.webPanel.Size = new System.Drawing.Size(320, 275);
			this.webPanel.TabIndex = 4;
			// 
			// webEditor
			// 
			this.webEditor.FullRowSelect = true;
			this.webEditor.Location = new System.Drawing.Point(3, 3);
			this.webEditor.MultiSelect = false;
			this.webEditor.Name = "webEditor";
			this.webEditor.Size = new System.Drawing.Size(314, 269);
			this.webEditor.Slide = null;
			this.webEditor.TabIndex = 0;
			this.webEditor.UseCompatibleStateImageBehavior = false;
			this.webEditor.View = System.Windows.Forms.View.Details;
			// 
			// LeCToContent
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(343, 297);
			this.Controls.Add(this.webPanel);
			this.Controls.Add(this.indexPanel);
			this.Controls.Add(this.questionPanel);
			this.Controls.Add(this.linkPanel);
			this.Controls.Add(this.FAQPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LeCToContent";
			this.ShowInTaskbar = false;
			this.Text = "LeCTo Content";
			this.TopMost = true;
			this.linkPanel.ResumeLayout(false);
			this.indexPanel.ResumeLayout(false);
			this.questionPanel.ResumeLayout(false);
			this.FAQPanel.ResumeLayout(false);
			this.webPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		
	}

	/// <summary>
	/// Values are compared only by equality in this form; Links is the initial value set by the
	/// constructor.
	/// </summary>
	public enum LeCToContentType { Indices, Links, Questions, FAQs, Webs };
}
