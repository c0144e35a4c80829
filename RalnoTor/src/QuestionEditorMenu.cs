/*
 * Builds one context menu for the question tree that holds the entries for both questions and
 * answers. Before the menu is shown, the entries that don't fit the clicked node are hidden.
 * PrepareMenu sets the visibility of all nine entries on every call from two type tests, so
 * nothing is left over from the node clicked before. After construction all nine are visible, so
 * PrepareMenu has to be called with the target node first.
 */
using System.Windows.Forms;
using RalnoTor.Properties;

namespace RalnoTor
{
    /// <summary>
    /// Context menu for the question tree. PrepareMenu shows the entries that apply to the node:
    /// a question, an answer, or one of the placeholders.
    /// </summary>
    public class QuestionEditorMenu : ContextMenuStrip
    {
        public ToolStripMenuItem insertNewQuestionToolStripMenuItem;
        public ToolStripMenuItem editQuestionToolStripMenuItem;
        public ToolStripMenuItem deleteQuestionToolStripMenuItem;
        public ToolStripMenuItem addNewAnswerToolStripMenuItem;
        public ToolStripMenuItem insertNewAnswerToolStripMenuItem;
        public ToolStripMenuItem editAnswerToolStripMenuItem;
        public ToolStripMenuItem deleteAnswerToolStripMenuItem;
        public ToolStripMenuItem setCorrectToolStripMenuItem;
        public ToolStripMenuItem setWrongToolStripMenuItem;

        public QuestionEditorMenu() : base()
        {
            // The items are added below in this order: the question entries, then the answer
            // entries, ending with the two that mark an answer correct or wrong.
            this.insertNewQuestionToolStripMenuItem = new ToolStripMenuItem("Insert new question", Resources.ADD_IMAGE);
            this.editQuestionToolStripMenuItem = new ToolStripMenuItem("Edit question");
            this.deleteQuestionToolStripMenuItem = new ToolStripMenuItem("Delete question", Resources.DELETE_IMAGE);
            this.addNewAnswerToolStripMenuItem = new ToolStripMenuItem("Add new answer", Resources.ADD_IMAGE);
            this.insertNewAnswerToolStripMenuItem = new ToolStripMenuItem("Insert new answer", Resources.ADD_IMAGE);
            this.editAnswerToolStripMenuItem = new ToolStripMenuItem("Edit answer");
            this.deleteAnswerToolStripMenuItem = new ToolStripMenuItem("Delete answer", Resources.DELETE_IMAGE);
            this.setCorrectToolStripMenuItem = new ToolStripMenuItem("Set correct", Resources.CORRECT_IMAGE);
            this.setWrongToolStripMenuItem = new ToolStripMenuItem("Set wrong", Resources.WRONG_IMAGE);

            this.Items.AddRange(new ToolStripItem[] {
            this.insertNewQuestionToolStripMenuItem,
            this.editQuestionToolStripMenuItem,
            this.deleteQuestionToolStripMenuItem,
            this.addNewAnswerToolStripMenuItem,
            this.insertNewAnswerToolStripMenuItem,
            this.editAnswerToolStripMenuItem,
            this.deleteAnswerToolStripMenuItem,
            this.setCorrectToolStripMenuItem,
            this.setWrongToolStripMenuItem});
        }

        /// <summary>
        /// A QuestionNode shows four entries: insert, edit and delete question, and add new answer.
        /// An AnswerNode shows five: insert, edit and delete answer, set correct and set wrong. A
        /// NewQuestionNode or NewAnswerNode shows only its own insert entry. Any other node, and
        /// null, hides all nine, because every is test is false for them. Example: for an
        /// AnswerNode, question is false and answer is true, so the first four entries hide and the
        /// last five show.
        /// </summary>
        public void PrepareMenu(TreeNode node)
        {
            bool question = node is QuestionNode;
            bool answer = node is AnswerNode;

            this.insertNewQuestionToolStripMenuItem.Visible = question || node is NewQuestionNode;
            this.editQuestionToolStripMenuItem.Visible = question;
            this.deleteQuestionToolStripMenuItem.Visible = question;
            // Adding an answer is offered on the question that will own it. On an answer the
            // matching choice is insert new answer.
            this.addNewAnswerToolStripMenuItem.Visible = question;
            this.insertNewAnswerToolStripMenuItem.Visible = answer || node is NewAnswerNode;
            this.editAnswerToolStripMenuItem.Visible = answer;
            this.deleteAnswerToolStripMenuItem.Visible = answer;
            this.setCorrectToolStripMenuItem.Visible = answer;
            this.setWrongToolStripMenuItem.Visible = answer;
        }
    }
}
