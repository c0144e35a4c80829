using System.Drawing;
using System.Windows.Forms;

namespace RalnoTor
{
    /// <summary>
    /// Lists a slide's indices in the same order as slide.indices, with a NewIndexItem placeholder
    /// row always kept last; double-clicking it adds an index.
    /// </summary>
    public class IndexEditor : ListView
    {
        private Evsafen.Slide slide;

        public IndexEditor()
        {
            this.MultiSelect = false;
            this.View = View.List;

            // The editor box is static and shared by all rows.
            IndexItem.editor.Hide();
            IndexItem.editor.Location = new Point(0, 0);
            IndexItem.editor.Size = new Size(0, 0);
            IndexItem.editor.BorderStyle = BorderStyle.FixedSingle;
            IndexItem.editor.LostFocus += new System.EventHandler(editor_LostFocus);
            IndexItem.editor.KeyPress += new KeyPressEventHandler(editor_KeyPress);
            this.Controls.Add(IndexItem.editor);

            if (!DesignMode)
            {
                this.Items.Add(new NewIndexItem());
            }
        }

        /// <summary>
        /// The shared editor box outlives this control: it is taken out before the child controls
        /// are disposed, and this control's handlers come off it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IndexItem.editor.LostFocus -= new System.EventHandler(editor_LostFocus);
                IndexItem.editor.KeyPress -= new KeyPressEventHandler(editor_KeyPress);
                this.Controls.Remove(IndexItem.editor);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Inserts the row and the index at the same position, so rows and slide.indices stay in
        /// step.
        /// </summary>
        public IndexItem AddNewIndex(int index)
        {
            IndexItem item = new IndexItem("new index");
            this.Items.Insert(index, item);
            if (this.slide != null)
                this.slide.indices.Insert(index, item.Text);
            return item;
        }

        public void DeleteIndex(IndexItem item)
        {
            if (this.slide != null)
                this.slide.indices.RemoveAt(item.Index);
            this.Items.Remove(item);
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

                this.Items.Clear();
                if (this.slide != null)
                {
                    foreach (string index in this.slide.indices)
                        this.Items.Add(new IndexItem(index));
                }
                this.Items.Add(new NewIndexItem());
            }
        }

        private void editor_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r' && SelectedItems.Count > 0 && SelectedItems[0] is IndexItem)
            {
                ((IndexItem)SelectedItems[0]).StopEditing();
            }
        }

        private void editor_LostFocus(object sender, System.EventArgs e)
        {
            if (SelectedItems.Count > 0 && SelectedItems[0] is IndexItem)
            {
                ((IndexItem)SelectedItems[0]).StopEditing();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The placeholder row is never deleted.
            if (SelectedItems.Count > 0 && SelectedItems[0] is IndexItem && e.KeyCode == Keys.Delete)
            {
                DeleteIndex((IndexItem)SelectedItems[0]);
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            ListViewItem item = this.GetItemAt(e.X, e.Y);
            if (item != null && e.Button == MouseButtons.Right)
            {
                ((IndexEditorMenu)this.ContextMenuStrip).PrepareMenu(item);
            }
            base.OnMouseClick(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            ListViewItem item = this.GetItemAt(e.X, e.Y);
            if (item is NewIndexItem)
            {
                IndexItem nitem = this.AddNewIndex(item.Index);
                nitem.StartEditing();
            }
            else if (item is IndexItem)
            {
                ((IndexItem)item).StartEditing();
            }
            base.OnMouseDoubleClick(e);
        }
    }

    public class NewIndexItem : ListViewItem
    {
        public NewIndexItem()
            : base("click here to add a new index")
        {
            this.ForeColor = Color.Gray;
        }
    }

    /// <summary>
    /// Row holding one index; its position is the index's position in slide.indices.
    /// </summary>
    public class IndexItem : ListViewItem
    {
        public static TextBox editor = new TextBox();

        public IndexItem(string index)
            : base(index)
        {
        }

        public void StartEditing()
        {
            Selected = true;

            editor.Bounds = this.Bounds;
            editor.Text = this.Text;
            editor.Show();
            editor.Focus();
            editor.SelectAll();
        }

        /// <summary>
        /// Writes the edited text into the row and into the slide's indices.
        /// </summary>
        public void StopEditing()
        {
            this.Text = editor.Text;
            Evsafen.Slide slide = ((IndexEditor)this.ListView).Slide;
            if (slide != null)
                slide.indices[this.Index] = this.Text;
            editor.Hide();
        }
    }
}
