/*
 * Builds the right-click menu for the link list and, through PrepareMenu, narrows it to what fits
 * the clicked row. The six entries are public fields so code outside the class can reach them.
 * After construction every entry is visible, so PrepareMenu has to run before the menu opens for
 * the choice to apply.
 */
using System.Windows.Forms;
using RalnoTor.Properties;

namespace RalnoTor
{
    public class LinkEditorMenu : ContextMenuStrip
    {
        public ToolStripMenuItem insertNewLinkToolStripMenuItem;
        public ToolStripMenuItem deleteLinkToolStripMenuItem;
        public ToolStripSeparator toolStripSeparator;
        public ToolStripMenuItem editLinkToolStripMenuItem;
        public ToolStripMenuItem editLinkURIToolStripMenuItem;
        public ToolStripMenuItem browseLinkURIToolStripMenuItem;

        public LinkEditorMenu() : base()
        {
            this.insertNewLinkToolStripMenuItem = new ToolStripMenuItem("Insert new link", Resources.ADD_IMAGE);
            this.deleteLinkToolStripMenuItem = new ToolStripMenuItem("Delete link", Resources.DELETE_IMAGE);
            this.toolStripSeparator = new ToolStripSeparator();
            this.editLinkToolStripMenuItem = new ToolStripMenuItem("Edit link title");
            this.editLinkURIToolStripMenuItem = new ToolStripMenuItem("Edit link URI");
            this.browseLinkURIToolStripMenuItem = new ToolStripMenuItem("Browse link URI");

            // The AddRange order sets the on-screen order: the two entries that change the list, a
            // separator, then the three that act on one link.
            this.Items.AddRange(new ToolStripItem[] {
            this.insertNewLinkToolStripMenuItem,
            this.deleteLinkToolStripMenuItem,
            this.toolStripSeparator,
            this.editLinkToolStripMenuItem,
            this.editLinkURIToolStripMenuItem,
            this.browseLinkURIToolStripMenuItem});
        }

        /// <summary>
        /// A LinkItem row gets all six entries. A NewLinkItem row gets only the insert entry,
        /// because it holds no link to delete, edit or browse. Any other item type sets nothing, so
        /// the visibility from the previous call carries over.
        /// </summary>
        public void PrepareMenu(ListViewItem item)
        {
            if (item is LinkItem)
            {
                this.insertNewLinkToolStripMenuItem.Visible = true;
                this.deleteLinkToolStripMenuItem.Visible = true;
                this.toolStripSeparator.Visible = true;
                this.editLinkToolStripMenuItem.Visible = true;
                this.editLinkURIToolStripMenuItem.Visible = true;
                this.browseLinkURIToolStripMenuItem.Visible = true;
            }
            else if (item is NewLinkItem)
            {
                this.insertNewLinkToolStripMenuItem.Visible = true;
                this.deleteLinkToolStripMenuItem.Visible = false;
                // The separator is hidden along with the entries below it, so it can't trail after
                // the lone insert entry.
                this.toolStripSeparator.Visible = false;
                this.editLinkToolStripMenuItem.Visible = false;
                this.editLinkURIToolStripMenuItem.Visible = false;
                this.browseLinkURIToolStripMenuItem.Visible = false;
            }
        }
    }
}
