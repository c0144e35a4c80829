using System.Collections.Generic;
using System.Windows.Forms;

using System.Drawing;
using Evsafen;

namespace RalnoTor
{
    public class FAQEditor : TableLayoutPanel
    {
        private Slide slide;
        /// <summary>
        /// Static, so every editor shares one dialog. Each new FAQEditor replaces it.
        /// </summary>
        public static OpenFileDialog browseDialog;
        private Button browseButton;
        private Button buttonDeleteQuestion;
        private ListBox listboxQuestions;
        /// <summary>
        /// Rich text box subclass that raises standard double-click events.
        /// </summary>
        private DblClickRich richTextBoxAnswer;
        private TextBox questionEditor;

        /// <summary>
        /// True while the answer box holds text that has not yet been written back to the FAQ at
        /// currentSelectedIndexLBox.
        /// </summary>
        private bool editingAnswer;

        // Selected index of the question list box
        private int currentSelectedIndexLBox;

        public FAQEditor()
        {
            browseDialog = new OpenFileDialog();

            listboxQuestions = new ListBox();
            listboxQuestions.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom
                | AnchorStyles.Left | AnchorStyles.Right);
            listboxQuestions.DoubleClick +=
                new System.EventHandler(this.listboxQuestions_MouseDoubleClick);
            listboxQuestions.Click +=
                new System.EventHandler(this.listboxQuestions_MouseClick);
            listboxQuestions.KeyDown +=
                new System.Windows.Forms.KeyEventHandler(this.listboxQuestions_OnKeyPress);
            listboxQuestions.SelectedIndexChanged +=
                new System.EventHandler(this.listboxQuestions_SelectedIndexChanged);

            richTextBoxAnswer = new DblClickRich();
            richTextBoxAnswer.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom
                | AnchorStyles.Left | AnchorStyles.Right);
            richTextBoxAnswer.MouseLeave +=
                new System.EventHandler(this.richTextBox_LostFocus);
            richTextBoxAnswer.Click +=
                new System.EventHandler(this.richTextBox_Click);

            richTextBoxAnswer.Enabled = false;

            this.CellBorderStyle = TableLayoutPanelCellBorderStyle.Inset;
            this.RowCount = 4;
            this.ColumnCount = 1;

            this.Padding = new System.Windows.Forms.Padding(1, 1, 1, 1);

            Label labelQuestions = new Label();
            labelQuestions.TextAlign = ContentAlignment.BottomLeft;
            labelQuestions.Text = "Questions:";
            labelQuestions.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            labelQuestions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(238)));

            Label labelAnswer = new Label();
            labelAnswer.TextAlign = ContentAlignment.TopLeft;
            labelAnswer.Text = "Answer:";
            labelAnswer.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            labelAnswer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(238)));

            buttonDeleteQuestion = new Button();
            buttonDeleteQuestion.Text = "Delete question";
            buttonDeleteQuestion.Width = 100;
            buttonDeleteQuestion.UseVisualStyleBackColor = true;
            buttonDeleteQuestion.Click +=
                new System.EventHandler(this.buttonDeleteQuestion_Click);

            browseButton = new Button();
            browseButton.UseVisualStyleBackColor = true;
            browseButton.UseCompatibleTextRendering = false;
            browseButton.Location = new System.Drawing.Point(0, 0);
            browseButton.Size = new System.Drawing.Size(16, 16);
            browseButton.Image = Properties.Resources.BROWSE_IMAGE;
            browseButton.Visible = false;
            browseButton.Click +=
                new System.EventHandler(this.browseButton_Click);

            SplitContainer split1 = new SplitContainer();
            split1.Size = new System.Drawing.Size(this.Width,
                labelQuestions.Height);
            // The right panel keeps the delete button's width of 100, and the label takes the rest
            // of the width.
            split1.Panel1MinSize = this.Width - buttonDeleteQuestion.Width;
            split1.Panel2MinSize = buttonDeleteQuestion.Width;
            split1.Panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            split1.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            split1.SplitterWidth = 1;
            split1.Panel1.Controls.Add(labelQuestions);
            split1.Panel2.Controls.Add(buttonDeleteQuestion);

            SplitContainer split2 = new SplitContainer();
            split2.Size = new System.Drawing.Size(this.Width,
                labelAnswer.Height - 5);
            split2.SplitterDistance = labelAnswer.Width;
            // The answer label keeps its own width, and the browse button panel takes the rest.
            split2.Panel1MinSize = labelAnswer.Width;
            split2.Panel2MinSize = this.Width - labelAnswer.Width;
            split2.Panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            split2.Panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            split2.SplitterWidth = 1;
            split2.Panel1.Controls.Add(labelAnswer);
            split2.Panel2.Controls.Add(browseButton);

            // Add the controls to the parent table.
            this.Controls.Add(split1);
            this.Controls.Add(listboxQuestions);
            this.Controls.Add(split2);
            this.Controls.Add(richTextBoxAnswer);

            //Put "questionEditor" on top of the question list, but not visible (untill
            //the user double clicks on an item.
            questionEditor = new TextBox();
            questionEditor.Visible = false;
            // 20 pixels narrower than the list, leaving room for a vertical scroll bar.
            questionEditor.Size = new System.Drawing.Size(listboxQuestions.Size.Width - 20, 20);
            questionEditor.BorderStyle = BorderStyle.FixedSingle;
            questionEditor.LostFocus +=
                new System.EventHandler(this.editor_LostFocus);
            questionEditor.KeyPress +=
                new System.Windows.Forms.KeyPressEventHandler(this.editor_KeyPress);

            // Hidden until a double-click on a real question shows it over the list.
            listboxQuestions.Controls.Add(questionEditor);

            // as default, put the new FAQ item into the list
            if (!this.DesignMode)
            {
                // Until Slide is set, the list holds only the placeholder.
                this.listboxQuestions.Items.Add(new NewFAQItem());
            }
        }

        public FAQ AddNewFAQ()
        {
            // Uses the first selected row, so a selection must exist. When called from a
            // double-click on the placeholder, the new FAQ lands just above it.
            return AddNewFAQ(this.listboxQuestions.SelectedIndices[0]);
        }

        public FAQ AddNewFAQ(int index)
        {
            FAQ newFAQ = new FAQ();

            // The new FAQ is inserted at index in the list but appended to slide.faqs. The two
            // orders stay equal only when index is the placeholder's position, the last row, which
            // is where the double-click path calls this from.
            this.listboxQuestions.Items.Insert(index, newFAQ);
            if (this.slide != null)
                this.slide.faqs.Add(newFAQ);

            return newFAQ;
        }

        public void DeleteFAQ(int index)
        {
            // The "is FAQ" test does not exclude the placeholder, because it is an FAQ too.
            // Callers check for NewFAQItem before calling.
            if (this.listboxQuestions.Items[index] is FAQ)
            {
                FAQ myFAQ = this.listboxQuestions.Items[index] as FAQ;
                if (this.slide != null)
                    this.slide.faqs.Remove(myFAQ);
                this.listboxQuestions.Items.Remove(myFAQ);
            }
        }

        public Slide Slide
        {
            get { return slide; }
            set
            {
                slide = value;
                // An answer edit left pending belongs to the previous slide's list.
                this.editingAnswer = false;

                this.listboxQuestions.Items.Clear();
                // The list always mirrors slide.faqs in order, followed by exactly one NewFAQItem.
                // With no slide, only the placeholder is shown.
                if(this.slide != null)
                    foreach(FAQ fAQ in this.slide.faqs)
                        this.listboxQuestions.Items.Add(fAQ);

                this.listboxQuestions.Items.Add(new NewFAQItem());
            }
        }

        private void editor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits the rename. Setting editingAnswer here means the next click on the
            // list also writes the answer box back into the item at currentSelectedIndexLBox.
            if (e.KeyChar == '\r' && this.listboxQuestions.SelectedItems.Count > 0)
            {
                ((FAQ)this.listboxQuestions.SelectedItems[0]).Question =
                    this.questionEditor.Text;
                // Clearing and refilling from slide.faqs makes the list redraw the renamed
                // question. Clear also drops the selection, so it is restored by index afterwards.
                this.listboxQuestions.Items.Clear();

                if (this.slide != null)
                    foreach (FAQ fAQ in this.slide.faqs)
                        this.listboxQuestions.Items.Add(fAQ);

                this.listboxQuestions.Items.Add(new NewFAQItem());

                this.listboxQuestions.SetSelected(currentSelectedIndexLBox, true);
                this.questionEditor.Visible = false;
                this.editingAnswer = true;
            }
        }

        private void editor_LostFocus(object sender, System.EventArgs e)
        {
            if (this.listboxQuestions.SelectedItems.Count > 0)
            {
                ((FAQ)this.listboxQuestions.SelectedItems[0]).Question =
                    this.questionEditor.Text;

                this.listboxQuestions.Items.Clear();

                if (this.slide != null)
                    foreach (FAQ fAQ in this.slide.faqs)
                        this.listboxQuestions.Items.Add(fAQ);

                this.listboxQuestions.Items.Add(new NewFAQItem());

                this.listboxQuestions.SetSelected(currentSelectedIndexLBox, true);
                this.questionEditor.Visible = false;
            }
        }

        private void browseButton_Click(object sender, System.EventArgs e)
        {
            // If user want to browse for a vlid URI: set flag to answer 
            // edited and set all necessary fields for writing the URI after
            // the file browse dialog choice.
            if (this.listboxQuestions.SelectedItems.Count > 0)
            {
                this.editingAnswer = true;
                this.richTextBoxAnswer.Text =
                    this.BrowseUri(this.richTextBoxAnswer.Text);

                // Record the row before Clear drops the selection, so it can be reselected after
                // the rebuild.
                this.currentSelectedIndexLBox = this.listboxQuestions.SelectedIndices[0];
                ((FAQ)this.listboxQuestions.SelectedItems[0]).Uri =
                    this.richTextBoxAnswer.Text;

                this.listboxQuestions.Items.Clear();

                if(this.slide!=null)
                    foreach (FAQ fAQ in this.slide.faqs)
                        this.listboxQuestions.Items.Add(fAQ);

                this.listboxQuestions.Items.Add(new NewFAQItem());

                this.listboxQuestions.SetSelected(currentSelectedIndexLBox, true);
            }
        }

        private void richTextBox_Click(object sender, System.EventArgs e)
        {
            this.editingAnswer = true;
        }

        private void richTextBoxAnswer_GotFocus(object sender, System.EventArgs e)
        {
            this.editingAnswer = true;
        }

        /// <summary>
        /// This handler is wired to MouseLeave, so the answer is written back whenever the pointer
        /// leaves the answer box, not only when focus is lost.
        /// </summary>
        private void richTextBox_LostFocus(object sender, System.EventArgs e)
        {
            // If the user edited the URI, write it to the selected question.
            if (this.listboxQuestions.SelectedItems.Count > 0 && this.editingAnswer)
            {
                // The row may have been selected with the keyboard, so it is recorded here to be
                // reselected after the rebuild.
                this.currentSelectedIndexLBox = this.listboxQuestions.SelectedIndices[0];
                ((FAQ)this.listboxQuestions.SelectedItems[0]).Uri =
                    this.richTextBoxAnswer.Text;

                this.listboxQuestions.Items.Clear();

                if (this.slide != null)
                    foreach (FAQ fAQ in this.slide.faqs)
                        this.listboxQuestions.Items.Add(fAQ);

                this.listboxQuestions.Items.Add(new NewFAQItem());

                this.listboxQuestions.SetSelected(currentSelectedIndexLBox, true);
            }
        }

        private void buttonDeleteQuestion_Click(object sender, System.EventArgs e)
        {
            // if a question is selected...
            if (this.listboxQuestions.SelectedItems.Count > 0 &&
                this.listboxQuestions.SelectedItems[0] is FAQ &&
                !(this.listboxQuestions.SelectedItems[0] is NewFAQItem))
            {
                // The "is NewFAQItem" test above keeps the placeholder from being deleted. Row 0
                // exists afterwards because the placeholder remains.
                this.DeleteFAQ(this.listboxQuestions.SelectedIndices[0]);

                // clear the answer field and disable it.
                this.richTextBoxAnswer.Text = "";
                this.richTextBoxAnswer.Enabled = false;

                // after deleting the question, select the first item
                this.listboxQuestions.SetSelected(0, true);
            }
        }

        // Allows deletion of a question by pressing "Delete" key.
        private void listboxQuestions_OnKeyPress(object sender,
            System.Windows.Forms.KeyEventArgs e)
        {
            // if a question is selected...
            if (this.listboxQuestions.SelectedItems.Count > 0 &&
                this.listboxQuestions.SelectedItems[0] is FAQ &&
                e.KeyCode == Keys.Delete &&
                !(this.listboxQuestions.SelectedItems[0] is NewFAQItem))
            {
                // Same rules as the delete button: the placeholder is never removed, and row 0
                // always exists afterwards.
                this.DeleteFAQ(this.listboxQuestions.SelectedIndices[0]);
                this.richTextBoxAnswer.Text = "";
                this.richTextBoxAnswer.Enabled = false;

                // after deleting the question, select the first item
                this.listboxQuestions.SetSelected(0, true);
            }
        }

        private void listboxQuestions_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Nothing selected, for example right after Items.Clear: fall back to row 0. That row
            // always exists because the placeholder is always present. SetSelected raises this
            // event again before the code below runs.
            if (this.listboxQuestions.SelectedItems.Count == 0)
            {
                this.listboxQuestions.SetSelected(0, true);
            }

            Evsafen.FAQ fAQ =
                (Evsafen.FAQ)this.listboxQuestions.SelectedItems[0];

            // if a "click here to add new FAQ" is selected...
            if (fAQ is RalnoTor.NewFAQItem)
            {
                // The placeholder has no answer, so the box is emptied and locked.
                this.richTextBoxAnswer.Text = "";
                this.richTextBoxAnswer.Enabled = false;
            }
            // if true then a valid FAQ is selected...
            else if (fAQ != null)
            {
                this.richTextBoxAnswer.Text = fAQ.Uri;
                this.richTextBoxAnswer.Enabled = true;
            }
            this.questionEditor.Visible = false;
        }

        //Single click handler: if user selected another question than the one
        //just edited, write the edited URI in that URI and select the new
        //question.
        private void listboxQuestions_MouseClick(object sender, System.EventArgs e)
        {
            // A click below the rows selects nothing.
            if (this.listboxQuestions.SelectedIndices.Count == 0)
                return;

            // Get the selected index for future use.
            int newSelectedIndexLBox = this.listboxQuestions.SelectedIndices[0];

            // before reselecting the index, check if user was editing a URI.
            // if that's the case, write it in the target list item
            if (this.editingAnswer)
            {
                ((FAQ)this.listboxQuestions.Items[this.currentSelectedIndexLBox]).Uri =
                    this.richTextBoxAnswer.Text;

                this.listboxQuestions.Items.Clear();

                if (this.slide != null)
                    foreach (FAQ item in this.slide.faqs)
                        this.listboxQuestions.Items.Add(item);

                this.listboxQuestions.Items.Add(new NewFAQItem());

                this.editingAnswer = false;
            }

            // reselect the newly selected question.
            this.listboxQuestions.SetSelected(newSelectedIndexLBox, true);

            // finally, show the answer belonging to the selected item.
            Evsafen.FAQ fAQ =
                (Evsafen.FAQ)this.listboxQuestions.SelectedItems[0];

            if (fAQ is RalnoTor.NewFAQItem)
            {
                this.richTextBoxAnswer.Text = "";
                this.richTextBoxAnswer.Enabled = false;
                this.browseButton.Visible = false;
            }
            else if (fAQ != null)
            {
                // currentSelectedIndexLBox only ever points at a real FAQ, never at the
                // placeholder. This keeps the later "(FAQ)...Uri =" writes off the placeholder.
                this.currentSelectedIndexLBox = newSelectedIndexLBox;
                this.richTextBoxAnswer.Text = fAQ.Uri;
                this.richTextBoxAnswer.Enabled = true;
                this.browseButton.Visible = true;
            }
            this.questionEditor.Visible = false;
        }

        //Double click handler: if user selected another question than the one
        //just edited, write the edited URI in that URI and put a editable line
        //on top of the newly selcted question.
        private void listboxQuestions_MouseDoubleClick(object sender, System.EventArgs e)
        {
            if (this.listboxQuestions.SelectedIndices.Count == 0)
                return;

            // Get the selected index for future use. (by default this should
            // be the one already selected).
            int newSelectedIndexLBox = this.listboxQuestions.SelectedIndices[0];

            // before reselecting the index, check if user was editing a URI.
            // if that's the case, write it in the target list item
            if (this.editingAnswer)
            {
                ((FAQ)this.listboxQuestions.Items[this.currentSelectedIndexLBox]).Uri =
                    this.richTextBoxAnswer.Text;

                this.listboxQuestions.Items.Clear();

                if (this.slide != null)
                    foreach (FAQ item in this.slide.faqs)
                        this.listboxQuestions.Items.Add(item);

                this.listboxQuestions.Items.Add(new NewFAQItem());

                this.editingAnswer = false;
            }

            // reselect the newly selected question.
            this.listboxQuestions.SetSelected(newSelectedIndexLBox, true);

            // finally, let the user edit the question.
            Evsafen.FAQ fAQ =
                (Evsafen.FAQ)this.listboxQuestions.SelectedItems[0];

            // if user double clicked the newFAQItem (click here to add new
            // faq): generate a new FAQ.
            if (fAQ is RalnoTor.NewFAQItem)
            {
                // Selection is on the placeholder here, so the new FAQ goes in just above it and
                // is appended to slide.faqs at the same position.
                this.AddNewFAQ();

                // clear all necessary fields.
                this.questionEditor.Visible = false;
                this.richTextBoxAnswer.Text = "";
                this.richTextBoxAnswer.Enabled = false;
                this.browseButton.Visible = false;
            }
            // in any other case: show the question belonging to the item and
            // let them edit it.
            else if (fAQ != null)
            {
                // Remember this row, so that when the question editor or answer box commits, the
                // rebuilt list can reselect it.
                this.currentSelectedIndexLBox = newSelectedIndexLBox;

                // show question and url in answer box
                this.richTextBoxAnswer.Text = fAQ.Uri;
                this.richTextBoxAnswer.Enabled = true;
                this.browseButton.Visible = true;

                // put question editor on top of item and let user edit it.
                this.questionEditor.Text = fAQ.Question;
                // The editor is a child of the list box, so (0, 0) is the list's top-left corner,
                // over the first visible row.
                this.questionEditor.Location = new System.Drawing.Point(0, 0);
                this.questionEditor.BringToFront();
                this.questionEditor.Visible = true;
                this.questionEditor.Focus();
            }
        }

        //Browse dialog for linking to an external URI.
        public string BrowseUri(string currentText)
        {
            // save initial text.
            string newText = currentText;

            // open file dialog for uri input.
            if (FAQEditor.browseDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                newText = "file://" + FAQEditor.browseDialog.FileName;
            }

            return newText;
        }

        public class DblClickRich : RichTextBox
        {
            public DblClickRich()
            {
                // Lets this control raise DoubleClick like other standard controls.
                this.SetStyle(ControlStyles.StandardDoubleClick, true);
            }
        }


    }

    /// <summary>
    /// Placeholder row kept as the last item of the question list. It derives from FAQ so every
    /// "(FAQ)" cast on a list item still succeeds for it; handlers tell it apart with "is
    /// NewFAQItem" and never store it in slide.faqs.
    /// </summary>
    public class NewFAQItem: Evsafen.FAQ
    {
        public NewFAQItem()
            : base("    -> click here to add a new FAQ")
        {

        }
    }
}
