/*
 * Shows one lecture in tabs: general details, slide and keyword trees, links, all questions, a
 * random quiz, and a permuted index. Assigning the Lecture property clears and refills the trees
 * and lists from every slide of every presentation, then builds the quiz and fills the detail
 * labels. Slide, keyword and index selections are passed on through the Navigate event as a time
 * value. Pointing at either question tree raises PauseForQuestions, and leaving it raises
 * UnpauseForQuestions. The index list is empty until "Update index" builds it, which also enables
 * the filter and refresh controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PullApartTabDemo;

namespace Evsafen.GUI
{
    /// <summary>
    /// Summary description for LectureInfo.
    /// </summary>
    public class LectureInfo : System.Windows.Forms.Form
    {

        /// <summary>
        /// Designer container, released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PullApartTabDemo.PullApartTabPage tabQuiz;
        private Button btnReselect;
        private QuestionTree quizTree;
        private PullApartTabDemo.PullApartTabPage tabQuestions;
        private QuestionTree questionTree;
        private PullApartTabDemo.PullApartTabPage tabLinks;
        private System.Windows.Forms.ListBox linksList;
        private PullApartTabDemo.PullApartTabPage tabIndex;
        private NavigationTree indexTree;
        private PullApartTabDemo.PullApartTabPage tabSlides;
        private NavigationTree slideTree;
        private PullApartTabDemo.PullApartTabPage tabGeneral;
        private TabControl tabCategories;
        private Label lbLecturerFixed;
        private Label lbLecTitle;
        private Label lbLecTitleFixed;
        private Label lbLecturer;
        private Label lbInstitution;
        private Label lbInstitutionFixed;
        private Label lbDate;
        private Label lbDateFixed;
        private Label lbLocation;
        private Label lbLocationFixed;
        private TabPage tabPermutedIndex;
        private Button buttIndex;
        private ListBox permIndexLB;
        private Button buttOptions;

        /// <summary>
        /// Raised with the tree as sender when the pointer enters quizTree or questionTree;
        /// UnpauseForQuestions is raised when it leaves.
        /// </summary>
        public event EventHandler PauseForQuestions;
        public event EventHandler UnpauseForQuestions; 

        private Lecture lecture;
        private Button buttRefresh;
        private TextBox tbFilter;
        private Label lblFilter;
        private Button buttFilter;
        /// <summary>
        /// Unfiltered index built by buttIndex_Click and kept so Refresh can restore it after a
        /// filter; null until the first build.
        /// </summary>
        private List<PermIndexItem> indexItems;
        
        
        public LectureInfo()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // The setter's body runs only for a non-null lecture, so the labels keep their "-"
            // text and the trees stay empty.
            this.Lecture = null;
            this.indexTree.Navigate += new NavigateHandler(indexTree_Navigate);
            this.slideTree.Navigate += new NavigateHandler(slideTree_Navigate);
            this.linksList.DoubleClick += new EventHandler(linksList_DoubleClick);
            this.quizTree.MouseEnter += new EventHandler(control_MouseEnter);
            this.quizTree.MouseLeave += new EventHandler(control_MouseLeave);
            this.questionTree.MouseEnter += new EventHandler(control_MouseEnter);
            this.questionTree.MouseLeave += new EventHandler(control_MouseLeave);

            // Owner drawing hands every row to permIndexLB_DrawItem, and the fixed mode gives all
            // rows the same height.
            permIndexLB.DrawMode = DrawMode.OwnerDrawFixed;
        }

        private void control_MouseLeave(object sender, EventArgs e)
        {
            if (UnpauseForQuestions != null)
                UnpauseForQuestions(sender, e);
        }

        private void control_MouseEnter(object sender, EventArgs e)
        {
            if (PauseForQuestions != null)
                PauseForQuestions(sender, e);
        }

        private void linksList_DoubleClick(object sender, EventArgs e)
        {
            // Items in this list come only from slide links, so the cast holds; SelectedItem is
            // null when nothing is selected.
            Link l = (Link) linksList.SelectedItem;
            if (l != null)
                l.Present();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LectureInfo));
            this.tabCategories = new System.Windows.Forms.TabControl();
            this.tabGeneral = new PullApartTabDemo.PullApartTabPage();
            this.lbDate = new System.Windows.Forms.Label();
            this.lbLocation = new System.Windows.Forms.Label();
            this.lbDateFixed = new System.Windows.Forms.Label();
            this.lbInstitution = new System.Windows.Forms.Label();
            this.lbLocationFixed = new System.Windows.Forms.Label();
            this.lbLecturer = new System.Windows.Forms.Label();
            this.lbInstitutionFixed = new System.Windows.Forms.Label();
            this.lbLecTitle = new System.Windows.Forms.Label();
            this.lbLecturerFixed = new System.Windows.Forms.Label();
            this.lbLecTitleFixed = new System.Windows.Forms.Label();
            this.tabSlides = new PullApartTabDemo.PullApartTabPage();
            this.slideTree = new NavigationTree();
            this.tabIndex = new PullApartTabDemo.PullApartTabPage();
            this.indexTree = new NavigationTree();
            this.tabLinks = new PullApartTabDemo.PullApartTabPage();
            this.linksList = new System.Windows.Forms.ListBox();
            this.tabQuestions = new PullApartTabDemo.PullApartTabPage();
            this.questionTree = new QuestionTree();
            this.tabQuiz = new PullApartTabDemo.PullApartTabPage();
            this.btnReselect = new System.Windows.Forms.Button();
            this.quizTree = new QuestionTree();
            this.tabPermutedIndex = new System.Windows.Forms.TabPage();
            this.lblFilter = new System.Windows.Forms.Label();
            this.buttFilter = new System.Windows.Forms.Button();
            this.tbFilter = new System.Windows.Forms.TextBox();
            this.buttRefresh = new System.Windows.Forms.Button();
            this.buttOptions = new System.Windows.Forms.Button();
            this.permIndexLB = new System.Windows.Forms.ListBox();
            this.buttIndex = new System.Windows.Forms.Button();
            this.tabCategories.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabSlides.SuspendLayout();
            this.tabIndex.SuspendLayout();
            this.tabLinks.SuspendLayout();
            this.tabQuestions.SuspendLayout();
            this.tabQuiz.SuspendLayout();
            this.tabPermutedIndex.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabCategories
            // 
            this.tabCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabCategories.Controls.Add(this.tabGeneral);
            this.tabCategories.Controls.Add(this.tabSlides);
            this.tabCategories.Controls.Add(this.tabIndex);
            this.tabCategories.Controls.Add(this.tabLinks);
            this.tabCategories.Controls.Add(this.tabQuestions);
            this.tabCategories.Controls.Add(this.tabQuiz);
            this.tabCategories.Controls.Add(this.tabPermutedIndex);
            this.tabCategories.Location = new System.Drawing.Point(12, 12);
            this.tabCategories.Name = "tabCategories";
            this.tabCategories.SelectedIndex = 0;
            this.tabCategories.Size = new System.Drawing.Size(329, 445);
            this.tabCategories.TabIndex = 0;
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.lbDate);
            this.tabGeneral.Controls.Add(this.lbLocation);
            this.tabGeneral.Controls.Add(this.lbDateFixed);
            this.tabGeneral.Controls.Add(this.lbInstitution);
            this.tabGeneral.Controls.Add(this.lbLocationFixed);
            this.tabGeneral.Controls.Add(this.lbLecturer);
            this.tabGeneral.Controls.Add(this.lbInstitutionFixed);
            this.tabGeneral.Controls.Add(this.lbLecTitle);
            this.tabGeneral.Controls.Add(this.lbLecturerFixed);
            this.tabGeneral.Controls.Add(this.lbLecTitleFixed);
            this.tabGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneral.Size = new System.Drawing.Size(321, 419);
            this.tabGeneral.TabIndex = 5;
            this.tabGeneral.TabMode = PullApartTabDemo.TabMode.Dock;
            this.tabGeneral.Text = "General";
            this.tabGeneral.UseVisualStyleBackColor = true;
            // 
            // lbDate
            // 
            this.lbDate.AutoSize = true;
            this.lbDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDate.Location = new System.Drawing.Point(115, 134);
            this.lbDate.Name = "lbDate";
            this.lbDate.Size = new System.Drawing.Size(12, 16);
            this.lbDate.TabIndex = 10;
            this.lbDate.Text = "-";
            // 
            // lbLocation
            // 
            this.lbLocation.AutoSize = true;
            this.lbLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLocation.Location = new System.Drawing.Point(115, 107);
            this.lbLocation.Name = "lbLocation";
            this.lbLocation.Size = new System.Drawing.Size(12, 16);
            this.lbLocation.TabIndex = 8;
            this.lbLocation.Text = "-";
            // 
            // lbDateFixed
            // 
            this.lbDateFixed.AutoSize = true;
            this.lbDateFixed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbDateFixed.Location = new System.Drawing.Point(14, 134);
            this.lbDateFixed.Name = "lbDateFixed";
            this.lbDateFixed.Size = new System.Drawing.Size(40, 16);
            this.lbDateFixed.TabIndex = 9;
            this.lbDateFixed.Text = "Date:";
            // 
            // lbInstitution
            // 
            this.lbInstitution.AutoSize = true;
            this.lbInstitution.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInstitution.Location = new System.Drawing.Point(115, 79);
            this.lbInstitution.Name = "lbInstitution";
            this.lbInstitution.Size = new System.Drawing.Size(12, 16);
            this.lbInstitution.TabIndex = 6;
            this.lbInstitution.Text = "-";
            // 
            // lbLocationFixed
            // 
            this.lbLocationFixed.AutoSize = true;
            this.lbLocationFixed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLocationFixed.Location = new System.Drawing.Point(14, 107);
            this.lbLocationFixed.Name = "lbLocationFixed";
            this.lbLocationFixed.Size = new System.Drawing.Size(62, 16);
            this.lbLocationFixed.TabIndex = 7;
            this.lbLocationFixed.Text = "Location:";
            // 
            // lbLecturer
            // 
            this.lbLecturer.AutoSize = true;
            this.lbLecturer.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLecturer.Location = new System.Drawing.Point(115, 52);
            this.lbLecturer.Name = "lbLecturer";
            this.lbLecturer.Size = new System.Drawing.Size(12, 16);
            this.lbLecturer.TabIndex = 4;
            this.lbLecturer.Text = "-";
            // 
            // lbInstitutionFixed
            // 
            this.lbInstitutionFixed.AutoSize = true;
            this.lbInstitutionFixed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInstitutionFixed.Location = new System.Drawing.Point(14, 79);
            this.lbInstitutionFixed.Name = "lbInstitutionFixed";
            this.lbInstitutionFixed.Size = new System.Drawing.Size(65, 16);
            this.lbInstitutionFixed.TabIndex = 5;
            this.lbInstitutionFixed.Text = "Institution:";
            // 
            // lbLecTitle
            // 
            this.lbLecTitle.AutoSize = true;
            this.lbLecTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLecTitle.Location = new System.Drawing.Point(115, 23);
            this.lbLecTitle.Name = "lbLecTitle";
            this.lbLecTitle.Size = new System.Drawing.Size(12, 16);
            this.lbLecTitle.TabIndex = 2;
            this.lbLecTitle.Text = "-";
            // 
            // lbLecturerFixed
            // 
            this.lbLecturerFixed.AutoSize = true;
            this.lbLecturerFixed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLecturerFixed.Location = new System.Drawing.Point(14, 52);
            this.lbLecturerFixed.Name = "lbLecturerFixed";
            this.lbLecturerFixed.Size = new System.Drawing.Size(62, 16);
            this.lbLecturerFixed.TabIndex = 3;
            this.lbLecturerFixed.Text = "Lecturer: ";
            // 
            // lbLecTitleFixed
            // 
            this.lbLecTitleFixed.AutoSize = true;
            this.lbLecTitleFixed.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbLecTitleFixed.Location = new System.Drawing.Point(14, 23);
            this.lbLecTitleFixed.Name = "lbLecTitleFixed";
            this.lbLecTitleFixed.Size = new System.Drawing.Size(81, 16);
            this.lbLecTitleFixed.TabIndex = 1;
            this.lbLecTitleFixed.Text = "Lecture title: ";
            // 
            // tabSlides
            // 
            this.tabSlides.Controls.Add(this.slideTree);
            this.tabSlides.Location = new System.Drawing.Point(4, 22);
            this.tabSlides.Name = "tabSlides";
            this.tabSlides.Padding = new System.Windows.Forms.Padding(3);
            this.tabSlides.Size = new System.Drawing.Size(318, 415);
            this.tabSlides.TabIndex = 0;
            this.tabSlides.TabMode = PullApartTabDemo.TabMode.Dock;
            this.tabSlides.Text = "Slides";
            this.tabSlides.UseVisualStyleBackColor = true;
            // 
            // slideTree
            // 
            this.slideTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.slideTree.Location = new System.Drawing.Point(6, 6);
            this.slideTree.Name = "slideTree";
            this.slideTree.Size = new System.Drawing.Size(285, 375);
            this.slideTree.TabIndex = 0;
            // 
            // tabIndex
            // 
            this.tabIndex.Controls.Add(this.indexTree);
            this.tabIndex.Location = new System.Drawing.Point(4, 22);
            this.tabIndex.Name = "tabIndex";
            this.tabIndex.Padding = new System.Windows.Forms.Padding(3);
            this.tabIndex.Size = new System.Drawing.Size(318, 415);
            this.tabIndex.TabIndex = 1;
            this.tabIndex.TabMode = PullApartTabDemo.TabMode.Dock;
            this.tabIndex.Text = "Keywords";
            this.tabIndex.UseVisualStyleBackColor = true;
            // 
            // indexTree
            // 
            this.indexTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.indexTree.Location = new System.Drawing.Point(6, 6);
            this.indexTree.Name = "indexTree";
            this.indexTree.Size = new System.Drawing.Size(285, 375);
            this.indexTree.TabIndex = 1;
            // 
            // tabLinks
            // 
            this.tabLinks.Controls.Add(this.linksList);
            this.tabLinks.Location = new System.Drawing.Point(4, 22);
            this.tabLinks.Name = "tabLinks";
            this.tabLinks.Size = new System.Drawing.Size(318, 415);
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
            this.linksList.Size = new System.Drawing.Size(285, 375);
            this.linksList.Sorted = true;
            this.linksList.TabIndex = 1;
            // 
            // tabQuestions
            // 
            this.tabQuestions.Controls.Add(this.questionTree);
            this.tabQuestions.Location = new System.Drawing.Point(4, 22);
            this.tabQuestions.Name = "tabQuestions";
            this.tabQuestions.Size = new System.Drawing.Size(318, 415);
            this.tabQuestions.TabIndex = 4;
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
            this.questionTree.Size = new System.Drawing.Size(285, 375);
            this.questionTree.TabIndex = 0;
            // 
            // tabQuiz
            // 
            this.tabQuiz.Controls.Add(this.btnReselect);
            this.tabQuiz.Controls.Add(this.quizTree);
            this.tabQuiz.Location = new System.Drawing.Point(4, 22);
            this.tabQuiz.Name = "tabQuiz";
            this.tabQuiz.Size = new System.Drawing.Size(318, 415);
            this.tabQuiz.TabIndex = 3;
            this.tabQuiz.TabMode = PullApartTabDemo.TabMode.Dock;
            this.tabQuiz.Text = "Test";
            this.tabQuiz.UseVisualStyleBackColor = true;
            // 
            // btnReselect
            // 
            this.btnReselect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReselect.Location = new System.Drawing.Point(216, 360);
            this.btnReselect.Name = "btnReselect";
            this.btnReselect.Size = new System.Drawing.Size(75, 23);
            this.btnReselect.TabIndex = 1;
            this.btnReselect.Text = "Reselect";
            this.btnReselect.UseVisualStyleBackColor = true;
            this.btnReselect.Click += new System.EventHandler(this.btnReselect_Click);
            // 
            // quizTree
            // 
            this.quizTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.quizTree.Location = new System.Drawing.Point(6, 6);
            this.quizTree.Name = "quizTree";
            this.quizTree.Size = new System.Drawing.Size(285, 348);
            this.quizTree.TabIndex = 0;
            // 
            // tabPermutedIndex
            // 
            this.tabPermutedIndex.Controls.Add(this.lblFilter);
            this.tabPermutedIndex.Controls.Add(this.buttFilter);
            this.tabPermutedIndex.Controls.Add(this.tbFilter);
            this.tabPermutedIndex.Controls.Add(this.buttRefresh);
            this.tabPermutedIndex.Controls.Add(this.buttOptions);
            this.tabPermutedIndex.Controls.Add(this.permIndexLB);
            this.tabPermutedIndex.Controls.Add(this.buttIndex);
            this.tabPermutedIndex.Location = new System.Drawing.Point(4, 22);
            this.tabPermutedIndex.Name = "tabPermutedIndex";
            this.tabPermutedIndex.Padding = new System.Windows.Forms.Padding(3);
            this.tabPermutedIndex.Size = new System.Drawing.Size(321, 419);
            this.tabPermutedIndex.TabIndex = 6;
            this.tabPermutedIndex.Text = "Index";
            this.tabPermutedIndex.UseVisualStyleBackColor = true;
            // 
            // lblFilter
            // 
            this.lblFilter.AutoSize = true;
            this.lblFilter.Enabled = false;
            this.lblFilter.Location = new System.Drawing.Point(12, 17);
            this.lblFilter.Name = "lblFilter";
            this.lblFilter.Size = new System.Drawing.Size(70, 13);
            this.lblFilter.TabIndex = 6;
            this.lblFilter.Text = "Enter phrase:";
            // 
            // buttFilter
            // 
            this.buttFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttFilter.Enabled = false;
            this.buttFilter.Location = new System.Drawing.Point(241, 12);
            this.buttFilter.Name = "buttFilter";
            this.buttFilter.Size = new System.Drawing.Size(75, 23);
            this.buttFilter.TabIndex = 5;
            this.buttFilter.Text = "Filter";
            this.buttFilter.UseVisualStyleBackColor = true;
            this.buttFilter.Click += new System.EventHandler(this.buttFilter_Click);
            // 
            // tbFilter
            // 
            this.tbFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFilter.Enabled = false;
            this.tbFilter.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.tbFilter.Location = new System.Drawing.Point(87, 14);
            this.tbFilter.Name = "tbFilter";
            this.tbFilter.Size = new System.Drawing.Size(149, 20);
            this.tbFilter.TabIndex = 4;
            // 
            // buttRefresh
            // 
            this.buttRefresh.Enabled = false;
            this.buttRefresh.Location = new System.Drawing.Point(117, 378);
            this.buttRefresh.Name = "buttRefresh";
            this.buttRefresh.Size = new System.Drawing.Size(83, 23);
            this.buttRefresh.TabIndex = 3;
            this.buttRefresh.Text = "Refresh";
            this.buttRefresh.UseVisualStyleBackColor = true;
            this.buttRefresh.Click += new System.EventHandler(this.buttRefresh_Click);
            // 
            // buttOptions
            // 
            this.buttOptions.Location = new System.Drawing.Point(6, 378);
            this.buttOptions.Name = "buttOptions";
            this.buttOptions.Size = new System.Drawing.Size(86, 23);
            this.buttOptions.TabIndex = 2;
            this.buttOptions.Text = "Options";
            this.buttOptions.UseVisualStyleBackColor = true;
            this.buttOptions.Click += new System.EventHandler(this.buttOptions_Click);
            // 
            // permIndexLB
            // 
            this.permIndexLB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.permIndexLB.FormattingEnabled = true;
            this.permIndexLB.HorizontalScrollbar = true;
            this.permIndexLB.Location = new System.Drawing.Point(3, 41);
            this.permIndexLB.Name = "permIndexLB";
            this.permIndexLB.Size = new System.Drawing.Size(315, 329);
            this.permIndexLB.TabIndex = 1;
            this.permIndexLB.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.permIndexLB_DrawItem);
            this.permIndexLB.DoubleClick += new System.EventHandler(this.permIndexLB_DoubleClick);
            // 
            // buttIndex
            // 
            this.buttIndex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttIndex.Location = new System.Drawing.Point(206, 378);
            this.buttIndex.Name = "buttIndex";
            this.buttIndex.Size = new System.Drawing.Size(100, 23);
            this.buttIndex.TabIndex = 0;
            this.buttIndex.Text = "Update index";
            this.buttIndex.UseVisualStyleBackColor = true;
            this.buttIndex.Click += new System.EventHandler(this.buttIndex_Click);
            // 
            // LectureInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(353, 482);
            this.Controls.Add(this.tabCategories);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LectureInfo";
            this.Text = "LectureInfo";
            this.tabCategories.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabGeneral.PerformLayout();
            this.tabSlides.ResumeLayout(false);
            this.tabIndex.ResumeLayout(false);
            this.tabLinks.ResumeLayout(false);
            this.tabQuestions.ResumeLayout(false);
            this.tabQuiz.ResumeLayout(false);
            this.tabPermutedIndex.ResumeLayout(false);
            this.tabPermutedIndex.PerformLayout();
            this.ResumeLayout(false);

        }


        /// <summary>
        /// Fills quizTree with up to five questions drawn at random from questionTree, with
        /// replacement, so one question can appear more than once.
        /// </summary>
        private void CreateQuiz()
        {
            Random rGen = new Random(); 
            quizTree.Clear();
            // Quiz size cap: with 3 questions N becomes 3, with 12 it stays 5, and with none the
            // loop does not run.
            int N = 5;

            // Don't request more than we have available
            if (N > questionTree.QuestionNodes.Count)
                N = questionTree.QuestionNodes.Count; 

            for (int i = 0; i < N; i++)
            {
                // Next(Count) yields 0..Count-1, so every draw is a valid index.
                int next = rGen.Next(questionTree.QuestionNodes.Count);
                QuestionNode qn = (QuestionNode) questionTree.QuestionNodes[next];
                quizTree.AddQuestion(qn.Question);
            }
        }

        public Lecture Lecture
        {
            get { return lecture; }
            set
            {
                lecture = value;
                
                if (lecture != null)
                {
                    // Clearing first keeps a second assignment from appending to the previous
                    // lecture's entries.
                    slideTree.Clear();
                    indexTree.Clear();
                    linksList.Items.Clear();
                    questionTree.Clear();

                    foreach (Presentation p in lecture.presentations)
                    {
                       // Slide count of this presentation; the counter starts at 1 so that it
                       // equals this count on the last slide.
                       int lastSlide = p.slides.Count;
                       int slideNumber = 1;
                       
                       foreach (Slide s in p.slides)
                       {
                           // Marks the final slide of each presentation: with 4 slides, slideNumber
                           // runs 1..4 and only the fourth gets isLast set.
                           if (lastSlide == slideNumber)
                           {
                               s.isLast = true;
                           }

                           slideNumber++;
                           
                           // One times array is shared by the slide's node and by each of its
                           // keyword nodes, so all of them navigate to the same occurrences.
                           double[] times = s.occurrences.ToArray(); 
                           slideTree.AddNavigationNode(s.title, times);

                            // Iterate over keywords/indexes.
                            foreach (string str in s.indices)
                            {
                                indexTree.AddNavigationNode(str, times);
                            }

                            // Iterate over all questions associated with the slide.
                            foreach (Question q in s.questions)
                            {
                                questionTree.AddQuestion(q);
                            }

                            // Iterate over all links associated with the slide.
                            linksList.Items.AddRange(s.links.ToArray());
                        }
                    }

                    // Must run after questionTree is filled, because the quiz draws from it.
                    CreateQuiz();
                    // Reselect is enabled only above five questions: with 6 it is enabled, with 5
                    // it is not.
                    this.btnReselect.Enabled = this.questionTree.QuestionNodes.Count > 5;

                    lbLecTitle.Text = this.Lecture.title;
                    lbLecturer.Text = this.Lecture.lecturer;
                    lbInstitution.Text = this.Lecture.institution;
                    lbLocation.Text = this.Lecture.location;
                    lbDate.Text = this.Lecture.date;
                }
            }
        }

        /// <summary>
        /// A close request from the title bar or system menu only hides the form: the result is set
        /// to zero and the base handler is skipped, so the form and its filled controls stay alive
        /// to be shown again.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_SYSCOMMAND = 0x0112;
            const int SC_CLOSE = 0xF060;

            switch (m.Msg)
            {
                case WM_SYSCOMMAND:
                int command = m.WParam.ToInt32();
                if (command == SC_CLOSE)
                {
                    m.Result = IntPtr.Zero;
                    this.Visible = false;
                    return;
                }
                break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Raised with the time chosen in the slide tree, the keyword tree or the permuted index
        /// list.
        /// </summary>
        public event NavigateHandler Navigate; 

        /// <summary>
        /// Forwards the slide tree's time unchanged; the keyword tree handler below does the same.
        /// </summary>
        private void slideTree_Navigate(double time)
        {
            Navigate(time);
        }

        private void indexTree_Navigate(double time)
        {
            Navigate(time);
        }

        /// <summary>
        /// Builds a fresh random quiz from the current questions, replacing the previous one.
        /// </summary>
        private void btnReselect_Click(object sender, EventArgs e)
        {
            CreateQuiz();
        }

        private void tabCategories_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the full index for the current lecture and binds it, then enables the filter
        /// controls, which start disabled.
        /// </summary>
        private void buttIndex_Click(object sender, EventArgs e)
        {
            indexItems = PermIndexManager.makeIndexList(lecture);
            this.permIndexLB.DataSource = indexItems;
            this.buttRefresh.Enabled = true;
            this.buttFilter.Enabled = true;
            this.lblFilter.Enabled = true;
            this.tbFilter.Enabled = true;
        }

        private void buttRefresh_Click(object sender, EventArgs e)
        {
            // Rebinds the stored full list, undoing any filter without rebuilding.
            permIndexLB.DataSource = indexItems;
        }

        private void buttFilter_Click(object sender, EventArgs e)
        {
            List<PermIndexItem> indexItemsFiltered = null;
            // Builds a separate list from the lecture and the typed phrase, leaving indexItems
            // untouched for Refresh.
            indexItemsFiltered = PermIndexManager.makeIndexList(lecture,this.tbFilter.Text);
            this.permIndexLB.DataSource = indexItemsFiltered;            
        }

        private void permIndexLB_DoubleClick(object sender, EventArgs e)
        {
            // Needs a selection whose text is non-empty before it reads the item's time.
            if (!(permIndexLB.SelectedItem == null) &&
                permIndexLB.SelectedItem.ToString().Length > 0)
            {
                double time = ((PermIndexItem)permIndexLB.SelectedItem).occurrenceTime;
                Navigate(time); 
            }
        }

        private void buttOptions_Click(object sender, EventArgs e)
        {
            // Opens a new modeless options window on each click.
            PermIndexOptions po = new PermIndexOptions();
            po.Show();
        }

        /// <summary>
        /// Row colours alternate by index parity: row 0 purple, row 1 blue, row 2 purple again.
        /// </summary>
        private void permIndexLB_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Draw the background of the ListBox control for each item.
            int rotator = e.Index % 2;
            e.DrawBackground();
            // Index is -1 when there is no item to paint, so only the background is drawn.
            if (e.Index < 0)
                return;
            Brush myBrush = System.Drawing.Brushes.Black;
            switch(rotator)
            {
                case 0:
                myBrush = System.Drawing.Brushes.Purple;
                break;
                
                case 1:
                myBrush = System.Drawing.Brushes.Blue;
                break;
            }

            Brush timeBrush = System.Drawing.Brushes.Black;

            

            PermIndexItem pii = (PermIndexItem)permIndexLB.Items[e.Index];

            // Draw the current item text based on the current Font 
            // and the custom brush settings.
            string keyword = pii.keyword;

            StringFormat myStringFormatLeftAlign = new StringFormat();
            myStringFormatLeftAlign.Alignment = StringAlignment.Near;


            StringFormat myStringFormatCenterAlign = new StringFormat();
            myStringFormatCenterAlign.Alignment = StringAlignment.Center;

            // The keyword is drawn left-aligned, then the item's full text is drawn centred in
            // black in the same rectangle.
            e.Graphics.DrawString(keyword,
                                     e.Font, myBrush, e.Bounds, myStringFormatLeftAlign);

    
                e.Graphics.DrawString(pii.ToString(),                               
                                     e.Font, timeBrush, e.Bounds, myStringFormatCenterAlign);
            // Both formats are created on every paint, so they are disposed here each time.
            myStringFormatLeftAlign.Dispose();
            myStringFormatCenterAlign.Dispose();
        }
    }
}
