/*
 * Context menu for a list of web rows, with insert, delete, edit-title, edit-URI and browse
 * entries. PrepareMenu adjusts what is visible for the clicked row. A WebItem row shows every
 * entry, while the NewWebItem placeholder shows only insert, since it has nothing to delete, edit
 * or browse. Any other row kind leaves visibility as the previous call set it. No click handlers
 * are attached here, and the items are public fields.
 */
using System.Windows.Forms;

namespace RalnoTor
{
    public class WebEditorMenu : ContextMenuStrip
    {
        public WebEditorMenu()
        {
            insertNewWebToolStripMenuItem = new ToolStripMenuItem("Insert new web", RalnoTor.Properties.Resources.ADD_IMAGE);
            deleteWebToolStripMenuItem = new ToolStripMenuItem("Delete web", RalnoTor.Properties.Resources.DELETE_IMAGE);
            toolStripSeparator = new ToolStripSeparator();
            editWebToolStripMenuItem = new ToolStripMenuItem("Edit web title");
            editWebURIToolStripMenuItem = new ToolStripMenuItem("Edit web URI");
            browseWebURIToolStripMenuItem = new ToolStripMenuItem("Browse web URI");

            // The order of this range sets the display order, with the separator dividing the
            // list-level actions from the per-row actions.
            Items.AddRange(new ToolStripItem[] { insertNewWebToolStripMenuItem, deleteWebToolStripMenuItem, toolStripSeparator, editWebToolStripMenuItem, editWebURIToolStripMenuItem, browseWebURIToolStripMenuItem });
        }

        public void PrepareMenu(ListViewItem item)
        {
            if (item is WebItem)
            {
                insertNewWebToolStripMenuItem.Visible = true;
                deleteWebToolStripMenuItem.Visible = true;
                toolStripSeparator.Visible = true;
                editWebToolStripMenuItem.Visible = true;
                editWebURIToolStripMenuItem.Visible = true;
                browseWebURIToolStripMenuItem.Visible = true;
            }
            else if (item is NewWebItem)
            {
                insertNewWebToolStripMenuItem.Visible = true;
                // The separator is hidden along with the row actions so that no stray divider
                // follows the single insert entry.
                deleteWebToolStripMenuItem.Visible = false;
                toolStripSeparator.Visible = false;
                editWebToolStripMenuItem.Visible = false;
                editWebURIToolStripMenuItem.Visible = false;
                browseWebURIToolStripMenuItem.Visible = false;
            }
        }

        public ToolStripMenuItem insertNewWebToolStripMenuItem;
        public ToolStripMenuItem deleteWebToolStripMenuItem;
        public ToolStripSeparator toolStripSeparator;
        public ToolStripMenuItem editWebToolStripMenuItem;
        public ToolStripMenuItem editWebURIToolStripMenuItem;
        public ToolStripMenuItem browseWebURIToolStripMenuItem;
    }
}
