namespace Evsafen.GUI {
	partial class SlideInfo {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlideInfo));
			this.tabCategories = new System.Windows.Forms.TabControl();
			this.tabLinks = new PullApartTabDemo.PullApartTabPage();
			this.linksList = new System.Windows.Forms.ListBox();
			this.tabQuestions = new PullApartTabDemo.PullApartTabPage();
			this.questionTree = new QuestionTree();
			this.tabNotes = new PullApartTabDemo.PullApartTabPage();
			this.notesTextBox = new System.Windows.Forms.RichTextBox();
			this.tabUserAnn = new PullApartTabDemo.PullApartTabPage();
			this.paneUserAnn = new System.Windows.Forms.Panel();
			this.tbUAFileName = new System.Windows.Forms.TextBox();
			this.rtbAnnotationsText = new System.Windows.Forms.RichTextBox();
			this.tbTitleUA = new System.Windows.Forms.TextBox();
			this.btnImportUA = new System.Windows.Forms.Button();
			this.btnSaveUA = new System.Windows.Forms.Button();
			this.tabFAQs = new PullApartTabDemo.PullApartTabPage();
			this.faqsList = new System.Windows.Forms.ListBox();
			this.toolTip_faq = new System.Windows.Forms.ToolTip(this.components);
			this.tabCategories.SuspendLayout();
			this.tabLinks.SuspendLayout();
			this.tabQuestions.SuspendLayout();
			this.tabNotes.SuspendLayout();
			this.tabUserAnn.SuspendLayout();
			this.paneUserAnn.SuspendLayout();
			this.tabFAQs.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabCategories
			// 
			this.tabCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tabCategories.Controls.Add(this.tabLinks);
			this.tabCategories.Controls.Add(this.tabQuestions);
			this.tabCategories.Controls.Add(this.tabNotes);
			this.tabCategories.Controls.Add(this.tabUserAnn);
			this.tabCategories.Controls.Add(this.tabFAQs);
			this.tabCategories.Location = new System.Drawing.Point(12, 12);
			this.tabCategories.Name = "tabCategories";
			this.tabCategories.SelectedIndex = 0;
			this.tabCategories.Size = new System.Drawing.Size(299, 409);
			this.tabCategories.TabIndex = 1;
			// 
			// tabLinks
			// 
			this.tabLinks.Controls.Add(this.linksList);
			this.tabLinks.Location = new System.Drawing.Point(4, 22);
			this.tabLinks.Name = "tabLinks";
			this.tabLinks.Size = new System.Drawing.Size(291, 383);
			this.tabLinks.TabIndex = 2;
			this.tabLinks.TabMode = PullApartTabDemo.TabMode.Dock;
			this.tabLinks.Text = "Links";
			this.tabLinks.UseVisualStyleBackColor = true;
			// 
			// linksList
			// 
			this.linksList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.linksList.FormattingEnabled = true;
			this.linksList.IntegralHeight = false;
			this.linksList.Location = new System.Drawing.Point(6, 6);
			this.linksList.Name = "linksList";
			this.linksList.Size = new System.Drawing.Size(277, 369);
			this.linksList.Sorted = true;
			this.linksList.TabIndex = 1;
			// 
			// tabQuestions
			// 
			this.tabQuestions.Controls.Add(this.questionTree);
			this.tabQuestions.Location = new System.Drawing.Point(4, 22);
			this.tabQuestions.Name = "tabQuestions";
			this.tabQuestions.Size = new System.Drawing.Size(288, 379);
			this.tabQuestions.TabIndex = 3;
			this.tabQuestions.TabMode = PullApartTabDemo.TabMode.Dock;
			this.tabQuestions.Text = "Quiz";
			this.tabQuestions.UseVisualStyleBackColor = true;
			// 
			// questionTree
			// 
			this.questionTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.questionTree.Location = new System.Drawing.Point(6, 6);
			this.questionTree.Name = "questionTree";
			this.questionTree.Size = new System.Drawing.Size(268, 357);
			this.questionTree.TabIndex = 0;
			// 
			// tabNotes
			// 
			this.tabNotes.Controls.Add(this.notesTextBox);
			this.tabNotes.Location = new System.Drawing.Point(4, 22);
			this.tabNotes.Name = "tabNotes";
			this.tabNotes.Padding = new System.Windows.Forms.Padding(3);
			this.tabNotes.Size = new System.Drawing.Size(288, 379);
			this.tabNotes.TabIndex = 4;
			this.tabNotes.TabMode = PullApartTabDemo.TabMode.Dock;
			this.tabNotes.Text = "Speaker notes";
			this.tabNotes.UseVisualStyleBackColor = true;
			// 
			// notesTextBox
			// 
			this.notesTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.notesTextBox.Location = new System.Drawing.Point(0, 4);
			this.notesTextBox.Name = "notesTextBox";
			this.notesTextBox.ReadOnly = true;
			this.notesTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.notesTextBox.Size = new System.Drawing.Size(286, 374);
			this.notesTextBox.TabIndex = 1;
			this.notesTextBox.Text = "";
			// 
			// tabUserAnn
			// 
			this.tabUserAnn.Controls.Add(this.paneUserAnn);
			this.tabUserAnn.Location = new System.Drawing.Point(4, 22);
			this.tabUserAnn.Name = "tabUserAnn";
			this.tabUserAnn.Padding = new System.Windows.Forms.Padding(3);
			this.tabUserAnn.Size = new System.Drawing.Size(288, 379);
			this.tabUserAnn.TabIndex = 5;
			this.tabUserAnn.TabMode = PullApartTabDemo.TabMode.Dock;
			this.tabUserAnn.Text = "User notes";
			this.tabUserAnn.UseVisualStyleBackColor = true;
			// 
			// paneUserAnn
			// 
			this.paneUserAnn.Controls.Add(this.tbUAFileName);
			this.paneUserAnn.Controls.Add(this.rtbAnnotationsText);
			this.paneUserAnn.Controls.Add(this.tbTitleUA);
			this.paneUserAnn.Controls.Add(this.btnImportUA);
			this.paneUserAnn.Controls.Add(this.btnSaveUA);
			this.paneUserAnn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneUserAnn.Location = new System.Drawing.Point(3, 3);
			this.paneUserAnn.Name = "paneUserAnn";
			this.paneUserAnn.Size = new System.Drawing.Size(282, 373);
			this.paneUserAnn.TabIndex = 0;
			// 
			// tbUAFileName
			// 
			this.tbUAFileName.Location = new System.Drawing.Point(53, 6);
			this.tbUAFileName.Name = "tbUAFileName";
			this.tbUAFileName.Size = new System.Drawing.Size(110, 20);
			this.tbUAFileName.TabIndex = 4;
			this.tbUAFileName.Text = "File name";
			// 
			// rtbAnnotationsText
			// 
			this.rtbAnnotationsText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.rtbAnnotationsText.Location = new System.Drawing.Point(3, 47);
			this.rtbAnnotationsText.Name = "rtbAnnotationsText";
			this.rtbAnnotationsText.Size = new System.Drawing.Size(276, 325);
			this.rtbAnnotationsText.TabIndex = 3;
			this.rtbAnnotationsText.Text = "";
			this.rtbAnnotationsText.TextChanged += new System.EventHandler(this.rtbAnnotationsText_TextChanged);
			// 
			// tbTitleUA
			// 
			this.tbTitleUA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tbTitleUA.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.tbTitleUA.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tbTitleUA.ForeColor = System.Drawing.SystemColors.MenuHighlight;
			this.tbTitleUA.Location = new System.Drawing.Point(3, 32);
			this.tbTitleUA.Name = "tbTitleUA";
			this.tbTitleUA.ReadOnly = true;
			this.tbTitleUA.Size = new System.Drawing.Size(276, 13);
			this.tbTitleUA.TabIndex = 2;
			this.tbTitleUA.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// btnImportUA
			// 
			this.btnImportUA.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnImportUA.Location = new System.Drawing.Point(199, 3);
			this.btnImportUA.Name = "btnImportUA";
			this.btnImportUA.Size = new System.Drawing.Size(48, 23);
			this.btnImportUA.TabIndex = 1;
			this.btnImportUA.Text = "Import";
			this.btnImportUA.UseVisualStyleBackColor = true;
			this.btnImportUA.Click += new System.EventHandler(this.btnImportUA_Click);
			// 
			// btnSaveUA
			// 
			this.btnSaveUA.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnSaveUA.Location = new System.Drawing.Point(3, 3);
			this.btnSaveUA.Name = "btnSaveUA";
			this.btnSaveUA.Size = new System.Drawing.Size(44, 23);
			this.btnSaveUA.TabIndex = 0;
			this.btnSaveUA.Text = "Save";
			this.btnSaveUA.UseVisualStyleBackColor = true;
			this.btnSaveUA.Click += new System.EventHandler(this.btnSaveUA_Click);
			// 
			// tabFAQs
			// 
			this.tabFAQs.Controls.Add(this.faqsList);
			this.tabFAQs.Location = new System.Drawing.Point(4, 22);
			this.tabFAQs.Name = "tabFAQs";
			this.tabFAQs.Padding = new System.Windows.Forms.Padding(3);
			this.tabFAQs.Size = new System.Drawing.Size(288, 379);
			this.tabFAQs.TabIndex = 6;
			this.tabFAQs.TabMode = PullApartTabDemo.TabMode.Dock;
			this.tabFAQs.Text = "FAQs";
			this.tabFAQs.UseVisualStyleBackColor = true;
			// 
			// faqsList
			// 
			this.faqsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.faqsList.FormattingEnabled = true;
			this.faqsList.IntegralHeight = false;
			this.faqsList.Location = new System.Drawing.Point(7, 7);
			this.faqsList.Name = "faqsList";
			this.faqsList.Size = new System.Drawing.Size(268, 357);
			this.faqsList.Sorted = true;
			this.faqsList.TabIndex = 2;
			// 
			// SlideInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(323, 442);
			this.Controls.Add(this.tabCategories);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SlideInfo";
			this.Text = "SlideInfo";
			this.tabCategories.ResumeLayout(false);
			this.tabLinks.ResumeLayout(false);
			this.tabQuestions.ResumeLayout(false);
			this.tabNotes.ResumeLayout(false);
			this.tabUserAnn.ResumeLayout(false);
			this.paneUserAnn.ResumeLayout(false);
			this.paneUserAnn.PerformLayout();
			this.tabFAQs.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl tabCategories;
		private PullApartTabDemo.PullApartTabPage tabLinks;
		private System.Windows.Forms.ListBox linksList;
		private QuestionTree questionTree;
		private PullApartTabDemo.PullApartTabPage tabQuestions;
		private PullApartTabDemo.PullApartTabPage tabNotes;
		private System.Windows.Forms.RichTextBox notesTextBox;
		private PullApartTabDemo.PullApartTabPage tabUserAnn;
		private System.Windows.Forms.Panel paneUserAnn;
		private System.Windows.Forms.Button btnImportUA;
		private System.Windows.Forms.Button btnSaveUA;
		private System.Windows.Forms.TextBox tbTitleUA;
		private System.Windows.Forms.RichTextBox rtbAnnotationsText;
		private System.Windows.Forms.TextBox tbUAFileName;
		private PullApartTabDemo.PullApartTabPage tabFAQs;
		private System.Windows.Forms.ListBox faqsList;
		private System.Windows.Forms.ToolTip toolTip_faq;
	}
}
