/*
 * Shows each title as an expanded tree node with one child per occurrence time, and passes the
 * time of a double-clicked child to whoever subscribed to Navigate. AddNavigationNode builds the
 * nodes, and the double-click handler picks out TimeNode children and raises the event with their
 * stored Time.
 */
using System.Windows.Forms;
using Evsafen;

namespace Evsafen.GUI
{
    public partial class NavigationTree : UserControl
    {
        #region Members

        private NavigateHandler navigateEvent;

        #endregion

        #region Events

        public event NavigateHandler Navigate
        {
            add { navigateEvent += value; }
            remove { navigateEvent -= value; }
        }

        #endregion

        #region Constructor

        public NavigationTree()
        {
            InitializeComponent();

            // This is hooked after InitializeComponent because navTree is only created there and
            // is null before.
            navTree.NodeMouseDoubleClick += navTree_NodeMouseDoubleClick;
        }

        #endregion

        public void AddNavigationNode(string title, double[] occurences)
        {
            TreeNode n = new TreeNode(title);
            foreach (double d in occurences)
            {
                // Each occurrence becomes its own child node, so a title with three occurrences
                // shows three time entries beneath it.
                n.Nodes.Add(new TimeNode(d));
            }
            n.ExpandAll();
            navTree.Nodes.Add(n);
        }

        public void Clear()
        {
            navTree.Nodes.Clear();
        }

        private void navTree_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TimeNode t = e.Node as TimeNode;
            // Double-clicking a title node yields no TimeNode, so nothing is raised, and with no
            // subscriber navigateEvent is null.
            if (t != null && navigateEvent != null)
            {
                navigateEvent(t.Time);
            }
        }
    }

    public class TimeNode : TreeNode
    {
        private double time;

        public TimeNode(double time)
        {
            this.time = time;
            // The label drops the fractional part before formatting, but Time keeps the full value
            // for navigation.
            Text = Evsafen.Time.FormatTime((int)time);
        }

        public double Time
        {
            get { return time; }
        }
    }
}
