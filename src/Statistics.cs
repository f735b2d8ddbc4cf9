namespace Wkuwacz
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using WkuwaczClassLibrary;

	/// <summary>
	/// Shows the number of words of the open set and the ratings given so far.
	/// </summary>
	public class Statistics : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblStatistics;

		public Statistics(Tester tester)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			lblStatistics.Text="Words: "+tester.getNumberOfWords()
				+"\nGood: "+tester.getGoodAnswers()
				+"\nAverage: "+tester.getAverageAnswers()
				+"\nBad: "+tester.getBadAnswers()
				+"\nProgress: "+tester.getProgressInLearning()+" %";
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblStatistics = new System.Windows.Forms.Label();
			// 
			// lblStatistics
			// 
			this.lblStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblStatistics.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			// 
			// Statistics
			// 
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(200, 110);
			this.Controls.Add(this.lblStatistics);
			this.Text = "Statistics";
		}
		#endregion
	}
}
