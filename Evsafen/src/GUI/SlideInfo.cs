using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using Evsafen;

namespace Evsafen.GUI {
	public partial class SlideInfo: Form {
		public event System.EventHandler PauseForQuestions;
		public event System.EventHandler UnpauseForQuestions;

		private Slide slide;
		private string userAnnotationString;
		private string filePath;

		public SlideInfo() {
			InitializeComponent();
			btnSaveUA.Visible = true;
			btnImportUA.Visible = true;
			tbTitleUA.Visible = true;
			rtbAnnotationsText.Visible = true;

			// Hovering the window's controls raises PauseForQuestions and leaving raises
			// UnpauseForQuestions, so the host can pause playback while the user reads.
			questionTree.MouseEnter += this.control_MouseEnter;
			questionTree.MouseLeave += this.control_MouseLeave;
			paneUserAnn.MouseEnter += this.control_MouseEnter;
			btnImportUA.MouseEnter += this.control_MouseEnter;
			btnSaveUA.MouseEnter += this.control_MouseEnter;
			rtbAnnotationsText.MouseEnter += this.control_MouseEnter;
			tbTitleUA.MouseEnter += this.control_MouseEnter;
			tbUAFileName.MouseEnter += this.control_MouseEnter;
			MouseLeave += this.control_MouseLeave;

			// init callbacks for doubleclick events
			linksList.DoubleClick += this.linksList_DoubleClick;
			faqsList.DoubleClick += this.faqsList_DoubleClick;

			faqsList.MouseEnter += this.control_MouseEnter;

			faqsList.MouseMove += this.faqsList_OnMouseMove;
		}

		// Pokaze tooltip z internetne povezave, ki so okrajsane v tab ketarici
		private void faqsList_OnMouseMove(object sender, MouseEventArgs e) {
			string s = "";
			int index = faqsList.IndexFromPoint(e.Location);
			if ((index >= 0) && (index < faqsList.Items.Count)) {
				FAQ faq = (FAQ) faqsList.Items[index];
				if (faq != null) {
					Uri uri = null;
					// A malformed URI leaves uri null, so the tooltip shows the raw text instead
					// of failing.
					try {uri = new Uri(faq.Uri);} catch { }
					s = (uri != null && uri.IsFile) ? "Double click to start answer as external source" : faq.Uri;
				}
			}
			this.toolTip_faq.SetToolTip(faqsList, s);
		}

		private void control_MouseLeave(object sender, EventArgs e) {
			if (UnpauseForQuestions != null) UnpauseForQuestions(sender, e);
		}

		private void control_MouseEnter(object sender, EventArgs e) {
			if (PauseForQuestions != null) PauseForQuestions(sender, e);
		}

		private void linksList_DoubleClick(object sender, EventArgs e) {
			Link link = (Link) linksList.SelectedItem;
			if (link != null) link.Present();
		}


		private void faqsList_DoubleClick(object sender, EventArgs e) {
			FAQ faq =  (FAQ) faqsList.SelectedItem;
			if (faq != null) {
				Uri uri = null;
				try {uri = new Uri(faq.Uri);} catch { }				
				// Only entries whose Uri parses are presented; others ignore the double click.
				if (uri != null)
					faq.Present();
			}
		}

		/// <summary>
		/// Slide to be displayed.
		/// </summary>
		public Slide Slide {
			get { return slide; }
			set {
				slide = value;
				linksList.Items.Clear();
				questionTree.Clear();
				notesTextBox.Clear();
				faqsList.Items.Clear();
				if (slide != null) {
					linksList.Items.AddRange(slide.links.ToArray());

					foreach (Question question in slide.questions) {
						questionTree.AddQuestion(question);
					}

					if (slide.title != null) notesTextBox.Text = slide.title;
					// Speaker notes, when present, replace the title just written, so the title
					// shows only for slides without notes.
					if (slide.speakerNotes != null) notesTextBox.Text = slide.speakerNotes;

					faqsList.Items.AddRange(slide.faqs.ToArray());

					// Setting the text below fires TextChanged, which saves annotations for the
					// new slide, so its own note is read before the box changes.
					tbTitleUA.Text = slide.title;
					UserAnnotation annotation = UserAnnotationManager.getUserAnnByKey(slide.id);
					rtbAnnotationsText.Text = annotation != null ? annotation.Text : "";
				}
			}
		}

		protected override void WndProc(ref Message m) {
			const int WM_SYSCOMMAND = 0x0112;
			const int SC_CLOSE = 0xF060;

			switch (m.Msg) {
				case WM_SYSCOMMAND:
					int command = m.WParam.ToInt32();
					// Closing the window only hides it, so the form and its state survive for
					// reuse.
					if (command == SC_CLOSE) {
						m.Result = IntPtr.Zero;
						this.Visible = false;
						return;
					}
					break;
			}
			base.WndProc(ref m);
		}


		/// <summary>
		/// Poslje pot do distribucijske mape, na podlagi katere se v pravo mapo shrani oz. prebere lasten anootation file
		/// </summary>
		/// <param name="path"></param>
		public void sendFilePath(string path){

			//odrezi vse za /Published/ in dobi pot do distribucijske mape
			int index = path.IndexOf("Published");
			// Throws if the path has no "Published", since IndexOf returns -1.
			filePath = path.Remove(index);
		}

		/// <summary>
		/// Tekst v labeli naslova lastnega izpisa je lahko spreminjat, to je ime, ki ga bo dobila tudi annot. datoteka.
		/// </summary>
		private void saveUserAnnotations() {
			// Stores this slide's text and rewrites the whole file named by the file-name box; the
			// name is locked afterwards.
			userAnnotationString = rtbAnnotationsText.Text;
			UserAnnotationManager.addUserAnnotation(slide.id, userAnnotationString);
			UserAnnotationManager.writeAnnotationsToFile(filePath + tbUAFileName.Text + ".lua");
			tbUAFileName.ReadOnly = true;

		}

		private void btnSaveUA_Click(object sender, EventArgs e) {
			saveUserAnnotations();
		}

		private void btnImportUA_Click(object sender, EventArgs e) {
			
			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.Title = "Import user annotation file";
			fileDialog.Filter = "User annotation files|*lua";
			fileDialog.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)+ "\\My Lectures";

			if (fileDialog.ShowDialog() == DialogResult.OK) {
				UserAnnotationManager.readFromFile(fileDialog.FileName.ToString());
				string ime = fileDialog.SafeFileName;
				int index = ime.IndexOf('.');             
				// Keeps only the part before the first dot, so "my.notes.lua" gives "my"; a name
				// with no dot is kept whole.
				tbUAFileName.Text = index < 0 ? ime : ime.Remove(index);

				if (UnpauseForQuestions != null) UnpauseForQuestions(sender, e);
			}
			fileDialog.Dispose();
		}

		/// <summary>
		/// Saves on every keystroke, writing the file each time.
		/// </summary>
		private void rtbAnnotationsText_TextChanged(object sender, EventArgs e) {
			saveUserAnnotations();
		}

	}
}
