using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PowerPointStandIn;
using RalnoTor;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace Tests
{
    /// <summary>
    /// The add-in loaded by the stand-in host on a copy of the sample presentation.
    /// </summary>
    class AddIn
    {
        public readonly PowerPoint.Application Application = new PowerPoint.Application();
        public readonly Connect Connect;
        public readonly string File;

        public AddIn()
        {
            File = Path.Combine(Sample.NewFolder(), "sample.xml");
            System.IO.File.Copy("sample.xml", File);
            Application.ActivePresentation = PowerPoint.Presentation.Open(File);
            Connect = (Connect)HostWindow.Connect(Application, typeof(Connect).Assembly.Location);
            Application.SelectSlide(1);
        }

        public LeCToContent Content
        {
            get { return Private.Get<LeCToContent>(Connect, "leCToContent"); }
        }

        public T Editor<T>(string name)
        {
            return Private.Get<T>(Content, name);
        }

        public PowerPoint.Shape ContentShape(int slide)
        {
            return Application.ActivePresentation.Slides[slide].Shapes.FirstOrDefault(s => s.Name == "EvsafenContent");
        }
    }

    /// <summary>
    /// Answers the modal windows a command opens: the given handler gets each open form until it
    /// has dealt with one, and message boxes are closed.
    /// </summary>
    class Dialogs : IDisposable
    {
        private readonly Timer timer = new Timer();
        /// <summary>
        /// The captions of the message boxes closed.
        /// </summary>
        public readonly List<string> Shown = new List<string>();

        public Dialogs(Func<Form, bool> answer)
        {
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList())
                {
                    if (form.GetType().Name.Contains("MessageBox"))
                    {
                        Shown.Add(form.Text);
                        form.Close();
                    }
                    else if (form.Visible && answer != null && answer(form))
                        answer = null;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
