using System.Windows.Forms;
namespace RalnoTor
{
    partial class ConstantsEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelQuizTitle = new System.Windows.Forms.Label();
            this.labelIndicesTitle = new System.Windows.Forms.Label();
            this.labelSpeakerNotesTitle = new System.Windows.Forms.Label();
            this.labelWebTitle = new System.Windows.Forms.Label();
            this.labelFAQTitle = new System.Windows.Forms.Label();
            this.labelSlideTextTitle = new System.Windows.Forms.Label();
            this.labelLinksTitle = new System.Windows.Forms.Label();
            this.textBoxQuizTitle = new System.Windows.Forms.TextBox();
            this.textBoxIndicesTitle = new System.Windows.Forms.TextBox();
            this.textBoxFAQTitle = new System.Windows.Forms.TextBox();
            this.textBoxWebTitle = new System.Windows.Forms.TextBox();
            this.textBoxSpeakerNotesTitle = new System.Windows.Forms.TextBox();
            this.textBoxSlideTextTitle = new System.Windows.Forms.TextBox();
            this.textBoxLinksTitle = new System.Windows.Forms.TextBox();
            this.groupBoxTitles = new System.Windows.Forms.GroupBox();
            this.groupBoxPresentationInfo = new System.Windows.Forms.GroupBox();
            this.textBoxPresentationTitle = new System.Windows.Forms.TextBox();
            this.labelPresentationTitle = new System.Windows.Forms.Label();
            this.textBoxCompany = new System.Windows.Forms.TextBox();
            this.textBoxAuthor = new System.Windows.Forms.TextBox();
            this.labelCompany = new System.Windows.Forms.Label();
            this.labelAuthor = new System.Windows.Forms.Label();
            this.buttonExport = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelSlidesRange = new System.Windows.Forms.Label();
            this.numericUpDownSlRangeFrom = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSlRangeTo = new System.Windows.Forms.NumericUpDown();
            this.labelSlidesRangeFrom = new System.Windows.Forms.Label();
            this.labelSlidesRangeTo = new System.Windows.Forms.Label();
            this.groupBoxTitles.SuspendLayout();
            this.groupBoxPresentationInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSlRangeFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSlRangeTo)).BeginInit();
            this.SuspendLayout();
            // 
            // labelQuizTitle
            // 
            this.labelQuizTitle.AutoSize = true;
            this.labelQuizTitle.Location = new System.Drawing.Point(15, 27);
            this.labelQuizTitle.Name = "labelQuizTitle";
            this.labelQuizTitle.Size = new System.Drawing.Size(54, 13);
            this.labelQuizTitle.TabIndex = 0;
            this.labelQuizTitle.Text = "Quiz Title:";
            // 
            // labelIndicesTitle
            // 
            this.labelIndicesTitle.AutoSize = true;
            this.labelIndicesTitle.Location = new System.Drawing.Point(15, 58);
            this.labelIndicesTitle.Name = "labelIndicesTitle";
            this.labelIndicesTitle.Size = new System.Drawing.Size(67, 13);
            this.labelIndicesTitle.TabIndex = 1;
            this.labelIndicesTitle.Text = "Indices Title:";
            // 
            // labelSpeakerNotesTitle
            // 
            this.labelSpeakerNotesTitle.AutoSize = true;
            this.labelSpeakerNotesTitle.Location = new System.Drawing.Point(15, 152);
            this.labelSpeakerNotesTitle.Name = "labelSpeakerNotesTitle";
            this.labelSpeakerNotesTitle.Size = new System.Drawing.Size(104, 13);
            this.labelSpeakerNotesTitle.TabIndex = 2;
            this.labelSpeakerNotesTitle.Text = "Speaker Notes Title:";
            // 
            // labelWebTitle
            // 
            this.labelWebTitle.AutoSize = true;
            this.labelWebTitle.Location = new System.Drawing.Point(15, 120);
            this.labelWebTitle.Name = "labelWebTitle";
            this.labelWebTitle.Size = new System.Drawing.Size(56, 13);
            this.labelWebTitle.TabIndex = 3;
            this.labelWebTitle.Text = "Web Title:";
            // 
            // labelFAQTitle
            // 
            this.labelFAQTitle.AutoSize = true;
            this.labelFAQTitle.Location = new System.Drawing.Point(15, 88);
            this.labelFAQTitle.Name = "labelFAQTitle";
            this.labelFAQTitle.Size = new System.Drawing.Size(54, 13);
            this.labelFAQTitle.TabIndex = 4;
            this.labelFAQTitle.Text = "FAQ Title:";
            // 
            // labelSlideTextTitle
            // 
            this.labelSlideTextTitle.AutoSize = true;
            this.labelSlideTextTitle.Location = new System.Drawing.Point(15, 184);
            this.labelSlideTextTitle.Name = "labelSlideTextTitle";
            this.labelSlideTextTitle.Size = new System.Drawing.Size(80, 13);
            this.labelSlideTextTitle.TabIndex = 5;
            this.labelSlideTextTitle.Text = "Slide Text Title:";
            // 
            // labelLinksTitle
            // 
            this.labelLinksTitle.AutoSize = true;
            this.labelLinksTitle.Location = new System.Drawing.Point(15, 214);
            this.labelLinksTitle.Name = "labelLinksTitle";
            this.labelLinksTitle.Size = new System.Drawing.Size(58, 13);
            this.labelLinksTitle.TabIndex = 6;
            this.labelLinksTitle.Text = "Links Title:";
            // 
            // textBoxQuizTitle
            // 
            this.textBoxQuizTitle.Location = new System.Drawing.Point(126, 24);
            this.textBoxQuizTitle.Name = "textBoxQuizTitle";
            this.textBoxQuizTitle.Size = new System.Drawing.Size(157, 20);
            this.textBoxQuizTitle.TabIndex = 7;
            // 
            // textBoxIndicesTitle
            // 
            this.textBoxIndicesTitle.Location = new System.Drawing.Point(126, 55);
            this.textBoxIndicesTitle.Name = "textBoxIndicesTitle";
            this.textBoxIndicesTitle.Size = new System.Drawing.Size(157, 20);
            this.textBoxIndicesTitle.TabIndex = 8;
            // 
            // textBoxFAQTitle
            // 
            this.textBoxFAQTitle.Location = new System.Drawing.Point(126, 88);
            this.textBoxFAQTitle.Name = "textBoxFAQTitle";
            this.textBoxFAQTitle.Size = new System.Drawing.Size(157, 20);
            this.textBoxFAQTitle.TabIndex = 9;
            // 
            // textBoxWebTitle
            // 
            this.textBoxWebTitle.Location = new System.Drawing.Point(126, 120);
            this.textBoxWebTitle.Name = "textBoxWebTitle";
            this.textBoxWebTitle.Size = new System.Drawing.Size(157, 20);
            this.textBoxWebTitle.TabIndex = 10;
            // 
            // textBoxSpeakerNotesTitle
            // 
            this.textBoxSpeakerNotesTitle.Location = new System.Drawing.Point(126, 152);
            this.textBoxSpeakerNotesTitle.Name = "textBoxSpeakerNotesTitle";
            this.textBoxSpeakerNotesTitle.Size = new System.Drawing.Size(157, 20);
            this.textBoxSpeakerNotesTitle.TabIndex = 11;
            // 
            // textBoxSlideTextTitle
            // 
            this.textBoxSlideTextTitle.Location = new System.Drawing.Point(126, 181);
            this.textBoxSlideTextTitle.Name = "textBoxSlideTextTitle";
            this.textBoxSlideTextTitle.Size = new System.Drawing.Size(157, 20);
            this.textBoxSlideTextTitle.TabIndex = 12;
            // 
            // textBoxLinksTitle
            // 
            this.textBoxLinksTitle.Location = new System.Drawing.Point(126, 211);
            this.textBoxLinksTitle.Name = "textBoxLinksTitle";
            this.textBoxLinksTitle.Size = new System.Drawing.Size(157, 20);
            this.textBoxLinksTitle.TabIndex = 13;
            // 
            // groupBoxTitles
            // 
            this.groupBoxTitles.Controls.Add(this.labelQuizTitle);
            this.groupBoxTitles.Controls.Add(this.textBoxLinksTitle);
            this.groupBoxTitles.Controls.Add(this.textBoxQuizTitle);
            this.groupBoxTitles.Controls.Add(this.labelIndicesTitle);
            this.groupBoxTitles.Controls.Add(this.labelLinksTitle);
            this.groupBoxTitles.Controls.Add(this.textBoxSlideTextTitle);
            this.groupBoxTitles.Controls.Add(this.textBoxIndicesTitle);
            this.groupBoxTitles.Controls.Add(this.labelSpeakerNotesTitle);
            this.groupBoxTitles.Controls.Add(this.labelSlideTextTitle);
            this.groupBoxTitles.Controls.Add(this.textBoxSpeakerNotesTitle);
            this.groupBoxTitles.Controls.Add(this.textBoxFAQTitle);
            this.groupBoxTitles.Controls.Add(this.labelWebTitle);
            this.groupBoxTitles.Controls.Add(this.labelFAQTitle);
            this.groupBoxTitles.Controls.Add(this.textBoxWebTitle);
            this.groupBoxTitles.Location = new System.Drawing.Point(12, 12);
            this.groupBoxTitles.Name = "groupBoxTitles";
            this.groupBoxTitles.Size = new System.Drawing.Size(299, 249);
            this.groupBoxTitles.TabIndex = 15;
            this.groupBoxTitles.TabStop = false;
            this.groupBoxTitles.Text = "ALC Titles";
            // 
            // groupBoxPresentationInfo
            // 
            this.groupBoxPresentationInfo.Controls.Add(this.labelSlidesRangeTo);
            this.groupBoxPresentationInfo.Controls.Add(this.labelSlidesRangeFrom);
            this.groupBoxPresentationInfo.Controls.Add(this.numericUpDownSlRangeTo);
            this.groupBoxPresentationInfo.Controls.Add(this.numericUpDownSlRangeFrom);
            this.groupBoxPresentationInfo.Controls.Add(this.labelSlidesRange);
            this.groupBoxPresentationInfo.Controls.Add(this.textBoxPresentationTitle);
            this.groupBoxPresentationInfo.Controls.Add(this.labelPresentationTitle);
            this.groupBoxPresentationInfo.Controls.Add(this.textBoxCompany);
            this.groupBoxPresentationInfo.Controls.Add(this.textBoxAuthor);
            this.groupBoxPresentationInfo.Controls.Add(this.labelCompany);
            this.groupBoxPresentationInfo.Controls.Add(this.labelAuthor);
            this.groupBoxPresentationInfo.Location = new System.Drawing.Point(12, 268);
            this.groupBoxPresentationInfo.Name = "groupBoxPresentationInfo";
            this.groupBoxPresentationInfo.Size = new System.Drawing.Size(299, 191);
            this.groupBoxPresentationInfo.TabIndex = 16;
            this.groupBoxPresentationInfo.TabStop = false;
            this.groupBoxPresentationInfo.Text = "Presentation Information";
            // 
            // textBoxPresentationTitle
            // 
            this.textBoxPresentationTitle.Location = new System.Drawing.Point(126, 64);
            this.textBoxPresentationTitle.Name = "textBoxPresentationTitle";
            this.textBoxPresentationTitle.Size = new System.Drawing.Size(157, 20);
            this.textBoxPresentationTitle.TabIndex = 18;
            // 
            // labelPresentationTitle
            // 
            this.labelPresentationTitle.AutoSize = true;
            this.labelPresentationTitle.Location = new System.Drawing.Point(15, 67);
            this.labelPresentationTitle.Name = "labelPresentationTitle";
            this.labelPresentationTitle.Size = new System.Drawing.Size(92, 13);
            this.labelPresentationTitle.TabIndex = 17;
            this.labelPresentationTitle.Text = "Presentation Title:";
            // 
            // textBoxCompany
            // 
            this.textBoxCompany.Location = new System.Drawing.Point(126, 124);
            this.textBoxCompany.Name = "textBoxCompany";
            this.textBoxCompany.Size = new System.Drawing.Size(157, 20);
            this.textBoxCompany.TabIndex = 16;
            // 
            // textBoxAuthor
            // 
            this.textBoxAuthor.Location = new System.Drawing.Point(126, 95);
            this.textBoxAuthor.Name = "textBoxAuthor";
            this.textBoxAuthor.Size = new System.Drawing.Size(157, 20);
            this.textBoxAuthor.TabIndex = 14;
            // 
            // labelCompany
            // 
            this.labelCompany.AutoSize = true;
            this.labelCompany.Location = new System.Drawing.Point(15, 127);
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.Size = new System.Drawing.Size(54, 13);
            this.labelCompany.TabIndex = 15;
            this.labelCompany.Text = "Company:";
            // 
            // labelAuthor
            // 
            this.labelAuthor.AutoSize = true;
            this.labelAuthor.Location = new System.Drawing.Point(15, 98);
            this.labelAuthor.Name = "labelAuthor";
            this.labelAuthor.Size = new System.Drawing.Size(41, 13);
            this.labelAuthor.TabIndex = 14;
            this.labelAuthor.Text = "Author:";
            // 
            // buttonExport
            // 
            this.buttonExport.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonExport.Location = new System.Drawing.Point(236, 474);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Size = new System.Drawing.Size(75, 23);
            this.buttonExport.TabIndex = 17;
            this.buttonExport.Text = "Export";
            this.buttonExport.UseVisualStyleBackColor = true;
            this.buttonExport.Click += new System.EventHandler(this.buttonExport_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(138, 474);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 18;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelSlidesRange
            // 
            this.labelSlidesRange.AutoSize = true;
            this.labelSlidesRange.Location = new System.Drawing.Point(15, 34);
            this.labelSlidesRange.Name = "labelSlidesRange";
            this.labelSlidesRange.Size = new System.Drawing.Size(73, 13);
            this.labelSlidesRange.TabIndex = 19;
            this.labelSlidesRange.Text = "Slides Range:";
            // 
            // numericUpDownSlRangeFrom
            // 
            this.numericUpDownSlRangeFrom.Location = new System.Drawing.Point(162, 32);
            this.numericUpDownSlRangeFrom.Name = "numericUpDownSlRangeFrom";
            this.numericUpDownSlRangeFrom.Size = new System.Drawing.Size(39, 20);
            this.numericUpDownSlRangeFrom.TabIndex = 20;
            // 
            // numericUpDownSlRangeTo
            // 
            this.numericUpDownSlRangeTo.Location = new System.Drawing.Point(244, 32);
            this.numericUpDownSlRangeTo.Name = "numericUpDownSlRangeTo";
            this.numericUpDownSlRangeTo.Size = new System.Drawing.Size(39, 20);
            this.numericUpDownSlRangeTo.TabIndex = 21;
            // 
            // labelSlidesRangeFrom
            // 
            this.labelSlidesRangeFrom.AutoSize = true;
            this.labelSlidesRangeFrom.Location = new System.Drawing.Point(123, 34);
            this.labelSlidesRangeFrom.Name = "labelSlidesRangeFrom";
            this.labelSlidesRangeFrom.Size = new System.Drawing.Size(33, 13);
            this.labelSlidesRangeFrom.TabIndex = 22;
            this.labelSlidesRangeFrom.Text = "From:";
            // 
            // labelSlidesRangeTo
            // 
            this.labelSlidesRangeTo.AutoSize = true;
            this.labelSlidesRangeTo.Location = new System.Drawing.Point(215, 34);
            this.labelSlidesRangeTo.Name = "labelSlidesRangeTo";
            this.labelSlidesRangeTo.Size = new System.Drawing.Size(23, 13);
            this.labelSlidesRangeTo.TabIndex = 23;
            this.labelSlidesRangeTo.Text = "To:";
            // 
            // ConstantsEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(328, 509);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonExport);
            this.Controls.Add(this.groupBoxPresentationInfo);
            this.Controls.Add(this.groupBoxTitles);
            this.Name = "ConstantsEditor";
            this.Text = "LeCTo ALC Configuration";
            this.groupBoxTitles.ResumeLayout(false);
            this.groupBoxTitles.PerformLayout();
            this.groupBoxPresentationInfo.ResumeLayout(false);
            this.groupBoxPresentationInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSlRangeFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSlRangeTo)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Label labelQuizTitle;
        private Label labelIndicesTitle;
        private Label labelSpeakerNotesTitle;
        private Label labelWebTitle;
        private Label labelFAQTitle;
        private Label labelSlideTextTitle;
        private Label labelLinksTitle;
        private TextBox textBoxQuizTitle;
        private TextBox textBoxIndicesTitle;
        private TextBox textBoxFAQTitle;
        private TextBox textBoxWebTitle;
        private TextBox textBoxSpeakerNotesTitle;
        private TextBox textBoxSlideTextTitle;
        private TextBox textBoxLinksTitle;
        private GroupBox groupBoxTitles;
        private GroupBox groupBoxPresentationInfo;
        private TextBox textBoxCompany;
        private TextBox textBoxAuthor;
        private Label labelCompany;
        private Label labelAuthor;
        private Button buttonExport;
        private Button buttonCancel;
        private TextBox textBoxPresentationTitle;
        private Label labelPresentationTitle;
        private Label labelSlidesRangeTo;
        private Label labelSlidesRangeFrom;
        private NumericUpDown numericUpDownSlRangeTo;
        private NumericUpDown numericUpDownSlRangeFrom;
        private Label labelSlidesRange;
    }
}
