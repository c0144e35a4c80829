using Office = Microsoft.Office.Core;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace RalnoTor
{
	public partial class Connect
	{
		/// <summary>Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.</summary>
		/// <param term='application'>Root object of the host application.</param>
		/// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
		/// <param term='addInInst'>Object representing this Add-in.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnConnection(object application, Extensibility.ext_ConnectMode connectMode, object addInInst, ref System.Array custom)
		{
			applicationObject = (PowerPoint.Application)application;
			addInInstance = addInInst;

			applicationObject.PresentationClose += new PowerPoint.EApplication_PresentationCloseEventHandler(applicationObject_PresentationClose);
			applicationObject.PresentationBeforeSave += new PowerPoint.EApplication_PresentationBeforeSaveEventHandler(applicationObject_PresentationBeforeSave);
			applicationObject.SlideSelectionChanged += new PowerPoint.EApplication_SlideSelectionChangedEventHandler(applicationObject_SlideSelectionChanged);
			applicationObject.SlideShowBegin += new PowerPoint.EApplication_SlideShowBeginEventHandler(applicationObject_SlideShowBegin);
			applicationObject.SlideShowNextSlide += new PowerPoint.EApplication_SlideShowNextSlideEventHandler(applicationObject_SlideShowNextSlide);
			applicationObject.SlideShowEnd += new PowerPoint.EApplication_SlideShowEndEventHandler(applicationObject_SlideShowEnd);

			// Loaded after the host started: the host will not call OnStartupComplete itself.
			if (connectMode != Extensibility.ext_ConnectMode.ext_cm_Startup)
			{
				OnStartupComplete(ref custom);
			}
		}

		/// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface. Adds the LeCTo toolbar.</summary>
		/// <param term='custom'>Array of parameters that are host application specific.</param>
		/// <seealso class='IDTExtensibility2' />
		public void OnStartupComplete(ref System.Array custom)
		{
			object oMissing = System.Reflection.Missing.Value;
			barLeCTo = applicationObject.CommandBars.Add("LeCTo", Office.MsoBarPosition.msoBarTop, oMissing, true);

			// Captions only: the button pictures go through ResourceUtils, which needs AxHost's
			// picture conversion.
			btnAddLink = AddButton("Links", "Edit the links of the slide", btnAddLink_Click);
			btnAddWeb = AddButton("Webs", "Edit the webs of the slide", btnAddWeb_Click);
			btnAddQuestion = AddButton("Questions", "Edit the questions of the slide", btnAddQuestion_Click);
			btnAddIndex = AddButton("Indices", "Edit the indices of the slide", btnAddIndex_Click);
			btnAddFAQ = AddButton("FAQs", "Edit the FAQs of the slide", btnAddFAQ_Click);
			btnExportContentToAlcFiles = AddButton("Export", "Export the content to .alc files", btnExportContentToAlcFiles_Click);

			barLeCTo.Visible = true;
		}

		private Office.CommandBarButton AddButton(string caption, string tooltip, Office._CommandBarButtonEvents_ClickEventHandler click)
		{
			object oMissing = System.Reflection.Missing.Value;
			Office.CommandBarButton button = (Office.CommandBarButton)barLeCTo.Controls.Add(Office.MsoControlType.msoControlButton, oMissing, oMissing, oMissing, true);
			button.Caption = caption;
			button.TooltipText = tooltip;
			button.Click += click;
			return button;
		}
	}
}
