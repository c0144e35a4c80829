/*
 * Builds the right-click menu for a list of index entries. The menu holds insert, delete, a
 * separator and edit, in that order. PrepareMenu is called with the clicked row and shows only the
 * entries that apply to it.
 */
using System.Windows.Forms;
using Evsafen;
using RalnoTor;
using RalnoTor.Properties;

namespace RalnoTor
{
    /// <summary>
    /// Context menu whose items are public, so the owner can attach their Click handlers.
    /// </summary>
    internal class IndexEditorMenu : ContextMenuStrip
    {
        public ToolStripMenuItem insertNewIndexToolStripMenuItem;
        public ToolStripMenuItem editIndexToolStripMenuItem;
        public ToolStripMenuItem deleteIndexToolStripMenuItem;
        public ToolStripSeparator toolStripSeparator;

        public IndexEditorMenu() : base()
        {
            this.insertNewIndexToolStripMenuItem = new ToolStripMenuItem("Insert new index", Resources.ADD_IMAGE);
            this.deleteIndexToolStripMenuItem = new ToolStripMenuItem("Delete index", Resources.DELETE_IMAGE);
            this.toolStripSeparator = new ToolStripSeparator();
            this.editIndexToolStripMenuItem = new ToolStripMenuItem("Edit index");

            this.Items.AddRange(new ToolStripItem[] {
            this.insertNewIndexToolStripMenuItem,
            this.deleteIndexToolStripMenuItem,
            this.toolStripSeparator,
            this.editIndexToolStripMenuItem});
        }

        /// <summary>
        /// A placeholder row shows only "Insert new index", and a real index row shows all four
        /// entries. Any other item, including null, matches neither test and leaves visibility as
        /// the last call set it.
        /// </summary>
        public void PrepareMenu(ListViewItem item)
        {
            if (item is NewIndexItem)
            {
                this.insertNewIndexToolStripMenuItem.Visible = true;
                this.deleteIndexToolStripMenuItem.Visible = false;
                this.toolStripSeparator.Visible = false;
                this.editIndexToolStripMenuItem.Visible = false;
            }
            else if (item is IndexItem)
            {
                this.insertNewIndexToolStripMenuItem.Visible = true;
                this.deleteIndexToolStripMenuItem.Visible = true;
                this.toolStripSeparator.Visible = true;
                this.editIndexToolStripMenuItem.Visible = true;
            }
        }
    }
}
