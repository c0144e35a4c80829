/*
 * A user control wrapping an owner-drawn TreeView of questions. While a mouse button is held, an
 * answer node under the pointer is painted green if correct or red if not; on release every node
 * returns to black on white. Mouse enter and leave on the inner tree are re-raised as the
 * control's own events. AddQuestion adds one expanded QuestionNode per question.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evsafen.GUI
{
    public class QuestionTree : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TreeView treeQuestions;
        /// <summary>
        /// True between a mouse down and the next mouse up on the tree; DrawNode reads it to choose
        /// the colors.
        /// </summary>
        private bool mouseDown;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeQuestions = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeQuestions
            // 
            this.treeQuestions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.treeQuestions.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.treeQuestions.HotTracking = true;
            this.treeQuestions.Location = new System.Drawing.Point(0, 0);
            this.treeQuestions.Name = "treeQuestions";
            this.treeQuestions.ShowLines = false;
            this.treeQuestions.ShowPlusMinus = false;
            this.treeQuestions.ShowRootLines = false;
            this.treeQuestions.Size = new System.Drawing.Size(300, 300);
            this.treeQuestions.TabIndex = 0;
            // 
            // QuestionTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeQuestions);
            this.Name = "QuestionTree";
            this.Size = new System.Drawing.Size(300, 300);
            this.ResumeLayout(false);
        }

        public QuestionTree()
        {
            InitializeComponent();
            mouseDown = false;

            // Handlers are attached after InitializeComponent, which creates treeQuestions.
            treeQuestions.MouseDown += new MouseEventHandler(treeQuestions_MouseDown);
            treeQuestions.MouseUp += new MouseEventHandler(treeQuestions_MouseUp);
            treeQuestions.DrawNode += new DrawTreeNodeEventHandler(treeQuestions_DrawNode);
            treeQuestions.MouseEnter += new EventHandler(treeQuestions_MouseEnter);
            treeQuestions.MouseLeave += new EventHandler(treeQuestions_MouseLeave);

        }

        void treeQuestions_MouseLeave(object sender, EventArgs e)
        {
            // The tree fills the control, so enter and leave are re-raised here for handlers
            // attached to QuestionTree itself.
            this.OnMouseLeave(e);
        }

        void treeQuestions_MouseEnter(object sender, EventArgs e)
        {
            this.OnMouseEnter(e);
        }

        void treeQuestions_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            AnswerNode node = e.Node as AnswerNode;

            // Colors need all three: a button held, the node under the pointer (Hot, enabled by
            // HotTracking), and an AnswerNode; question nodes and all others get the plain
            // drawing.
            if (mouseDown && ((e.State & TreeNodeStates.Hot) != 0) && node != null)
            {
                if (node.Answer.correct)
                {
                    e.Graphics.FillRectangle(Brushes.PaleGreen, e.Bounds);
                    e.Graphics.DrawString(e.Node.Text, this.Font, Brushes.Green, e.Bounds);
                }
                else
                {
                    e.Graphics.FillRectangle(Brushes.Salmon, e.Bounds);

                    e.Graphics.DrawString(e.Node.Text, this.Font, Brushes.Crimson, e.Bounds);
                }
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.White, e.Bounds);
                e.Graphics.DrawString(e.Node.Text, this.Font, Brushes.Black, e.Bounds);
            }
            

        }

        void treeQuestions_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
            // Repaints the whole tree so the colored node turns plain again as soon as the button
            // is released.
            treeQuestions.Invalidate();

        }

        void treeQuestions_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
            // Repaints so the hot answer node shows its color as soon as the button is pressed.
            treeQuestions.Invalidate();

        }

        public void AddQuestion(Question question)
        {
            QuestionNode node = new QuestionNode(question);
            // Expanded before adding because the tree shows no plus/minus buttons for expanding by
            // click.
            node.ExpandAll();
            this.treeQuestions.Nodes.Add(node);
        }

        public void Clear()
        {
            this.treeQuestions.Nodes.Clear();
        }

        public TreeNodeCollection QuestionNodes
        {
            get { return this.treeQuestions.Nodes; }
        }
    }
}
