/*
 * A fixed-size dialog with three text boxes and OK and Cancel buttons. The weight box starts at
 * "1". Each button carries a DialogResult and also serves as the form's Enter or Esc button, so
 * the caller learns from ShowDialog whether to read the boxes.
 */
namespace Wkuwacz
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Question, answer and weight of one word, for the Editor to add or change.
	/// </summary>
	public class EditSingleWord : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblQuestion;
		private System.Windows.Forms.Label lblAnswer;
		private System.Windows.Forms.Label lblProbability;
		/// <summary>
		/// These are public so the caller can fill them before showing the dialog and read them
		/// after OK.
		/// </summary>
		public System.Windows.Forms.TextBox txtQuestion;
		public System.Windows.Forms.TextBox txtAnswer;
		public System.Windows.Forms.TextBox txtProbability;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		public EditSingleWord()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblQuestion = new System.Windows.Forms.Label();
			this.lblAnswer = new System.Windows.Forms.Label();
			this.lblProbability = new System.Windows.Forms.Label();
			this.txtQuestion = new System.Windows.Forms.TextBox();
			this.txtAnswer = new System.Windows.Forms.TextBox();
			this.txtProbability = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			// 
			// lblQuestion
			// 
			this.lblQuestion.Location = new System.Drawing.Point(8, 12);
			this.lblQuestion.Size = new System.Drawing.Size(72, 20);
			this.lblQuestion.Text = "Question";
			// 
			// lblAnswer
			// 
			this.lblAnswer.Location = new System.Drawing.Point(8, 40);
			this.lblAnswer.Size = new System.Drawing.Size(72, 20);
			this.lblAnswer.Text = "Answer";
			// 
			// lblProbability
			// 
			this.lblProbability.Location = new System.Drawing.Point(8, 68);
			this.lblProbability.Size = new System.Drawing.Size(72, 20);
			this.lblProbability.Text = "Weight";
			// 
			// txtQuestion
			// 
			this.txtQuestion.Location = new System.Drawing.Point(88, 8);
			this.txtQuestion.Size = new System.Drawing.Size(240, 20);
			this.txtQuestion.Text = "";
			// 
			// txtAnswer
			// 
			this.txtAnswer.Location = new System.Drawing.Point(88, 36);
			this.txtAnswer.Size = new System.Drawing.Size(240, 20);
			this.txtAnswer.Text = "";
			// 
			// txtProbability
			// 
			this.txtProbability.Location = new System.Drawing.Point(88, 64);
			this.txtProbability.Size = new System.Drawing.Size(60, 20);
			this.txtProbability.Text = "1";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(168, 96);
			this.btnOK.Size = new System.Drawing.Size(75, 24);
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(253, 96);
			this.btnCancel.Size = new System.Drawing.Size(75, 24);
			this.btnCancel.Text = "Cancel";
			// 
			// EditSingleWord
			// 
			this.AcceptButton = this.btnOK;
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(336, 128);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtProbability);
			this.Controls.Add(this.txtAnswer);
			this.Controls.Add(this.txtQuestion);
			this.Controls.Add(this.lblProbability);
			this.Controls.Add(this.lblAnswer);
			this.Controls.Add(this.lblQuestion);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Text = "Word";
		}
		#endregion
	}
}
