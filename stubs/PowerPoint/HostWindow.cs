// Stand-in for PowerPoint's window: it loads the add-in as the host would, shows the command bars
// the add-in adds and the presentation's slides, and raises the host's events on the user's
// commands. Nothing of PowerPoint's editing or drawing is here.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace PowerPointStandIn
{
    public class HostWindow : Form
    {
        public const string AddInProgId = "LeCToPPT.Connect";

        private readonly PowerPoint.Application application;
        private readonly IDTExtensibility2 addIn;
        private readonly Panel barPanel;
        private readonly ListBox slideList;
        private readonly ToolStripButton btnNext;
        private readonly ToolStripButton btnEndShow;
        private bool refreshPending;

        public HostWindow(string addInPath, string presentationPath)
        {
            Text = "PowerPoint - " + System.IO.Path.GetFileName(presentationPath);
            ClientSize = new System.Drawing.Size(520, 360);

            slideList = new ListBox();
            slideList.Dock = DockStyle.Fill;
            slideList.SelectedIndexChanged += slideList_SelectedIndexChanged;
            barPanel = new Panel();
            barPanel.Dock = DockStyle.Top;
            barPanel.AutoSize = true;
            ToolStrip commands = new ToolStrip();
            commands.Items.Add("Save", null, delegate { application.Save(); });
            commands.Items.Add("Slide Show", null, delegate { application.StartSlideShow(); ShowCommands(); });
            btnNext = new ToolStripButton("Next", null, delegate { application.NextSlide(); ShowCommands(); });
            btnEndShow = new ToolStripButton("End Show", null, delegate { application.EndSlideShow(); ShowCommands(); });
            commands.Items.Add(btnNext);
            commands.Items.Add(btnEndShow);
            Controls.Add(slideList);
            Controls.Add(barPanel);
            Controls.Add(commands);

            application = new PowerPoint.Application();
            application.ActivePresentation = PowerPoint.Presentation.Open(presentationPath);
            application.CommandBars.Changed += CommandBars_Changed;
            foreach (PowerPoint.Slide slide in application.ActivePresentation.Slides)
                slideList.Items.Add(slide.Shapes.HasTitle == MsoTriState.msoTrue ? slide.Shapes.Title.TextFrame.TextRange.Text : slide.Name);
            addIn = Connect(application, addInPath);
            ShowCommands();
        }

        /// <summary>
        /// Creates the add-in's class whose ProgId is LeCToPPT.Connect, as COM would, and connects
        /// it at start-up.
        /// </summary>
        public static IDTExtensibility2 Connect(PowerPoint.Application application, string addInPath)
        {
            // Assemblies the add-in names are looked for beside it.
            string folder = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(addInPath));
            AppDomain.CurrentDomain.AssemblyResolve += delegate(object sender, ResolveEventArgs e)
            {
                string file = System.IO.Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return System.IO.File.Exists(file) ? Assembly.LoadFrom(file) : null;
            };
            Type type = Assembly.LoadFrom(addInPath).GetTypes().First(t =>
                t.GetCustomAttributes(typeof(ProgIdAttribute), false).Cast<ProgIdAttribute>().Any(p => p.Value == AddInProgId));
            IDTExtensibility2 addIn = (IDTExtensibility2)Activator.CreateInstance(type);
            Array custom = new object[0];
            addIn.OnConnection(application, ext_ConnectMode.ext_cm_Startup, addIn, ref custom);
            addIn.OnStartupComplete(ref custom);
            return addIn;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ShowBars();
            slideList.SelectedIndex = 0;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Array custom = new object[0];
            application.Close();
            addIn.OnBeginShutdown(ref custom);
            addIn.OnDisconnection(ext_DisconnectMode.ext_dm_HostShutdown, ref custom);
            base.OnFormClosed(e);
        }

        private void slideList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (slideList.SelectedIndex < 0)
                return;
            if (application.SlideShowWindow != null)
                application.GotoSlide(slideList.SelectedIndex + 1);
            else
                application.SelectSlide(slideList.SelectedIndex + 1);
            ShowCommands();
        }

        private void ShowCommands()
        {
            PowerPoint.SlideShowWindow show = application.SlideShowWindow;
            btnNext.Enabled = show != null;
            btnEndShow.Enabled = show != null;
            Text = "PowerPoint - " + application.ActivePresentation.Name + (show == null ? ""
                : " - slide show, slide " + application.ActivePresentation.Slides.IndexOf(show.View.Slide));
        }

        private void CommandBars_Changed(object sender, EventArgs e)
        {
            // The bars are rebuilt once the add-in's handler has returned.
            if (IsHandleCreated && !refreshPending)
            {
                refreshPending = true;
                BeginInvoke(new MethodInvoker(ShowBars));
            }
        }

        /// <summary>
        /// One tool strip for each visible bar: a button's caption is its text, and a button that
        /// is down shows pressed.
        /// </summary>
        private void ShowBars()
        {
            refreshPending = false;
            barPanel.Controls.Clear();
            foreach (CommandBar bar in application.CommandBars.Where(b => b.Visible).Reverse())
            {
                ToolStrip strip = new ToolStrip();
                strip.Dock = DockStyle.Top;
                foreach (CommandBarButton button in bar.Controls.OfType<CommandBarButton>())
                {
                    CommandBarButton target = button;
                    ToolStripButton item = new ToolStripButton(button.Caption, null, delegate { target.Execute(); });
                    item.ToolTipText = button.TooltipText;
                    item.Checked = button.State == MsoButtonState.msoButtonDown;
                    strip.Items.Add(item);
                }
                barPanel.Controls.Add(strip);
            }
        }
    }
}
