using System.Windows.Forms;

namespace Evsafen.GUI {
	/// <summary>
	/// Tree node wrapping one answer; its label is the answer text at construction time.
	/// </summary>
	public class AnswerNode: TreeNode {
		private Answer answer;

		public AnswerNode(Answer answer) {
			this.answer = answer;
			this.Text = answer.Text;
		}

		public Answer Answer {
			get { return answer; }
		}
	}

	/// <summary>
	/// Tree node which holds question and provides text showing only question text.
	/// </summary>
	public class QuestionNode: TreeNode {
		private Question question;

		public QuestionNode(Question question) {
			this.question = question;
			this.Text = question.Text;
			foreach (Answer answer in question.answers) {
				this.Nodes.Add(new AnswerNode(answer));
			}
		}

		public Question Question {
			get { return question; }
		}
	}
}
