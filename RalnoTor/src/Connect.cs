/*
 * Adds a PowerPoint command bar whose six buttons drive one shared content panel and records slide
 * shows. Five buttons act as mutually exclusive toggles: pressing one releases the other five,
 * sets the panel's content type and shows it, and pressing it again hides the panel. The export
 * button publishes the active presentation. Presentation events keep the panel in step with the
 * slide in the active window, and flush panel data before a save. During a show, a SlideShow
 * object is created at the start and gets one entry per displayed slide, so the next-slide and end
 * handlers rely on the begin handler having run first.
 */
#region Using directives
using System;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Extensibility;
using System.Runtime.InteropServices;

#endregion
namespace RalnoTor
{
	/// <summary>Summary description for Connect.</summary>
	[GuidAttribute("15733D57-CEB9-4910-8250-83B3F878A878"), ProgId("LeCToPPT.Connect")]
	public partial class Connect : Object, Extensibility.IDTExtensibility2
	{
        private const string LeCToContent = "EvsafenContent";

        /// <summary>
        /// Host application object used to read the active window, view and presentation in the
        /// event handlers.
        /// </summary>
        private PowerPoint.Application applicationObject;
        private object addInInstance;
        private Microsoft.Office.Core.CommandBar barLeCTo;
        private Microsoft.Office.Core.CommandBarButton btnAddLink;
        private Microsoft.Office.Core.CommandBarButton btnAddWeb;
        private Microsoft.Office.Core.CommandBarButton btnAddQuestion;
        private Microsoft.Office.Core.CommandBarButton btnAddIndex;
        private Microsoft.Office.Core.CommandBarButton btnAddFAQ;
        private Microsoft.Office.Core.CommandBarButton btnExportContentToAlcFiles;

        /// <summary>
        /// Single panel shared by the five content buttons; only its content type changes between
        /// them.
        /// </summary>
        private LeCToContent leCToContent;
        /// <summary>
        /// Recording of the current show, replaced each time a show begins and exported only if the
        /// user agrees when the show ends.
        /// </summary>
        private SlideShow slideShow;

		public Connect()
		{
            try
            {
                // Visual styles are enabled before the panel is built so its controls are created
                // with themed rendering.
                Application.EnableVisualStyles();
                leCToContent = new LeCToContent();
                // Subscribed here so that hiding the panel by any means resets the toolbar
                // buttons.
                leCToContent.VisibleChanged += new EventHandler(evsafenContent_VisibleChanged);
            }
            catch (Exception exc)
            {
                // Construction errors are reported but not rethrown, so the add-in still loads,
                // possibly with no panel.
                MessageBox.Show(exc.Message + "\n" + exc.StackTrace, "LeCTo PowerPoint Add-in exception");
            }
		}
		
		/// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.</summary>
		/// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref System.Array custom)
		{
            // For host shutdown the host itself calls OnBeginShutdown, so it is called here only
            // for the other disconnect modes, such as a user unload. This way the bar is removed
            // exactly once in each case.
            if (disconnectMode != Extensibility.ext_DisconnectMode.ext_dm_HostShutdown)
            {
                OnBeginShutdown(ref custom);
            }
			applicationObject= null;
		}

		/// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification when the collection of Add-ins has changed.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />		
		public void OnAddInsUpdate(ref System.Array custom)
		{
		}
		
		private void applicationObject_PresentationClose(PowerPoint.Presentation Pres)
		{
            // Passing nulls detaches the panel from any slide and presentation.
            leCToContent.SetSlide(null, null);
		}

		private void applicationObject_PresentationBeforeSave(PowerPoint.Presentation Pres, ref bool Cancel)
		{
            // Writes the panel's pending edits into the slide data before PowerPoint saves, so
            // they are stored in the file.
            leCToContent.UpdateSlideInfo();
            
		}

		private void applicationObject_SlideSelectionChanged(PowerPoint.SlideRange SldRange)
		{
            // Reads the slide from the active window's view rather than from the passed range, so
            // the panel follows the slide being shown for editing.
            leCToContent.SetSlide(applicationObject.ActiveWindow.View.Slide, applicationObject.ActivePresentation);
		}

        private void applicationObject_SlideShowBegin(PowerPoint.SlideShowWindow wn)
        {
            // The title comes from the built-in document properties, looked up with the Word title
            // constant; the as-cast yields null when the value is not a string.
            string title = Publisher.GetProperty(wn.Presentation.BuiltInDocumentProperties, Microsoft.Office.Interop.Word.WdBuiltInProperty.wdPropertyTitle) as string;
           
            string pptFilePath = wn.Presentation.Path;

            // A new show discards any earlier unexported recording.
            slideShow = new SlideShow(title, pptFilePath);
        }

        private void applicationObject_SlideShowNextSlide(Microsoft.Office.Interop.PowerPoint.SlideShowWindow wn)
        {
            Microsoft.Office.Interop.PowerPoint.Slide slide = wn.View.Slide;
            // Stays empty when the slide has no title placeholder; an empty title placeholder
            // falls back to the slide's name.
            string slideTitle = "";
            if (slide.Shapes.HasTitle.Equals(Microsoft.Office.Core.MsoTriState.msoTrue))
            {
                if (!slide.Shapes.Title.TextFrame.TextRange.Text.Equals(""))
                    slideTitle = slide.Shapes.Title.TextFrame.TextRange.Text;
                else
                   slideTitle = slide.Name; 
            }
                
            // SlideID is recorded instead of the slide index because it does not change when
            // slides are reordered; each entry is stamped with local time, so revisiting a slide
            // adds a second entry.
            slideShow.AddContext(slide.SlideID.ToString(), slideTitle, DateTime.Now);
        }

        private void applicationObject_SlideShowEnd(Microsoft.Office.Interop.PowerPoint.Presentation pres)
        {
            ContextPublisher f = new ContextPublisher();
            DialogResult dlgRes = f.ShowDialog();

            // Only Yes writes the file; any other result leaves the recording unexported.
            if (dlgRes.Equals(DialogResult.Yes))
            {
                slideShow.ExportSlideShowToCceFile();
                MessageBox.Show(".cce file successfully created. ", "LeCTo PowerPoint Message");
            }
        }

        private void evsafenContent_VisibleChanged(object sender, EventArgs e)
        {
            // Only the hide direction is handled: pressing a button already sets its own state
            // before calling Show.
            if (!leCToContent.Visible)
            {
                btnAddQuestion.State = Office.MsoButtonState.msoButtonUp;
                btnAddIndex.State = Office.MsoButtonState.msoButtonUp;
                btnAddLink.State = Office.MsoButtonState.msoButtonUp;
                btnAddWeb.State = Office.MsoButtonState.msoButtonUp;
                btnAddFAQ.State = Office.MsoButtonState.msoButtonUp;
                btnExportContentToAlcFiles.State = Office.MsoButtonState.msoButtonUp;
            }
        }
		
		/// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />		
		public void OnBeginShutdown(ref System.Array custom)
		{
			// Missing.Value fills the optional parameter of CommandBarControl.Delete.
			object oMissing = System.Reflection.Missing.Value;
            
            btnAddLink.Delete(oMissing);
            btnAddWeb.Delete(oMissing);
            btnAddQuestion.Delete(oMissing);
            btnAddIndex.Delete(oMissing);
            btnAddFAQ.Delete(oMissing);
            btnExportContentToAlcFiles.Delete(oMissing);
            
            // The bar is deleted after its buttons.
            barLeCTo.Delete();
            
            this.btnAddIndex = null;
            this.btnAddLink = null;
            this.btnAddWeb = null;
            this.btnAddQuestion = null;
            this.btnAddFAQ = null;
            this.btnExportContentToAlcFiles = null;
            this.barLeCTo = null;
		}

		
        /// <summary>
        /// Every content button follows the same pattern: release the other five, then toggle
        /// itself. Its own state is untouched up to the check, so the check sees the state from
        /// before the click. For example, with Links pressed and the panel visible, clicking Webs
        /// releases Links, presses Webs and switches the type. Show on a visible panel raises no
        /// VisibleChanged, so Webs stays pressed.
        /// </summary>
        private void btnAddLink_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
        {
            this.btnAddQuestion.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddWeb.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddIndex.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddFAQ.State = Office.MsoButtonState.msoButtonUp;
            this.btnExportContentToAlcFiles.State = Office.MsoButtonState.msoButtonUp;

            if (this.btnAddLink.State == Office.MsoButtonState.msoButtonUp)
            {
                this.btnAddLink.State = Office.MsoButtonState.msoButtonDown;
                // The type is set before Show so the panel appears with the right content.
                this.leCToContent.VisibleContentType = LeCToContentType.Links;
                this.leCToContent.Show();
            }
            else
            {
                this.btnAddLink.State = Office.MsoButtonState.msoButtonUp;
                // Hide raises VisibleChanged, which sets all buttons up again, matching the state
                // just set.
                this.leCToContent.Hide();
            }
        }

        private void btnAddWeb_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
        {
            this.btnAddQuestion.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddLink.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddIndex.State = Office.MsoButtonState.msoButtonUp;                               
            this.btnAddFAQ.State = Office.MsoButtonState.msoButtonUp;
            this.btnExportContentToAlcFiles.State = Office.MsoButtonState.msoButtonUp;

            if (this.btnAddWeb.State == Office.MsoButtonState.msoButtonUp)
            {
                this.btnAddWeb.State = Office.MsoButtonState.msoButtonDown;
                // Switches the panel to the Webs content.
                this.leCToContent.VisibleContentType = LeCToContentType.Webs;
                this.leCToContent.Show();
            }
            else
            {
                this.btnAddWeb.State = Office.MsoButtonState.msoButtonUp;
                this.leCToContent.Hide();
            }
        }

        private void btnAddQuestion_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
        {
            this.btnAddLink.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddWeb.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddIndex.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddFAQ.State = Office.MsoButtonState.msoButtonUp;
            this.btnExportContentToAlcFiles.State = Office.MsoButtonState.msoButtonUp;

            if (this.btnAddQuestion.State == Office.MsoButtonState.msoButtonUp)
            {
                this.btnAddQuestion.State = Office.MsoButtonState.msoButtonDown;
                // Switches the panel to the Questions content.
                this.leCToContent.VisibleContentType = LeCToContentType.Questions;
                this.leCToContent.Show();
            }
            else
            {
                this.btnAddQuestion.State = Office.MsoButtonState.msoButtonUp;
                this.leCToContent.Hide();
            }
        }

		private void btnAddIndex_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
		{
            this.btnAddQuestion.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddWeb.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddLink.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddFAQ.State = Office.MsoButtonState.msoButtonUp;
            this.btnExportContentToAlcFiles.State = Office.MsoButtonState.msoButtonUp;

			if(this.btnAddIndex.State==Office.MsoButtonState.msoButtonUp)
			{				
				this.btnAddIndex.State=Office.MsoButtonState.msoButtonDown;	
                // Switches the panel to the Indices content.
                this.leCToContent.VisibleContentType = LeCToContentType.Indices;
                this.leCToContent.Show();
			}
            else
            {
                this.btnAddIndex.State = Office.MsoButtonState.msoButtonUp;
                this.leCToContent.Hide();
            }
        }

        private void btnAddFAQ_Click(Microsoft.Office.Core.CommandBarButton cmdBarbutton, ref bool cancel)
        {
            this.btnAddQuestion.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddWeb.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddLink.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddIndex.State = Office.MsoButtonState.msoButtonUp;
            this.btnExportContentToAlcFiles.State = Office.MsoButtonState.msoButtonUp;

            if (this.btnAddFAQ.State == Office.MsoButtonState.msoButtonUp)
            {
                this.btnAddFAQ.State = Office.MsoButtonState.msoButtonDown;
                // Switches the panel to the FAQs content.
                this.leCToContent.VisibleContentType = LeCToContentType.FAQs;
                this.leCToContent.Show();
            }
            else
            {
                this.btnAddFAQ.State = Office.MsoButtonState.msoButtonUp;
                this.leCToContent.Hide();
            }
        }

        /// <summary>
        /// Unlike the content buttons, this one is not a toggle: it stays pressed only while
        /// publishing runs, and a click while it is down does nothing.
        /// </summary>
        private void btnExportContentToAlcFiles_Click(Microsoft.Office.Core.CommandBarButton ctrl, ref bool canceldefault)
        {
            this.btnAddQuestion.State = Office.MsoButtonState.msoButtonUp;            
            this.btnAddWeb.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddLink.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddIndex.State = Office.MsoButtonState.msoButtonUp;
            this.btnAddFAQ.State = Office.MsoButtonState.msoButtonUp;            
            
            if (this.btnExportContentToAlcFiles.State == Office.MsoButtonState.msoButtonUp)
            {
                // The panel is hidden before the button is pressed, because its VisibleChanged
                // handler releases every button.
                this.leCToContent.Hide();
                this.btnExportContentToAlcFiles.State = Office.MsoButtonState.msoButtonDown;
                // Runs synchronously on the add-in's thread, so the button reads as pressed until
                // publishing returns.
                Publisher.Publish(this.applicationObject.ActivePresentation);
                this.btnExportContentToAlcFiles.State = Office.MsoButtonState.msoButtonUp;

            }
        }
		
	}
}
