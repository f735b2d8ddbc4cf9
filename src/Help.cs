namespace Wkuwacz
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Tells how to learn with a word set and how to edit one.
	/// </summary>
	public class Help : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblHelp;

		public Help()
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
			this.lblHelp = new System.Windows.Forms.Label();
			// 
			// lblHelp
			// 
			this.lblHelp.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblHelp.Text = "Learning\n" +
				"Open a word set (File, Open new set): its questions are asked at random. " +
				"Think of the answer, press Show answer, then rate yourself: Good, Average or Bad. " +
				"A word rated Bad comes back more often, one rated Good less often; " +
				"the bar below shows how many words you last rated Good.\n\n" +
				"Options\n" +
				"Letter size and colour change the look, Edit current set opens the set in the Editor, " +
				"Statistics counts your ratings.\n\n" +
				"Editor\n" +
				"Create a new set or open one, add, edit or delete words (Edit menu) or type them in the table, " +
				"then save it. Cross-fill adds the reversed pairs: each answer becomes a question. " +
				"The weight of a word says how often it is asked.";
			// 
			// Help
			// 
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = new System.Drawing.Size(400, 260);
			this.Controls.Add(this.lblHelp);
			this.Text = "Help";
		}
		#endregion
	}
}
