/*
 * A vocabulary drill window that loads a word set from XML, asks one question at a time and
 * records how well the user knew each answer. Opening a set builds a Tester from the DataSet and
 * shows its first question. After that the user repeats a cycle: reveal the answer, grade it Good,
 * Average or Bad, then get the next question and see the progress bar update. The question label's
 * text is the key passed back to the Tester for both the answer lookup and the grading. The tester
 * and openedFileName fields are assigned together, so the editor and statistics menus can use
 * openedFileName alone to check whether a set is open.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using System.Globalization;
using WkuwaczClassLibrary;

namespace Wkuwacz
{
	/// <summary>
	/// Summary description for MainWindow.
	/// </summary>
	public class MainWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Layout values for these controls come from the form's resource file in
		/// InitializeComponent, and MainWindow_Resize repositions several of them at run time.
		/// </summary>
		private System.Windows.Forms.Button btnGood;
		private System.Windows.Forms.Button btnBad;
		private System.Windows.Forms.Button btnAverage;
		private System.Windows.Forms.Button btnShowResult;
		private System.Windows.Forms.Label lblTestedWord;
		private System.Windows.Forms.Label lblAnswer;
		private System.Windows.Forms.Button btnOpenNewSet;
		private System.Windows.Forms.MenuItem mainMenu;
		private System.Windows.Forms.MenuItem menuOpenNewSet;
		private System.Windows.Forms.MenuItem menuEditor;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.MenuItem menuMainHelp;
		private System.Windows.Forms.MenuItem menuHelp;
		private System.Windows.Forms.MenuItem menuAbout;
		private System.Windows.Forms.MenuItem menuMainOptions;
		private System.Windows.Forms.MenuItem menuLetterSize;
		private System.Windows.Forms.MenuItem menuLetterSizeSmall;
		private System.Windows.Forms.MenuItem menuLetterSizeMedium;
		private System.Windows.Forms.MenuItem menuLetterSizeLarge;
		private System.Windows.Forms.MenuItem menuEditCurrentSet;
		private System.Windows.Forms.MenuItem menuMainColor;
		private System.Windows.Forms.MenuItem menuColorBlue;
		private System.Windows.Forms.MenuItem menuColorGreen;
		private System.Windows.Forms.MenuItem menuColorYellow;
		private System.Windows.Forms.MenuItem menuLetterSizeVerySmall;
		private System.Windows.Forms.MenuItem menuStatistics;
		private System.Windows.Forms.MainMenu mainMenu1;

		// Tester from library, which contains algorithms to perform tests
		private WkuwaczClassLibrary.Tester tester = null;

		/// <summary>
		/// Stays null until a set has loaded successfully. Because it is assigned in the same step
		/// as tester, a non-null value also means tester is non-null, which the statistics menu
		/// depends on.
		/// </summary>
		private string openedFileName = null;
		
		/// <summary>
		/// The path is taken from the first module of the executing assembly. The Sets folder and
		/// WordSet.xsd are both located relative to it, and the field is internal static so other
		/// forms in the assembly can share it.
		/// </summary>
		internal static readonly string programDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);

		public MainWindow()
		{
			//
			// Required for Windows Form Designer support.
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ResourceManager resources = new ResourceManager(typeof(MainWindow));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mainMenu = new System.Windows.Forms.MenuItem();
			this.menuOpenNewSet = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuEditor = new System.Windows.Forms.MenuItem();
			this.menuMainOptions = new System.Windows.Forms.MenuItem();
			this.menuLetterSize = new System.Windows.Forms.MenuItem();
			this.menuLetterSizeVerySmall = new System.Windows.Forms.MenuItem();
			this.menuLetterSizeSmall = new System.Windows.Forms.MenuItem();
			this.menuLetterSizeMedium = new System.Windows.Forms.MenuItem();
			this.menuLetterSizeLarge = new System.Windows.Forms.MenuItem();
			this.menuMainColor = new System.Windows.Forms.MenuItem();
			this.menuColorBlue = new System.Windows.Forms.MenuItem();
			this.menuColorGreen = new System.Windows.Forms.MenuItem();
			this.menuColorYellow = new System.Windows.Forms.MenuItem();
			this.menuEditCurrentSet = new System.Windows.Forms.MenuItem();
			this.menuStatistics = new System.Windows.Forms.MenuItem();
			this.menuMainHelp = new System.Windows.Forms.MenuItem();
			this.menuHelp = new System.Windows.Forms.MenuItem();
			this.menuAbout = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.btnGood = new System.Windows.Forms.Button();
			this.btnBad = new System.Windows.Forms.Button();
			this.btnAverage = new System.Windows.Forms.Button();
			this.btnShowResult = new System.Windows.Forms.Button();
			this.lblTestedWord = new System.Windows.Forms.Label();
			this.lblAnswer = new System.Windows.Forms.Label();
			this.btnOpenNewSet = new System.Windows.Forms.Button();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
														this.mainMenu,
														this.menuMainOptions,
														this.menuMainHelp});
			// 
			// mainMenu
			// 
			this.mainMenu.Enabled = ((bool)(resources.GetObject("mainMenu.Enabled")));
			this.mainMenu.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
														this.menuOpenNewSet,
														this.menuItem1,
														this.menuEditor});
			this.mainMenu.Text = resources.GetString("mainMenu.Text");
			// 
			// menuOpenNewSet
			// 
			this.menuOpenNewSet.Enabled = ((bool)(resources.GetObject("menuOpenNewSet.Enabled")));
			this.menuOpenNewSet.Text = resources.GetString("menuOpenNewSet.Text");
			this.menuOpenNewSet.Click += new System.EventHandler(this.btnOpenNewSet_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			// 
			// menuEditor
			// 
			this.menuEditor.Enabled = ((bool)(resources.GetObject("menuEditor.Enabled")));
			this.menuEditor.Text = resources.GetString("menuEditor.Text");
			this.menuEditor.Click += new System.EventHandler(this.menuEditor_Click);
			// 
			// menuMainOptions
			// 
			this.menuMainOptions.Enabled = ((bool)(resources.GetObject("menuMainOptions.Enabled")));
			this.menuMainOptions.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
														this.menuLetterSize,
														this.menuMainColor,
														this.menuEditCurrentSet,
														this.menuStatistics});
			this.menuMainOptions.Text = resources.GetString("menuMainOptions.Text");
			// 
			// menuLetterSize
			// 
			this.menuLetterSize.Enabled = ((bool)(resources.GetObject("menuLetterSize.Enabled")));
			this.menuLetterSize.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
														this.menuLetterSizeVerySmall,
														this.menuLetterSizeSmall,
														this.menuLetterSizeMedium,
														this.menuLetterSizeLarge});
			this.menuLetterSize.Text = resources.GetString("menuLetterSize.Text");
			// 
			// menuLetterSizeVerySmall
			// 
			this.menuLetterSizeVerySmall.Enabled = ((bool)(resources.GetObject("menuLetterSizeVerySmall.Enabled")));
			this.menuLetterSizeVerySmall.Text = resources.GetString("menuLetterSizeVerySmall.Text");
			this.menuLetterSizeVerySmall.Click += new System.EventHandler(this.menuLetterSize_Clicked);
			// 
			// menuLetterSizeSmall
			// 
			this.menuLetterSizeSmall.Checked = true;
			this.menuLetterSizeSmall.Enabled = ((bool)(resources.GetObject("menuLetterSizeSmall.Enabled")));
			this.menuLetterSizeSmall.Text = resources.GetString("menuLetterSizeSmall.Text");
			this.menuLetterSizeSmall.Click += new System.EventHandler(this.menuLetterSize_Clicked);
			// 
			// menuLetterSizeMedium
			// 
			this.menuLetterSizeMedium.Enabled = ((bool)(resources.GetObject("menuLetterSizeMedium.Enabled")));
			this.menuLetterSizeMedium.Text = resources.GetString("menuLetterSizeMedium.Text");
			this.menuLetterSizeMedium.Click += new System.EventHandler(this.menuLetterSize_Clicked);
			// 
			// menuLetterSizeLarge
			// 
			this.menuLetterSizeLarge.Enabled = ((bool)(resources.GetObject("menuLetterSizeLarge.Enabled")));
			this.menuLetterSizeLarge.Text = resources.GetString("menuLetterSizeLarge.Text");
			this.menuLetterSizeLarge.Click += new System.EventHandler(this.menuLetterSize_Clicked);
			// 
			// menuMainColor
			// 
			this.menuMainColor.Enabled = ((bool)(resources.GetObject("menuMainColor.Enabled")));
			this.menuMainColor.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
														this.menuColorBlue,
														this.menuColorGreen,
														this.menuColorYellow});
			this.menuMainColor.Text = resources.GetString("menuMainColor.Text");
			// 
			// menuColorBlue
			// 
			this.menuColorBlue.Checked = true;
			this.menuColorBlue.Enabled = ((bool)(resources.GetObject("menuColorBlue.Enabled")));
			this.menuColorBlue.Text = resources.GetString("menuColorBlue.Text");
			this.menuColorBlue.Click += new System.EventHandler(this.ColorChoose_Click);
			// 
			// menuColorGreen
			// 
			this.menuColorGreen.Enabled = ((bool)(resources.GetObject("menuColorGreen.Enabled")));
			this.menuColorGreen.Text = resources.GetString("menuColorGreen.Text");
			this.menuColorGreen.Click += new System.EventHandler(this.ColorChoose_Click);
			// 
			// menuColorYellow
			// 
			this.menuColorYellow.Enabled = ((bool)(resources.GetObject("menuColorYellow.Enabled")));
			this.menuColorYellow.Text = resources.GetString("menuColorYellow.Text");
			this.menuColorYellow.Click += new System.EventHandler(this.ColorChoose_Click);
			// 
			// menuEditCurrentSet
			// 
			this.menuEditCurrentSet.Enabled = ((bool)(resources.GetObject("menuEditCurrentSet.Enabled")));
			this.menuEditCurrentSet.Text = resources.GetString("menuEditCurrentSet.Text");
			this.menuEditCurrentSet.Click += new System.EventHandler(this.menuEditCurrentSet_Click);
			// 
			// menuStatistics
			// 
			this.menuStatistics.Enabled = ((bool)(resources.GetObject("menuStatistics.Enabled")));
			this.menuStatistics.Text = resources.GetString("menuStatistics.Text");
			this.menuStatistics.Click += new System.EventHandler(this.menuStatistics_Click);
			// 
			// menuMainHelp
			// 
			this.menuMainHelp.Enabled = ((bool)(resources.GetObject("menuMainHelp.Enabled")));
			this.menuMainHelp.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
														this.menuHelp,
														this.menuAbout});
			this.menuMainHelp.Text = resources.GetString("menuMainHelp.Text");
			// 
			// menuHelp
			// 
			this.menuHelp.Enabled = ((bool)(resources.GetObject("menuHelp.Enabled")));
			this.menuHelp.Text = resources.GetString("menuHelp.Text");
			this.menuHelp.Click += new System.EventHandler(this.menuHelp_Click);
			// 
			// menuAbout
			// 
			this.menuAbout.Enabled = ((bool)(resources.GetObject("menuAbout.Enabled")));
			this.menuAbout.Text = resources.GetString("menuAbout.Text");
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Enabled = ((bool)(resources.GetObject("menuItem5.Enabled")));
			this.menuItem5.Text = resources.GetString("menuItem5.Text");
			// 
			// btnGood
			// 
			this.btnGood.Enabled = ((bool)(resources.GetObject("btnGood.Enabled")));
			this.btnGood.Font = ((System.Drawing.Font)(resources.GetObject("btnGood.Font")));
			this.btnGood.Location = ((System.Drawing.Point)(resources.GetObject("btnGood.Location")));
			this.btnGood.Size = ((System.Drawing.Size)(resources.GetObject("btnGood.Size")));
			this.btnGood.Text = resources.GetString("btnGood.Text");
			this.btnGood.Visible = ((bool)(resources.GetObject("btnGood.Visible")));
			this.btnGood.Click += new System.EventHandler(this.btnAssessment_Click);
			// 
			// btnBad
			// 
			this.btnBad.Enabled = ((bool)(resources.GetObject("btnBad.Enabled")));
			this.btnBad.Font = ((System.Drawing.Font)(resources.GetObject("btnBad.Font")));
			this.btnBad.Location = ((System.Drawing.Point)(resources.GetObject("btnBad.Location")));
			this.btnBad.Size = ((System.Drawing.Size)(resources.GetObject("btnBad.Size")));
			this.btnBad.Text = resources.GetString("btnBad.Text");
			this.btnBad.Visible = ((bool)(resources.GetObject("btnBad.Visible")));
			this.btnBad.Click += new System.EventHandler(this.btnAssessment_Click);
			// 
			// btnAverage
			// 
			this.btnAverage.Enabled = ((bool)(resources.GetObject("btnAverage.Enabled")));
			this.btnAverage.Font = ((System.Drawing.Font)(resources.GetObject("btnAverage.Font")));
			this.btnAverage.Location = ((System.Drawing.Point)(resources.GetObject("btnAverage.Location")));
			this.btnAverage.Size = ((System.Drawing.Size)(resources.GetObject("btnAverage.Size")));
			this.btnAverage.Text = resources.GetString("btnAverage.Text");
			this.btnAverage.Visible = ((bool)(resources.GetObject("btnAverage.Visible")));
			this.btnAverage.Click += new System.EventHandler(this.btnAssessment_Click);
			// 
			// btnShowResult
			// 
			this.btnShowResult.Enabled = ((bool)(resources.GetObject("btnShowResult.Enabled")));
			this.btnShowResult.Font = ((System.Drawing.Font)(resources.GetObject("btnShowResult.Font")));
			this.btnShowResult.Location = ((System.Drawing.Point)(resources.GetObject("btnShowResult.Location")));
			this.btnShowResult.Size = ((System.Drawing.Size)(resources.GetObject("btnShowResult.Size")));
			this.btnShowResult.Text = resources.GetString("btnShowResult.Text");
			this.btnShowResult.Visible = ((bool)(resources.GetObject("btnShowResult.Visible")));
			this.btnShowResult.Click += new System.EventHandler(this.btnShowResult_Click);
			// 
			// lblTestedWord
			// 
			this.lblTestedWord.Enabled = ((bool)(resources.GetObject("lblTestedWord.Enabled")));
			this.lblTestedWord.Font = ((System.Drawing.Font)(resources.GetObject("lblTestedWord.Font")));
			this.lblTestedWord.ForeColor = System.Drawing.Color.Black;
			this.lblTestedWord.Location = ((System.Drawing.Point)(resources.GetObject("lblTestedWord.Location")));
			this.lblTestedWord.Size = ((System.Drawing.Size)(resources.GetObject("lblTestedWord.Size")));
			this.lblTestedWord.Text = resources.GetString("lblTestedWord.Text");
			this.lblTestedWord.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblTestedWord.TextAlign")));
			this.lblTestedWord.Visible = ((bool)(resources.GetObject("lblTestedWord.Visible")));
			// 
			// lblAnswer
			// 
			this.lblAnswer.Enabled = ((bool)(resources.GetObject("lblAnswer.Enabled")));
			this.lblAnswer.Font = ((System.Drawing.Font)(resources.GetObject("lblAnswer.Font")));
			this.lblAnswer.ForeColor = System.Drawing.Color.Black;
			this.lblAnswer.Location = ((System.Drawing.Point)(resources.GetObject("lblAnswer.Location")));
			this.lblAnswer.Size = ((System.Drawing.Size)(resources.GetObject("lblAnswer.Size")));
			this.lblAnswer.Text = resources.GetString("lblAnswer.Text");
			this.lblAnswer.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAnswer.TextAlign")));
			this.lblAnswer.Visible = ((bool)(resources.GetObject("lblAnswer.Visible")));
			// 
			// btnOpenNewSet
			// 
			this.btnOpenNewSet.Enabled = ((bool)(resources.GetObject("btnOpenNewSet.Enabled")));
			this.btnOpenNewSet.Font = ((System.Drawing.Font)(resources.GetObject("btnOpenNewSet.Font")));
			this.btnOpenNewSet.Location = ((System.Drawing.Point)(resources.GetObject("btnOpenNewSet.Location")));
			this.btnOpenNewSet.Size = ((System.Drawing.Size)(resources.GetObject("btnOpenNewSet.Size")));
			this.btnOpenNewSet.Text = resources.GetString("btnOpenNewSet.Text");
			this.btnOpenNewSet.Visible = ((bool)(resources.GetObject("btnOpenNewSet.Visible")));
			this.btnOpenNewSet.Click += new System.EventHandler(this.btnOpenNewSet_Click);
			// 
			// progressBar
			// 
			this.progressBar.Enabled = ((bool)(resources.GetObject("progressBar.Enabled")));
			this.progressBar.Location = ((System.Drawing.Point)(resources.GetObject("progressBar.Location")));
			this.progressBar.Size = ((System.Drawing.Size)(resources.GetObject("progressBar.Size")));
			this.progressBar.Text = resources.GetString("progressBar.Text");
			this.progressBar.Visible = ((bool)(resources.GetObject("progressBar.Visible")));
			// 
			// MainWindow
			// 
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.btnOpenNewSet);
			this.Controls.Add(this.lblTestedWord);
			this.Controls.Add(this.btnShowResult);
			this.Controls.Add(this.btnAverage);
			this.Controls.Add(this.btnBad);
			this.Controls.Add(this.btnGood);
			this.Controls.Add(this.lblAnswer);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Menu = this.mainMenu1;
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Resize += new System.EventHandler(this.MainWindow_Resize);
			this.Load += new System.EventHandler(this.MainWindow_Load);

		}
		#endregion

		#region Events

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// STAThread on Main is required for Windows Forms features such as the common file
			// dialogs. Run keeps the message loop going until this window closes.
			Application.Run(new MainWindow());
		}

		// Initialize some Label texts
		private void MainWindow_Load(object sender, System.EventArgs e)
		{
			// Clearing the label hides the designer text from the resource file until a set
			// supplies a real question.
			lblTestedWord.Text = "";
		}

		/*
		 * Resizing control of this application:
		 *  
		 * For this app to look "visualy appealing" it was needed to resize and move 
		 * some controls to fit this application even when resized.
		 * */
		private void MainWindow_Resize(object sender, System.EventArgs e)
		{
			// Offsets are measured from the form's outer height and width. For a 400-pixel-wide
			// window, the grade buttons are each (400-20)/3.0 = 126.67 px, truncated to 126.
			// btnBad.Left is 400-126-15 = 259 and btnAverage.Left is 400-126-126-15 = 133. btnGood
			// keeps the Left set in the resources.
			progressBar.Top = this.Height - 115;
			btnShowResult.Top = btnGood.Top = btnBad.Top = btnAverage.Top = this.Height - 90;
			progressBar.Width = this.Width - 25;
			btnShowResult.Width = btnOpenNewSet.Width = this.Width - 25;
			lblTestedWord.Width = lblAnswer.Width = this.Width - 25;
			btnBad.Width = btnGood.Width = btnAverage.Width = (int) ((this.Width - 20 ) / 3.0);
			btnBad.Left = this.Width - btnBad.Width - 15;
			btnAverage.Left = this.Width - btnBad.Width - btnAverage.Width - 15;

			// The two labels each take a third of the height. At a height of 600 each label is 200
			// px tall, and the answer label starts at 208, just under the question label.
			lblTestedWord.Height = this.Height / 3;
			lblAnswer.Height = this.Height / 3;
			lblAnswer.Top = this.Height / 3 + 8;

			/*
			 * Move buttons for small windows
			 * */
			if(this.Height < 200)
			{
				// Below a height of 200 these tighter offsets replace the -90 and -115 set above.
				// At a height of 180, for example, the buttons sit at 150 and the progress bar at
				// 135.
				btnShowResult.Top = btnGood.Top = btnBad.Top = btnAverage.Top = this.Height - 30;
				progressBar.Top = this.Height - 45;
			}
		}

		// Creates new tester class and sets open new set button visible to false etc.
		private void btnOpenNewSet_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openNewSet = new OpenFileDialog();
			openNewSet.Filter = "Wkuwacz(*.xml)|*.xml|All files (*.*)|*.*";
			openNewSet.InitialDirectory = MainWindow.programDirectory + @"\Sets";

			if(openNewSet.ShowDialog() == DialogResult.OK)
			{
				DataSet wordsSet = new DataSet();
				// The schema is loaded before the data, so the DataSet already has the tables
				// WordSet.xsd defines. That is why the "Words" table exists even when the file
				// contains none of its rows.
				wordsSet.ReadXmlSchema(MainWindow.programDirectory + @"\WordSet.xsd");
				try
				{
					wordsSet.ReadXml(openNewSet.FileName);
					// XML that is not a word set reads as a set with no words, which has nothing
					// to ask.
					if(wordsSet.Tables["Words"].Rows.Count < 1)
						throw new InvalidDataException();
				}
				catch
				{
					// Any failure, including the empty-set check, returns here before tester or
					// openedFileName are touched, so a set that was already open stays usable.
					MessageBox.Show("Can't read");
					openNewSet.Dispose();
					return;
				}

				// A new Tester replaces the old one, so grades from any earlier set no longer
				// reach this window.
				tester = new Tester(wordsSet);

				openedFileName = openNewSet.FileName;

				// The exact question text is kept in the label, because both getAnswer and
				// addAnswer receive lblTestedWord.Text as the question.
				lblTestedWord.Text = tester.getNewQuestion();
				btnOpenNewSet.Visible = false;
				lblAnswer.Visible = false;
				btnShowResult.Visible = true;
				btnShowResult.Enabled = true;
				btnGood.Visible = btnAverage.Visible = btnBad.Visible = false;

				// The progress bar starts from zero for each new set.
				progressBar.Value = 0;
			}
			openNewSet.Dispose();
		}

		// Show answer and answer assessment  buttons 
		private void btnShowResult_Click(object sender, System.EventArgs e)
		{
			// The answer is looked up using the question currently shown, which is why the label
			// text must not be changed between the question and the grading.
			lblAnswer.Text = tester.getAnswer( lblTestedWord.Text );
			lblAnswer.Visible = true;
			btnShowResult.Visible = false;
			btnGood.Visible = true;
			btnAverage.Visible = true;
			btnBad.Visible = true;
		}
		
		private void btnAssessment_Click( object sender, System.EventArgs e )
		{
			
			// Good, Average and Bad all share this handler and are told apart by comparing sender
			// with each button.
			if(sender == btnGood) //add to tester good answers
				tester.addAnswer(lblTestedWord.Text, Tester.AnswerType.Good);

			else if(sender == btnBad) //add to tester bad answers
			{
				tester.addAnswer(lblTestedWord.Text, Tester.AnswerType.Bad);
				// Refresh forces the red colour to paint before the UI thread is blocked; without
				// it the Sleep would run before any repaint and the colour change would never be
				// seen. DoEvents then hands the paint on to the display, which Mono otherwise
				// does only after the Sleep.
				lblTestedWord.ForeColor = lblAnswer.ForeColor=Color.Firebrick;
				this.Refresh();
				Application.DoEvents();
				// The UI thread is blocked for 3.5 seconds, so no input is handled while the text
				// is shown in red.
				Thread.Sleep(3500);
				lblTestedWord.ForeColor = lblAnswer.ForeColor=Color.Black; // because text is black by default
				
			}
			else if(sender == btnAverage) //add to tester average answers
			{
				// This works like the Bad branch but uses Sienna and a shorter 1.5-second pause. A
				// Good answer moves on with no pause.
				tester.addAnswer(lblTestedWord.Text, Tester.AnswerType.Average);
				lblTestedWord.ForeColor = lblAnswer.ForeColor=Color.Sienna;
				this.Refresh();
				Application.DoEvents();
				Thread.Sleep(1500);
				lblTestedWord.ForeColor = lblAnswer.ForeColor=Color.Black; // because text is black by default
			}
			
			/* depending on assessment get new question and set progreebar to learning proggress */
			lblTestedWord.Text = tester.getNewQuestion(); 
			// ProgressBar throws if Value is outside Minimum..Maximum. Those limits are not set
			// here, so the returned progress has to fit the default range of 0 to 100.
			progressBar.Value = tester.getProgressInLearning();

			/* set some controls visible to false etc. */
			lblAnswer.Visible = false;
			// The form returns to the question state, ready for the next reveal.
			btnShowResult.Visible = true;
			btnGood.Visible = false;
			btnBad.Visible = false;
			btnAverage.Visible = false;
		}
		


		// Some events which manage Option sub-menu

		// Create new editor class, which creates and manages editor form
		private void menuEditor_Click(object sender, System.EventArgs e)
		{
			// ShowDialog does not dispose a form when it closes, so each modal window here is
			// disposed explicitly.
			Editor editor = new Editor();
			editor.ShowDialog();
			editor.Dispose();
		}

		// Create new about class, which creates and manages about form
		private void menuAbout_Click(object sender, System.EventArgs e)
		{
			About about = new About();
			about.ShowDialog();
			about.Dispose();
		}
		
		// Create new help class, which creates and manages help form
		private void menuHelp_Click(object sender, System.EventArgs e)
		{
			Help help = new Help();
			help.ShowDialog();
			help.Dispose();
		}

		// Set checked letters sizes and invert its boolean variables
		private void menuLetterSize_Clicked(object sender, System.EventArgs e)
		{
			// The current fonts are captured so that a new size keeps each label's font name and
			// style.
			Font fontMiddlePlace = lblTestedWord.Font;
			Font fontPlaceBelow = lblAnswer.Font;
			
			// All size checkmarks are cleared first, so only the chosen item ends up checked, like
			// a radio group.
			menuLetterSizeLarge.Checked = false;
			menuLetterSizeMedium.Checked = false;
			menuLetterSizeSmall.Checked = false;
			menuLetterSizeVerySmall.Checked = false;

			if(sender == menuLetterSizeVerySmall)
			{
				// The sizes chosen below are 8/8, 12/12, 30/25 and 60/50 points, for the question
				// and the answer respectively.
				fontMiddlePlace = new Font(fontMiddlePlace.Name, 8, fontMiddlePlace.Style);
				fontPlaceBelow = new Font(fontPlaceBelow.Name, 8, fontPlaceBelow.Style);
				menuLetterSizeVerySmall.Checked = true;
			}

			if(sender == menuLetterSizeSmall)
			{
				fontMiddlePlace = new Font(fontMiddlePlace.Name, 12, fontMiddlePlace.Style);
				fontPlaceBelow = new Font(fontPlaceBelow.Name, 12, fontPlaceBelow.Style);
				menuLetterSizeSmall.Checked = true;
			}
			else if(sender == menuLetterSizeMedium)	
			{	
				fontMiddlePlace = new Font(fontMiddlePlace.Name, 30, fontMiddlePlace.Style);
				fontPlaceBelow = new Font(fontPlaceBelow.Name, 25, fontPlaceBelow.Style);
				menuLetterSizeMedium.Checked = true;
			}
			else if(sender == menuLetterSizeLarge)
			{
				fontMiddlePlace = new Font(fontMiddlePlace.Name, 60, fontMiddlePlace.Style);
				fontPlaceBelow = new Font(fontPlaceBelow.Name, 50, fontPlaceBelow.Style);
				menuLetterSizeLarge.Checked = true;
			}
			lblTestedWord.Font = fontMiddlePlace;
			lblAnswer.Font = fontPlaceBelow;
		}
		
		// Create new editor class, which loads and manages editor form
		private void menuEditCurrentSet_Click(object sender, System.EventArgs e)
		{
			// Users whose current culture is pl-PL get a Polish version of the same message.
			if(openedFileName == null)
			{
				if(CultureInfo.CurrentCulture.Name == "pl-PL")
					MessageBox.Show("Najpierw otwórz zestaw !!!");
				else
					MessageBox.Show("First open a set !!!");
			}
			else
			{
				Editor editor = new Editor();
				// The editor receives the path of the last set that loaded successfully.
				editor.ShowAndOpenFile(openedFileName);
				editor.Dispose();
			}
		}


		// Sets invert its boolean variables and colors background to specified color
		private void ColorChoose_Click(object sender, System.EventArgs e)
		{
			// Any sender that is not green or yellow falls to the else branch and restores the
			// default LightSteelBlue.
			menuColorBlue.Checked = menuColorGreen.Checked = menuColorYellow.Checked = false;
			
			if(sender == menuColorGreen)
			{
				this.BackColor = Color.DarkSeaGreen;
				menuColorGreen.Checked = true;
			}
			else if(sender == menuColorYellow)
			{
				this.BackColor = Color.Khaki;
				menuColorYellow.Checked = true;
			}
			else
			{
				this.BackColor = Color.LightSteelBlue;
				menuColorBlue.Checked = true;
			}
		}
		
		// Creates new Statistics class, which manages statistics for oppened file
		private void menuStatistics_Click(object sender, System.EventArgs e)
		{
			if(openedFileName == null)
			{
				if(CultureInfo.CurrentCulture.Name == "pl-PL")
					MessageBox.Show("Najpierw otwórz zestaw !!!");
				else
					MessageBox.Show("First open a set !!!");
			}
			else
			{
				// The statistics form gets the same Tester instance that has been recording grades
				// during this session.
				Statistics stat = new Statistics(tester);
				stat.ShowDialog();
				stat.Dispose();
			}
		}

		
		#endregion
	}
}
