/*
 * Edits a slide's list of web links as a two-column ListView of title and URI. Each WebItem wraps
 * a model web entry and writes edits into it. Cells are edited in place with one static TextBox. A
 * small browse button appears over a selected URI cell and fills that cell from a file dialog. The
 * last row is a gray placeholder that adds a new item when double-clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalnoTor;
using RalnoTor.Properties;

namespace RalnoTor
{
    public class WebEditor : ListView
    {
        private Evsafen.Slide slide;
        private Button browseButton;

        public WebEditor() : base()
        {
            ColumnHeader titleHeader = new ColumnHeader();
            ColumnHeader uriHeader = new ColumnHeader();
            titleHeader.Text = "Title";
            titleHeader.Width = 126;
            uriHeader.Text = "URI";
            // With these widths the URI column's right edge is at 126 + 179 = 305, and
            // OnColumnWidthChanged uses the same sum to place the button.
            uriHeader.Width = 179;
            this.Columns.AddRange(new ColumnHeader[] { 
                titleHeader, 
                uriHeader 
            });
            this.FullRowSelect = true;
            this.MultiSelect = false;
            this.View = View.Details;

            // The shared editor starts hidden and is hosted in this list so that cell bounds can
            // place it.
            WebItem.editor.Hide();
            WebItem.editor.Location = new Point(0, 0);
            WebItem.editor.Size = new Size(0, 0);
            WebItem.editor.BorderStyle = BorderStyle.FixedSingle;
            WebItem.editor.LostFocus += new System.EventHandler(editor_LostFocus);
            WebItem.editor.KeyPress += new KeyPressEventHandler(editor_KeyPress);
            this.Controls.Add(WebItem.editor);

            browseButton = new Button();
            this.Controls.Add(browseButton);
            browseButton.UseVisualStyleBackColor = true;
            browseButton.UseCompatibleTextRendering = false;
            browseButton.Location = new Point(0, 0);
            // The 16×16 button starts hidden and is shown only over a clicked URI cell.
            browseButton.Size = new Size(16, 16);
            browseButton.Image = Resources.BROWSE_IMAGE;
            browseButton.Hide();
            browseButton.Click += new EventHandler(browseButton_Click);

            if (!DesignMode)
            {
                // The placeholder goes last so that new items can be inserted at its index.
                this.Items.Add(new NewWebItem());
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
                WebItem.editor.LostFocus -= new System.EventHandler(editor_LostFocus);
                WebItem.editor.KeyPress -= new KeyPressEventHandler(editor_KeyPress);
                this.Controls.Remove(WebItem.editor);
            }
            base.Dispose(disposing);
        }

        public WebItem AddNewWeb()
        {
            // Inserts at the first selected index, which throws if nothing is selected.
            // OnMouseDoubleClick calls this only after a double-click on the placeholder.
            return AddNewWeb(this.SelectedIndices[0]);
        }

        public WebItem AddNewWeb(int index)
        {
            WebItem web = new WebItem();
            this.Items.Insert(index, web);
            // The model list is always appended to, whatever the row index.
            if (this.slide != null)
                this.slide.webs.Add(web.Web);
            return web;
        }

        public void DeleteWeb(int index)
        {
            // Only real items are deleted, and the placeholder is never removed.
            if (this.Items[index] is WebItem)
            {
                WebItem web = (WebItem)this.Items[index];
                if (this.slide != null)
                    this.slide.webs.Remove(web.Web);
                this.Items.Remove(web);
            }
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

                // Setting a slide rebuilds all rows from its model. A null slide leaves only the
                // placeholder.
                this.Items.Clear();
                if (this.slide != null)
                {
                    foreach (Evsafen.Web web in this.slide.webs)
                        this.Items.Add(new WebItem(web));
                }
                this.Items.Add(new NewWebItem());
            }
        }

        private void browseButton_Click(object sender, System.EventArgs e)
        {
            if (SelectedItems.Count > 0)
            {
                // The button is hidden before the modal dialog opens. The cast assumes the
                // selected row is a WebItem.
                browseButton.Hide();
                ((WebItem)SelectedItems[0]).BrowseUri();
            }
        }

        private void editor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter commits the edit. StopEditing returns true only after a URI edit, which
            // brings the browse button back.
            if (e.KeyChar == '\r' && SelectedItems.Count > 0 && ((WebItem)SelectedItems[0]).StopEditing())
            {
                browseButton.Show();
            }
        }

        private void editor_LostFocus(object sender, System.EventArgs e)
        {
            // Losing focus commits the edit like Enter does, and the button comes back only when a
            // URI was being edited.
            if (SelectedItems.Count > 0 && ((WebItem)SelectedItems[0]).StopEditing())
            {
                browseButton.Show();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (SelectedItems.Count > 0 && SelectedItems[0] is WebItem && e.KeyCode == Keys.Delete)
            {
                DeleteWeb(SelectedIndices[0]);
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            ListViewItem item = this.GetItemAt(e.X, e.Y);
            if (item != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // The cell's tag tells the title and URI cells apart. CompareTo returns 0 only
                    // when the tag is the URI tag string.
                    if (item is WebItem && item.GetSubItemAt(e.X, e.Y) != null && WebItem.UriTag.CompareTo(item.GetSubItemAt(e.X, e.Y).Tag) == 0)
                    {
                        // Placed at the right end of the row, which is the end of the URI column,
                        // and 16 pixels wide to match the button.
                        browseButton.Location = new Point(item.Bounds.Right - 16, item.Bounds.Y);
                        browseButton.Show();
                    }
                    else
                    {
                        browseButton.Hide();
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    ((WebEditorMenu)this.ContextMenuStrip).PrepareMenu(item);
                }
            }
            base.OnMouseClick(e);
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            if (browseButton.Visible)
            {
                // Moves the button to follow the URI column's right edge. For example, 126 + 179 −
                // 16 gives a left edge of 289.
                browseButton.Left = Columns[0].Width + Columns[1].Width - 16;
            }
            base.OnColumnWidthChanged(e);
        }

        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            if (!e.IsSelected)
            {
                // Deselecting any row hides the button, so it never stays over a row that is no
                // longer selected.
                browseButton.Hide();
            }
            base.OnItemSelectionChanged(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            ListViewItem item = this.GetItemAt(e.X, e.Y);
            // GetItemAt returns null when the double-click lands below the last row, and
            // GetSubItemAt returns null right of the last column.
            ListViewItem.ListViewSubItem subitem = item != null ? item.GetSubItemAt(e.X, e.Y) : null;

            if (item is NewWebItem)
            {
                // Double-clicking selects the placeholder, so the new item takes its index, just
                // above the placeholder, and title editing starts.
                WebItem nitem = this.AddNewWeb();
                nitem.Selected = true;
                nitem.StartEditingTitle();
            }
            else if (subitem != null && WebItem.UriTag.Equals(subitem.Tag))
            {
                browseButton.Hide();
                ((WebItem)item).StartEditingUri();
            }
            else if (subitem != null && WebItem.TitleTag.Equals(subitem.Tag))
            {
                ((WebItem)item).StartEditingTitle();
            }
            base.OnMouseDoubleClick(e);
        }
    }

    public class NewWebItem : ListViewItem
    {
        public NewWebItem()
            : base("click here to add a new web item")
        {
            this.ForeColor = Color.Gray;
        }
    }

    /// <summary>
    /// List row for one web entry. It has a title cell tagged TitleTag and a URI cell tagged
    /// UriTag.
    /// </summary>
    public class WebItem : ListViewItem
    {
        private Evsafen.Web web;
        
        public static TextBox editor = new TextBox();
        public static OpenFileDialog browseDialog = new OpenFileDialog();

        /// <summary>
        /// Tag values that mark which cell was hit. WebEditor compares cell tags against them.
        /// </summary>
        public static string TitleTag = "titleTag";
        public static string UriTag = "uriTag";
        /// <summary>
        /// Records which cell the shared editor was last opened on, so that StopEditing commits
        /// into the right field.
        /// </summary>
        private bool editingTitle;

        public WebItem(Evsafen.Web web)
            :base() 
        {
            Init(web);
        }

        public WebItem() 
        {
            Init(new Evsafen.Web("new web item"));
        }

        private void Init(Evsafen.Web web)
        {
            this.web = web;
            // The base item already has one cell, and adding a second gives the title cell at 0
            // and the URI cell at 1.
            this.SubItems.Add(new ListViewItem.ListViewSubItem());
            this.SubItems[0].Tag = WebItem.TitleTag;
            this.SubItems[0].Text = web.Title;
            this.SubItems[1].Tag = WebItem.UriTag;
            this.SubItems[1].Text = web.Uri;
        }

        public void BrowseUri()
        {
            if (browseDialog.ShowDialog() == DialogResult.OK)
            {
                web.Uri = "file://" + browseDialog.FileName;
                this.SubItems[1].Text = web.Uri;
            }
        }

        public void StartEditingTitle()
        {
            Selected = true;

            // The first cell's bounds span the whole row, so the width is cut back to the first
            // column before the editor is placed.
            Rectangle bounds = this.SubItems[0].Bounds;
            bounds.Width = ListView.Columns[0].Width;
            editor.Bounds = bounds;
            editor.Text = web.Title;
            editor.Show();
            editor.Focus();
            editor.SelectAll();

            editingTitle = true;
        }

        public void StopEditingTitle()
        {
            this.web.Title = editor.Text;
            this.SubItems[0].Text = web.Title;
            editor.Hide();
        }

        public void StartEditingUri()
        {
            Selected = true;

            editor.Bounds = this.SubItems[1].Bounds;
            editor.Text = web.Uri;
            editor.Show();
            editor.Focus();
            editor.SelectAll();

            editingTitle = false;
        }


        public void StopEditingUri()
        {
            this.web.Uri = editor.Text;
            this.SubItems[1].Text = this.web.Uri;
            editor.Hide();
        }

        public bool StopEditing()
        {
            if (editingTitle)
            {
                StopEditingTitle();
            }
            else
            {
                StopEditingUri();
            }

            // Returns true exactly when the URI cell was committed, which tells WebEditor to show
            // the browse button again.
            return !editingTitle;
        }

        public Evsafen.Web Web
        {
            get
            {
                return this.web;
            }
        }
    }
}
