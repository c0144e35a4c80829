/*
 * Edits the questions and answers of a slide as a two-level tree. Question nodes sit at the top
 * level and their answer nodes below them. Each level ends with a gray placeholder node that
 * creates a new entry when it is activated. Each node wraps a model object and writes its text and
 * correct flag straight into that object. At most one static TextBox per node kind is laid over a
 * node during an in-place edit, and the tree's key and focus handlers commit the edit. Expanding
 * and collapsing are blocked unless allowExpandCollapse is briefly set by this class's own calls.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RalnoTor;
using RalnoTor.Properties;

namespace RalnoTor
{
    public class QuestionEditor : TreeView
    {
        /// <summary>
        /// Win32 tree-view hit-test message and the flag for a point over an item's icon, used to
        /// tell icon clicks from text clicks.
        /// </summary>
        private const uint TVM_HITTEST = 0x1111;
        private const uint TVHT_ONITEMICON = 0x0002;

        /// <summary>
        /// Indexes into ImageList, matching the order in which the constructor adds the images.
        /// </summary>
        public const int CorrectImage = 0;
        public const int WrongImage = 1;
        public const int Empty = 2; 
        public const int ArrowRight = 3;
        public const int ArrowDown = 4;

        private Evsafen.Slide slide;
        /// <summary>
        /// Gate for OnBeforeExpand/OnBeforeCollapse. It is true only while this class expands or
        /// collapses a node itself, so the user cannot do it through the +/- glyph, a double-click
        /// or the keyboard.
        /// </summary>
        private bool allowExpandCollapse;



        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg,
            IntPtr wParam, ref TVHITTESTINFO lParam);

        /// <summary>
        /// Sequential layout so the native control reads and fills these fields in the order the
        /// Win32 struct declares them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct TVHITTESTINFO
        {
            public POINT pt;
            public uint flags;
            /// <summary>
            /// Filled by the native call but never read here, since the node comes from the event
            /// arguments.
            /// </summary>
            private IntPtr hItem;
        }

        public QuestionEditor()
        {
            // The order of the Add calls fixes the image index constants above. The empty image is
            // added with White as its transparent color.
            this.ImageList = new ImageList();
            this.ImageList.Images.Add(Resources.CORRECT_IMAGE);
            this.ImageList.Images.Add(Resources.WRONG_IMAGE);
            this.ImageList.Images.Add(Resources.EMPTY_IMAGE, Color.White);
            this.ImageList.Images.Add(Resources.ARROW_RIGHT_IMAGE);
            this.ImageList.Images.Add(Resources.ARROW_DOWN_IMAGE);

            // Each editor box is static and shared by all nodes of its kind. It starts hidden and
            // zero-sized, and it is hosted in this tree so that node bounds can place it in the
            // tree's client coordinates.
            QuestionNode.editor.Hide();
            QuestionNode.editor.Location = new Point(0, 0);
            QuestionNode.editor.Size = new Size(0, 0);
            QuestionNode.editor.BorderStyle = BorderStyle.FixedSingle;
            QuestionNode.editor.LostFocus += new System.EventHandler(editor_LostFocus);
            QuestionNode.editor.KeyDown += new KeyEventHandler(editor_KeyDown);
            this.Controls.Add(QuestionNode.editor);

            AnswerNode.editor.Hide();
            AnswerNode.editor.Location = new Point(0, 0);
            AnswerNode.editor.Size = new Size(0, 0);
            AnswerNode.editor.BorderStyle = BorderStyle.FixedSingle;
            AnswerNode.editor.LostFocus += new System.EventHandler(editor_LostFocus);
            AnswerNode.editor.KeyDown += new KeyEventHandler(editor_KeyDown);
            this.Controls.Add(AnswerNode.editor);

            this.allowExpandCollapse = false;
            if (!DesignMode)
            {
                // The placeholder is added last so new questions can be inserted at its index.
                this.Nodes.Add(new NewQuestionNode());
            }
        }

        /// <summary>
        /// The shared editor boxes outlive this control: they are taken out before the child
        /// controls are disposed, and this control's handlers come off them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                QuestionNode.editor.LostFocus -= new System.EventHandler(editor_LostFocus);
                QuestionNode.editor.KeyDown -= new KeyEventHandler(editor_KeyDown);
                this.Controls.Remove(QuestionNode.editor);
                AnswerNode.editor.LostFocus -= new System.EventHandler(editor_LostFocus);
                AnswerNode.editor.KeyDown -= new KeyEventHandler(editor_KeyDown);
                this.Controls.Remove(AnswerNode.editor);
            }
            base.Dispose(disposing);
        }

        public QuestionNode AddNewQuestion(int index)
        {
            QuestionNode question = new QuestionNode();
            // The model list is always appended to, while the node goes in at index. The two
            // orders agree only when index is the placeholder's. For example, with 3 questions the
            // placeholder is at 3, the new node takes 3 and the placeholder moves to 4.
            this.Nodes.Insert(index, question);
            if (this.slide != null)
                this.slide.questions.Add(question.Question);
            return question;
        }

        public void DeleteQuestion(QuestionNode questionNode)
        {
            if (this.slide != null)
                this.slide.questions.Remove(questionNode.Question);
            this.Nodes.Remove(questionNode);
        }

        public Evsafen.Slide Slide
        {
            get
            {
                return this.slide;
            }
            set
            {
                this.slide = value;

                // Setting a slide rebuilds every node from its model. A null slide leaves only the
                // placeholder, and questions added then are not stored in any model.
                this.Nodes.Clear();
                if (this.slide != null)
                {
                    foreach (Evsafen.Question question in this.slide.questions)
                        this.Nodes.Add(new QuestionNode(question));
                }
                this.Nodes.Add(new NewQuestionNode());
            }
        }

        public void CollapseQuestion(QuestionNode question)
        {
            // The flag is raised only around the call so that OnBeforeCollapse lets this one
            // change through. ExpandQuestion and ToggleQuestion below do the same.
            this.allowExpandCollapse = true;
            question.Collapse();
            this.allowExpandCollapse = false;
        }

        public void ExpandQuestion(QuestionNode question)
        {
            this.allowExpandCollapse = true;
            question.Expand();
            this.allowExpandCollapse = false;
        }

        public void ToggleQuestion(QuestionNode question)
        {
            this.allowExpandCollapse = true;
            question.Toggle();
            this.allowExpandCollapse = false;
        }

        /// <summary>
        /// Enter commits the in-place edit of the selected node and returns focus to the tree. The
        /// edit is found through SelectedNode, which StartEditing sets to the edited node.
        /// </summary>
        private void editor_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The selected node is captured before the edit is committed and set back
                // afterwards, so the same node is selected when focus returns to the tree.
                TreeNode node = this.SelectedNode;
                if (this.SelectedNode is QuestionNode)
                {
                    ((QuestionNode)this.SelectedNode).StopEditing();
                }
                else if (this.SelectedNode is AnswerNode)
                {
                    ((AnswerNode)this.SelectedNode).StopEditing();
                }
                this.SelectedNode = node;
                this.Focus();
            }
        }

        /// <summary>
        /// Leaving the box also commits its text, so clicking elsewhere keeps the edit rather than
        /// dropping it.
        /// </summary>
        private void editor_LostFocus(object sender, System.EventArgs e)
        {
            if (this.SelectedNode is QuestionNode)
            {
                ((QuestionNode)this.SelectedNode).StopEditing();
            }
            else if (this.SelectedNode is AnswerNode)
            {
                ((AnswerNode)this.SelectedNode).StopEditing();
            }
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            if (e.Node is QuestionNode)
            {
                // The question icon works as the expand arrow, so it follows the node's state. It
                // points right when collapsed and down when expanded.
                e.Node.ImageIndex = QuestionEditor.ArrowRight;
                e.Node.SelectedImageIndex = QuestionEditor.ArrowRight;
            }
            base.OnAfterCollapse(e);
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            if (e.Node is QuestionNode)
            {
                e.Node.ImageIndex = QuestionEditor.ArrowDown;
                e.Node.SelectedImageIndex = QuestionEditor.ArrowDown;
            }
            base.OnAfterExpand(e);
        }

        protected override void OnBeforeCollapse(TreeViewCancelEventArgs e)
        {
            if (!this.allowExpandCollapse)
            {
                // Any expand or collapse that this class did not start is cancelled.
                e.Cancel = true;
            }
            base.OnBeforeCollapse(e);
        }

        protected override void OnBeforeExpand(TreeViewCancelEventArgs e)
        {
            if (!this.allowExpandCollapse)
            {
                e.Cancel = true;
            }
            base.OnBeforeExpand(e);
        }

        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (e.Node is NewQuestionNode)
                {
                    // The new question goes in at the placeholder's index, just before the
                    // placeholder, and opens straight into editing.
                    this.AddNewQuestion(e.Node.Index).StartEditing();
                }
                else if (e.Node is NewAnswerNode)
                {
                    // An answer placeholder's parent is always a QuestionNode, because only
                    // QuestionNode.Init adds one.
                    QuestionNode question = (QuestionNode)e.Node.Parent;
                    question.AddNewAnswer().StartEditing();
                }
                else if (e.Node is QuestionNode)
                {
                    ((QuestionNode)e.Node).StartEditing();
                }
                else if (e.Node is AnswerNode)
                {
                    ((AnswerNode)e.Node).StartEditing();
                }
            }
            base.OnNodeMouseDoubleClick(e);
        }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            // Hit-tests the click point to learn which part of the node was hit. Only an exact
            // match with the icon flag counts as an icon click.
            TVHITTESTINFO hittestinfo = new TVHITTESTINFO();
            hittestinfo.pt.X = e.X;
            hittestinfo.pt.Y = e.Y;
            SendMessage(this.Handle, TVM_HITTEST, IntPtr.Zero, ref hittestinfo);

            if (e.Button == MouseButtons.Left)
            {
                if (hittestinfo.flags == TVHT_ONITEMICON)
                {
                    if (e.Node is AnswerNode)
                    {
                        ((AnswerNode)e.Node).ToggleCorrect();
                    }
                    if (e.Node is QuestionNode)
                    {
                        // Clicking a question's icon expands or collapses it under the gate, like
                        // ToggleQuestion.
                        this.allowExpandCollapse = true;
                        e.Node.Toggle();
                        this.allowExpandCollapse = false;
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // The right-clicked node is selected first so that menu commands act on it. The
                // cast requires the ContextMenuStrip to be a QuestionEditorMenu.
                SelectedNode = e.Node;
                ((QuestionEditorMenu)this.ContextMenuStrip).PrepareMenu(e.Node);
            }

            base.OnNodeMouseClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (SelectedNode != null)
            {
                // Enter starts editing and Delete removes. Placeholders have no Delete
                // handling, so they cannot be removed.
                if (e.KeyCode == Keys.Enter)
                {
                    if (SelectedNode is NewQuestionNode)
                    {
                        this.AddNewQuestion(SelectedNode.Index).StartEditing();
                    }
                    else if (SelectedNode is QuestionNode)
                    {
                        ((QuestionNode)SelectedNode).StartEditing();
                    }
                    else if (SelectedNode is NewAnswerNode)
                    {
                        QuestionNode question = (QuestionNode)SelectedNode.Parent;
                        question.AddNewAnswer().StartEditing();
                    }
                    else if (SelectedNode is AnswerNode)
                    {
                        ((AnswerNode)SelectedNode).StartEditing();
                    }
                }
                else if (e.KeyCode == Keys.Delete)
                {
                    if (SelectedNode is QuestionNode)
                    {
                        DeleteQuestion((QuestionNode)SelectedNode);
                    }
                    else if (SelectedNode is AnswerNode)
                    {
                        // An answer's parent is its QuestionNode, which removes the answer from
                        // both the model and the tree.
                        QuestionNode question = (QuestionNode)SelectedNode.Parent;
                        question.DeleteAnswer((AnswerNode)SelectedNode);
                    }
                }
            }
            base.OnKeyDown(e);
        }
    }

    /// <summary>
    /// Tree node for one question. Its children are one AnswerNode per model answer, followed by
    /// its own answer placeholder.
    /// </summary>
    public class QuestionNode : TreeNode
    {
        private Evsafen.Question question;
        /// <summary>
        /// One placeholder per question, kept so that new answers can be inserted just before it.
        /// </summary>
        private readonly NewAnswerNode newAnswerNode = new NewAnswerNode();

        /// <summary>
        /// Shared text box for editing any question. The QuestionEditor constructor hosts it and
        /// wires its handlers.
        /// </summary>
        public static TextBox editor = new TextBox();

        public QuestionNode()
        {
            this.Init(new Evsafen.Question("new question"));
        }

        public QuestionNode(Evsafen.Question question)
        {
            this.Init(question);
        }

        public void Init(Evsafen.Question question)
        {
            this.question = question;
            this.Text = question.Text;

            // The arrow icon is chosen from the node's current expanded state.
            if (IsExpanded)
            {
                this.ImageIndex = QuestionEditor.ArrowDown;
                this.SelectedImageIndex = QuestionEditor.ArrowDown;
            }
            else
            {
                this.ImageIndex = QuestionEditor.ArrowRight;
                this.SelectedImageIndex = QuestionEditor.ArrowRight;
            }

            foreach (Evsafen.Answer answer in question.answers)
                this.Nodes.Add(new AnswerNode(answer));
            // The placeholder is added after the answers, so it stays last.
            this.Nodes.Add(this.newAnswerNode);
        }

        public AnswerNode AddNewAnswer()
        {
            // Example: with 2 answers the placeholder is at 2, so the new answer takes index 2 and
            // the placeholder moves to 3.
            return AddNewAnswer(this.Nodes.IndexOf(this.newAnswerNode));
        }

        public AnswerNode AddNewAnswer(int index)
        {
            AnswerNode answer = new AnswerNode();
            // The model answer is always appended, whatever index the node gets.
            this.question.answers.Add(answer.Answer);
            this.Nodes.Insert(index, answer);
            return answer;
        }

        public void DeleteAnswer(AnswerNode answerNode)
        {
            this.question.answers.Remove(answerNode.Answer);
            this.Nodes.Remove(answerNode);
        }

        public void StartEditing()
        {
            // The node is selected first so that the Enter and LostFocus handlers commit into this
            // node. It must already be in a tree, because TreeView is used here.
            TreeView.SelectedNode = this;
            // The box is placed over the node's label, since node bounds are in the tree's client
            // coordinates.
            editor.Bounds = this.Bounds;
            editor.Text = question.Text;
            editor.Show();
            editor.Focus();
            editor.SelectAll();
        }

        public void StopEditing()
        {
            // The model is updated first and the label is then taken from it.
            this.question.Text = editor.Text;
            this.Text = question.Text;
            editor.Hide();
        }

        public Evsafen.Question Question
        {
            get
            {
                return this.question;
            }
        }

        public override string ToString()
        {
            return this.question.ToString();
        }
    }

    /// <summary>
    /// Tree node for one answer. Its icon shows whether the answer is marked correct.
    /// </summary>
    public class AnswerNode : TreeNode
    {
        private Evsafen.Answer answer;

        /// <summary>
        /// Shared text box for editing any answer. It is hosted by the QuestionEditor alongside the
        /// question editor.
        /// </summary>
        public static TextBox editor = new TextBox();

        public AnswerNode()
        {
            Init(new Evsafen.Answer("new answer"));
        }

        public AnswerNode(Evsafen.Answer answer)
        {
            Init(answer);
        }

        public void Init(Evsafen.Answer answer)
        {
            this.answer = answer;
            this.Text = answer.Text;

            if (answer.correct)
            {
                this.ImageIndex = QuestionEditor.CorrectImage;
                this.SelectedImageIndex = QuestionEditor.CorrectImage;
            }
            else
            {
                this.ImageIndex = QuestionEditor.WrongImage;
                this.SelectedImageIndex = QuestionEditor.WrongImage;
            }
        }

        public void StartEditing()
        {
            TreeView.SelectedNode = this;
            editor.Bounds = this.Bounds;
            editor.Text = answer.Text;
            editor.Show();
            editor.Focus();
            editor.SelectAll();
        }

        public void StopEditing()
        {
            this.answer.Text = editor.Text;
            this.Text = answer.Text;
            editor.Hide();
        }

        public void ToggleCorrect()
        {
            // The model flag is flipped first, and the icon is then chosen from its new value.
            this.answer.correct = !this.answer.correct;
            if (answer.correct)
            {
                this.ImageIndex = QuestionEditor.CorrectImage;
                this.SelectedImageIndex = QuestionEditor.CorrectImage;
            }
            else
            {
                this.ImageIndex = QuestionEditor.WrongImage;
                this.SelectedImageIndex = QuestionEditor.WrongImage;
            }
        }

        public bool Correct
        {
            get
            {
                return this.answer.correct;
            }
            // Sets the flag directly rather than toggling it, and updates the icon the same way.
            set
            {
                this.answer.correct = value;
                if (answer.correct)
                {
                    this.ImageIndex = QuestionEditor.CorrectImage;
                    this.SelectedImageIndex = QuestionEditor.CorrectImage;
                }
                else
                {
                    this.ImageIndex = QuestionEditor.WrongImage;
                    this.SelectedImageIndex = QuestionEditor.WrongImage;
                }
            }
        }

        public Evsafen.Answer Answer
        {
            get
            {
                return this.answer;
            }
        }

        public override string ToString()
        {
            return this.answer.ToString();
        }
    }

    /// <summary>
    /// Gray question placeholder with a blank icon. The editor treats a double-click or Enter on it
    /// as "add a question".
    /// </summary>
    public class NewQuestionNode : TreeNode
    {
        public NewQuestionNode()
            : base("Click here to add a new question")
        {
            this.ForeColor = Color.Gray;
            this.ImageIndex = QuestionEditor.Empty;
            this.SelectedImageIndex = QuestionEditor.Empty;
        }
    }

    /// <summary>
    /// Gray answer placeholder added by each QuestionNode.
    /// </summary>
    public class NewAnswerNode : TreeNode
    {
        public NewAnswerNode()
            : base("Click here to add a new answer")
        {
            this.ForeColor = Color.Gray;
            this.ImageIndex = QuestionEditor.Empty;
            this.SelectedImageIndex = QuestionEditor.Empty;
        }
    }
}
