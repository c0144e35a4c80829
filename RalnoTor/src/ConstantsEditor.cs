/*
 * Edits a Constants object in a dialog: the constructor copies its titles, author, company and
 * slide range into the controls, and the Export click handler writes the edited values back into
 * that same object, which Constants() then returns. Export carries DialogResult OK and closes the
 * dialog; Cancel has no handler, so the object is left unchanged.
 */
using System;
using System.Windows.Forms;

namespace RalnoTor
{
    public partial class ConstantsEditor : Form
    {
        /// <summary>
        /// The caller's instance, edited in place rather than copied.
        /// </summary>
        private Constants constants;

        public ConstantsEditor(Constants constants)
        {
            this.constants = constants;
            InitializeComponent();
            textBoxPresentationTitle.Text = constants.PresentationTitle;
            textBoxFAQTitle.Text = constants.FaqTitle;
            textBoxIndicesTitle.Text = constants.IndicesTitle;
            textBoxLinksTitle.Text = constants.LinksTitle;
            textBoxQuizTitle.Text = constants.QuizTitle;
            textBoxSlideTextTitle.Text = constants.SlideTextTitle;
            textBoxSpeakerNotesTitle.Text = constants.SpeakerNotesTitle;
            textBoxWebTitle.Text = constants.WebTitle;
            textBoxAuthor.Text = constants.Author;
            textBoxCompany.Text = constants.Company;
            // Maximum is set before Minimum and Value because Value must lie within 1..SlidesCount
            // when assigned; a FromSlide or ToSlide outside that range makes the assignment throw.
            numericUpDownSlRangeFrom.Maximum = constants.SlidesCount;
            numericUpDownSlRangeTo.Maximum = constants.SlidesCount;
            numericUpDownSlRangeFrom.Minimum = 1;
            numericUpDownSlRangeTo.Minimum = 1;
            numericUpDownSlRangeFrom.Value = constants.FromSlide;
            numericUpDownSlRangeTo.Value = constants.ToSlide;
        }
        /// <summary>
        /// Returns the same instance passed to the constructor, with changes only if Export was
        /// clicked.
        /// </summary>
        public Constants Constants()
        {
            return this.constants;
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            constants.PresentationTitle = textBoxPresentationTitle.Text;
            constants.FaqTitle = textBoxFAQTitle.Text;
            constants.IndicesTitle = textBoxIndicesTitle.Text;
            constants.LinksTitle = textBoxLinksTitle.Text;
            constants.QuizTitle = textBoxQuizTitle.Text;
            constants.SlideTextTitle = textBoxSlideTextTitle.Text;
            constants.SpeakerNotesTitle = textBoxSpeakerNotesTitle.Text;
            constants.WebTitle = textBoxWebTitle.Text;
            constants.Author = textBoxAuthor.Text;
            constants.Company = textBoxCompany.Text;
            // The spinners show no decimal places, so the decimal-to-int cast loses nothing.
            int fromSlide = (int)numericUpDownSlRangeFrom.Value;
            int toSlide = (int)numericUpDownSlRangeTo.Value;
            // A reversed range is reordered rather than rejected, for example From 7 and To 3 are
            // stored as FromSlide 3 and ToSlide 7.
            if (fromSlide > toSlide)
            {
                int swap = fromSlide;
                fromSlide = toSlide;
                toSlide = swap;
            }
            constants.FromSlide = fromSlide;
            constants.ToSlide = toSlide;
        }
    }
}
