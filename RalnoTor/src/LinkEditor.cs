/*
 * Edits a slide's links in a two-column list of title and URI, using one in-place text box and a
 * small browse button laid over the rows. The list ends with a grey placeholder row;
 * double-clicking the placeholder inserts a link row above it and starts editing its title.
 * Double-clicking a cell edits that field. Enter or loss of focus commits the text straight into
 * the row's Link object. Adding and deleting rows also adds and removes the Link in the bound
 * slide's list. The text box and file dialog are static on LinkItem, so every editor instance
 * shares them. Each instance parents the text box and hooks its events, and undoes this when
 * disposed.
 */
using System.Windows.Forms;
using System.Drawing;

using Evsafen;

namespace RalnoTor
{
    public class LinkEditor : ListView
    {
        public LinkEditor()
        {
            // Headers
            ColumnHeader titleCol = new ColumnHeader();
            ColumnHeader uriCol = new ColumnHeader();

            titleCol.Text = "Title";
            // The two widths total 305 pixels; the browse button is placed from these widths when
            // columns are resized.
            titleCol.Width = 126;

            uriCol.Text = "URI";
            uriCol.Width = 179;

            Columns.AddRange(new ColumnHeader[] { titleCol, uriCol });

            // Style stuff
            FullRowSelect = true;
            // The handlers act only on SelectedItems[0], so at most one row may be selected.
            MultiSelect = false;
            // Details view is needed for the columns and for sub-item hit testing and bounds.
            View = View.Details;

            // In items editor

            LinkItem.editor.Hide();
            // The box starts hidden and zero-sized; each StartEditing call sets its bounds over
            // the cell being edited.
            LinkItem.editor.Location = new System.Drawing.Point(0, 0);
            LinkItem.editor.Size = new System.Drawing.Size(0, 0);
            LinkItem.editor.BorderStyle = BorderStyle.FixedSingle;

            LinkItem.editor.LostFocus += new System.EventHandler(editor_LostFocus);
            LinkItem.editor.KeyPress += new KeyPressEventHandler(editor_KeyPress);

            // Adding the box as a child makes cell bounds, which are in list coordinates, usable
            // directly as its bounds.
            Controls.Add(LinkItem.editor);

            // Browse button
            browseButton = new Button();
            Controls.Add(browseButton);
            browseButton.UseVisualStyleBackColor = true;
            browseButton.UseCompatibleTextRendering = false;

            browseButton.Location = new System.Drawing.Point(0, 0);
            browseButton.Size = new System.Drawing.Size(16, 16);
            browseButton.Image = RalnoTor.Properties.Resources.BROWSE_IMAGE;
            // Shown only after a left click on a URI cell or after a URI edit is committed.
            browseButton.Hide();

            browseButton.Click += new System.EventHandler(browseButton_Click);

            if (!DesignMode)
                Items.Add(new NewLinkItem());
        }

        /// <summary>
        /// The shared editor box outlives this control: it is taken out before the child controls
        /// are disposed, and this control's handlers come off it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LinkItem.editor.LostFocus -= new System.EventHandler(editor_LostFocus);
                LinkItem.editor.KeyPress -= new KeyPressEventHandler(editor_KeyPress);
                Controls.Remove(LinkItem.editor);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// When null, rows still edit their own Link objects, but no slide list is updated.
        /// </summary>
        Slide slide;
        Button browseButton;

        public LinkItem AddNewLink()
        {
            // Inserts at the first selected row, so a row must be selected; with none selected,
            // indexing the empty collection throws.
            return AddNewLink(SelectedIndices[0]);
        }

        /// <summary>
        /// The row is inserted at the index, but the Link is appended to the end of the slide's
        /// list. For example, rows A, B, placeholder with an insert at 0 give rows new, A, B, while
        /// the slide list becomes A, B, new.
        /// </summary>
        public LinkItem AddNewLink(int index)
        {
            LinkItem result = new LinkItem();
            Items.Insert(index, result);
            if (slide != null)
                slide.links.Add(result.Link);
            return result;
        }

        public void DeleteLink(int index)
        {
            // Indices pointing at the placeholder are ignored.
            if (Items[index] is LinkItem)
            {
                LinkItem linkItem = (LinkItem)Items[index];
                if (slide != null)
                    slide.links.Remove(linkItem.Link);
                Items.Remove(linkItem);
            }
        }

        public Slide Slide
        {
            get
            {
                return slide;
            }

            // Rebuilds every row from the slide's links in list order, then appends the
            // placeholder; a null slide leaves only the placeholder.
            set
            {
                slide = value;
                Items.Clear();
                if (slide != null)
                {
                    foreach (Link l in slide.links)
                    {
                        Items.Add(new LinkItem(l));
                    }
                }

                Items.Add(new NewLinkItem());
            }
        }

        private void browseButton_Click(object sender, System.EventArgs e)
        {
            // The button is hidden before the modal dialog opens. BrowseUri writes any chosen file
            // straight into the link.
            if (SelectedItems.Count > 0)
            {
                browseButton.Hide();
                ((LinkItem)SelectedItems[0]).BrowseUri();
            }
        }

        private void editor_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Enter commits. StopEditing returns true after a URI edit, and then the browse
            // button reappears at its last position.
            if ((e.KeyChar == '\r') && (SelectedItems.Count > 0))
            {
                if (((LinkItem)SelectedItems[0]).StopEditing())
                {
                    browseButton.Show();
                }
            }
        }

        private void editor_LostFocus(object sender, System.EventArgs e)
        {
            // Clicking elsewhere commits the edit as well, so text is never left uncommitted in
            // the hidden box.
            if (SelectedItems.Count > 0)
            {
                if (((LinkItem)SelectedItems[0]).StopEditing())
                {
                    browseButton.Show();
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The Delete key removes only real links, never the placeholder row.
            if (SelectedItems.Count > 0 && SelectedItems[0] is LinkItem && e.KeyCode == Keys.Delete)
            {
                DeleteLink(SelectedIndices[0]);
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            ListViewItem item = GetItemAt(e.X, e.Y);
            if (item != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // The URI tag marks the second column. The button goes at the right end of the
                    // row, which is also the end of the URI column, the last column.
                    if ((item is LinkItem) && (item.GetSubItemAt(e.X, e.Y) != null) && LinkItem.UriTag.CompareTo(item.GetSubItemAt(e.X, e.Y).Tag) == 0)
                    {
                        browseButton.Location = new System.Drawing.Point(item.Bounds.Right - 16, item.Bounds.Y);
                        browseButton.Show();
                    }
                    else
                    {
                        browseButton.Hide();
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    ((LinkEditorMenu)ContextMenuStrip).PrepareMenu(item);
                }
            }
            base.OnMouseClick(e);
        }

        protected override void OnColumnWidthChanged(ColumnWidthChangedEventArgs e)
        {
            // With the default widths, this gives a left position of 126 + 179 - 16 = 289.
            if (browseButton.Visible)
                browseButton.Left = Columns[0].Width + Columns[1].Width - 16;
            base.OnColumnWidthChanged(e);
        }

        protected override void OnItemSelectionChanged(ListViewItemSelectionChangedEventArgs e)
        {
            if (!e.IsSelected)
                browseButton.Hide();
            base.OnItemSelectionChanged(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            ListViewItem item = GetItemAt(e.X, e.Y);
            // Below the last row there is no item, and right of the last column no sub-item.
            ListViewItem.ListViewSubItem subitem = (item != null) ? item.GetSubItemAt(e.X, e.Y) : null;
            if (item is NewLinkItem)
            {
                // The first click of the double-click has already selected the placeholder, so the
                // new row is inserted at its index, just above it.
                LinkItem newItem = AddNewLink();
                newItem.Selected = true;
                newItem.StartEditingTitle();
            }
            else if (subitem != null)
            {
                // The tags set in LinkItem.Init identify which column was hit. The placeholder row
                // was handled above, so the item here is a LinkItem.
                if (subitem.Tag.Equals(LinkItem.UriTag))
                {
                    browseButton.Hide();
                    ((LinkItem)item).StartEditingUri();
                }
                else if (subitem.Tag.Equals(LinkItem.TitleTag))
                {
                    ((LinkItem)item).StartEditingTitle();
                }
            }
            base.OnMouseDoubleClick(e);
        }

    }

    /// <summary>
    /// A placeholder row with no Link behind it; editors and menus test for this type to offer only
    /// insertion.
    /// </summary>
    public class NewLinkItem : ListViewItem
    {
        public NewLinkItem()
            : base("click here to add a new link")
        {
            this.ForeColor = Color.Gray;
        }
    }

    /// <summary>
    /// A row bound to one Link, with the title in sub-item 0 and the URI in sub-item 1, each tagged
    /// with its column marker.
    /// </summary>
    public class LinkItem : ListViewItem
    {
        /// <summary>
        /// Static, so only one field can be edited at a time across all link editors.
        /// </summary>
        public static TextBox editor = new TextBox();
        public static OpenFileDialog browseDialog = new OpenFileDialog();

        /// <summary>
        /// Tags are matched by value with Equals and CompareTo, so any string equal to these is
        /// treated as a match.
        /// </summary>
        public static string TitleTag = "titleTag";
        public static string UriTag = "uriTag";

        public LinkItem(Link link)
        {
            Init(link);
        }

        public LinkItem()
        {
            Init(new Link("new link"));
        }


        private Link link;
        /// <summary>
        /// Records which field the shared box holds, so StopEditing writes the text back to the
        /// right field. It is false until StartEditingTitle runs.
        /// </summary>
        private bool editingTitle;

        private void Init(Link link)
        {
            this.link = link;
            // A new ListViewItem already has sub-item 0 for its text, so this added sub-item
            // becomes index 1 for the URI.
            SubItems.Add(new ListViewItem.ListViewSubItem());

            SubItems[0].Tag = TitleTag;
            SubItems[0].Text = link.Title;
            SubItems[1].Tag = UriTag;
            SubItems[1].Text = link.Uri;
        }

        public void BrowseUri()
        {
            if (browseDialog.ShowDialog() == DialogResult.OK)
            {
                link.Uri = "file://" + browseDialog.FileName;
                SubItems[1].Text = link.Uri;
            }
        }

        public void StartEditingTitle()
        {
            this.Selected = true;

            Rectangle r = this.SubItems[0].Bounds;
            // The bounds of sub-item 0 span the whole row, so the width is clipped to the title
            // column.
            r.Width = ListView.Columns[0].Width;
            editor.Bounds = r;
            editor.Text = link.Title;
            editor.Show();
            editor.Focus();
            editor.SelectAll();
            editingTitle = true;
        }

        public void StopEditingTitle()
        {
            link.Title = editor.Text;
            SubItems[0].Text = link.Title;
            editor.Hide();
        }

        public void StartEditingUri()
        {
            this.Selected = true;

            // The bounds of the URI sub-item already cover only its column.
            editor.Bounds = SubItems[1].Bounds;
            editor.Text = link.Uri;
            editor.Show();
            editor.Focus();
            editor.SelectAll();
            editingTitle = false;
        }

        public void StopEditingUri()
        {
            link.Uri = editor.Text;
            SubItems[1].Text = link.Uri;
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
            // True means a URI edit ended, which tells callers to show the browse button again.
            return !editingTitle;
        }

        public Link Link
        {
            get
            {
                return link;
            }
        }
    }
}
