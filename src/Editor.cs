/*
 * Edits a set of question and answer pairs held in a DataSet whose "Words" table is shaped by
 * WordSet.xsd in the program directory and shown in the grid. Creating or opening a set replaces
 * currentWordSet, hides the create and open buttons and enables saving. openedSetName remembers
 * the file the set came from so that saving can offer to overwrite it. Menu actions add, edit and
 * delete single rows through the EditSingleWord dialog, and cross-fill adds reversed pairs.
 * ShowAndOpenFile lets another window load a file and then show this editor modally.
 */
namespace Wkuwacz
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Globalization;

	public class Editor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu;
		/// <summary>
		/// Null until a set is created or opened; the delete, edit and cross-fill handlers check
		/// for null before using it.
		/// </summary>
		private System.Data.DataSet currentWordSet=null;
		private System.Windows.Forms.MenuItem menuMainItem;
		private System.Windows.Forms.MenuItem menuOpenSet;
		/// <summary>
		/// Path the set was last read from or written to; null for a new set or after a failed
		/// open.
		/// </summary>
		private string openedSetName=null;
		private System.Windows.Forms.MenuItem menuCreateSet;
		/// <summary>
		/// MappingName "Words" makes this style, with its two columns, apply only when the grid is
		/// bound to the table of that name.
		/// </summary>
		private System.Windows.Forms.DataGridTableStyle Style1;
		private System.Windows.Forms.DataGridTextBoxColumn question;
		private System.Windows.Forms.DataGridTextBoxColumn answer;
		private System.Windows.Forms.Button btnSaveSet;
		private System.Windows.Forms.DataGrid dataGrid;
		private System.Windows.Forms.Button btnCreateNewSet;
		private System.Windows.Forms.Button btnOpenSet;
		private System.Windows.Forms.MenuItem menuCrossFill;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuEdit;
		private System.Windows.Forms.MenuItem menuAddNewWord;
		private System.Windows.Forms.MenuItem menuDeleteCurrentWord;
		private System.Windows.Forms.MenuItem menuEditCurrentWord;
		private System.Windows.Forms.MenuItem menuWhatIsEditor;
	
		public Editor()
		{
			//
			// Required for Windows Form Designer support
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Editor));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuMainItem = new System.Windows.Forms.MenuItem();
			this.menuCreateSet = new System.Windows.Forms.MenuItem();
			this.menuOpenSet = new System.Windows.Forms.MenuItem();
			this.menuCrossFill = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuWhatIsEditor = new System.Windows.Forms.MenuItem();
			this.menuEdit = new System.Windows.Forms.MenuItem();
			this.menuAddNewWord = new System.Windows.Forms.MenuItem();
			this.menuDeleteCurrentWord = new System.Windows.Forms.MenuItem();
			this.menuEditCurrentWord = new System.Windows.Forms.MenuItem();
			this.dataGrid = new System.Windows.Forms.DataGrid();
			this.Style1 = new System.Windows.Forms.DataGridTableStyle();
			this.question = new System.Windows.Forms.DataGridTextBoxColumn();
			this.answer = new System.Windows.Forms.DataGridTextBoxColumn();
			this.btnSaveSet = new System.Windows.Forms.Button();
			this.btnCreateNewSet = new System.Windows.Forms.Button();
			this.btnOpenSet = new System.Windows.Forms.Button();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.Add(this.menuMainItem);
			this.mainMenu.MenuItems.Add(this.menuEdit);
			// 
			// menuMainItem
			// 
			this.menuMainItem.Enabled = ((bool)(resources.GetObject("menuMainItem.Enabled")));
			this.menuMainItem.MenuItems.Add(this.menuCreateSet);
			this.menuMainItem.MenuItems.Add(this.menuOpenSet);
			this.menuMainItem.MenuItems.Add(this.menuCrossFill);
			this.menuMainItem.MenuItems.Add(this.menuItem1);
			this.menuMainItem.MenuItems.Add(this.menuWhatIsEditor);
			this.menuMainItem.Text = resources.GetString("menuMainItem.Text");
			// 
			// menuCreateSet
			// 
			this.menuCreateSet.Enabled = ((bool)(resources.GetObject("menuCreateSet.Enabled")));
			this.menuCreateSet.Text = resources.GetString("menuCreateSet.Text");
			this.menuCreateSet.Click += new System.EventHandler(this.menuCreateSet_Click);
			// 
			// menuOpenSet
			// 
			this.menuOpenSet.Enabled = ((bool)(resources.GetObject("menuOpenSet.Enabled")));
			this.menuOpenSet.Text = resources.GetString("menuOpenSet.Text");
			this.menuOpenSet.Click += new System.EventHandler(this.menuOpenSet_Click);
			// 
			// menuCrossFill
			// 
			this.menuCrossFill.Enabled = ((bool)(resources.GetObject("menuCrossFill.Enabled")));
			this.menuCrossFill.Text = resources.GetString("menuCrossFill.Text");
			this.menuCrossFill.Click += new System.EventHandler(this.menuCrossFill_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			// 
			// menuWhatIsEditor
			// 
			this.menuWhatIsEditor.Enabled = ((bool)(resources.GetObject("menuWhatIsEditor.Enabled")));
			this.menuWhatIsEditor.Text = resources.GetString("menuWhatIsEditor.Text");
			this.menuWhatIsEditor.Click += new System.EventHandler(this.menuWhatIsEditor_Click);
			// 
			// menuEdit
			// 
			this.menuEdit.Enabled = ((bool)(resources.GetObject("menuEdit.Enabled")));
			this.menuEdit.MenuItems.Add(this.menuAddNewWord);
			this.menuEdit.MenuItems.Add(this.menuDeleteCurrentWord);
			this.menuEdit.MenuItems.Add(this.menuEditCurrentWord);
			this.menuEdit.Text = resources.GetString("menuEdit.Text");
			// 
			// menuAddNewWord
			// 
			this.menuAddNewWord.Enabled = ((bool)(resources.GetObject("menuAddNewWord.Enabled")));
			this.menuAddNewWord.Text = resources.GetString("menuAddNewWord.Text");
			this.menuAddNewWord.Click += new System.EventHandler(this.menuAddNewWord_Click);
			// 
			// menuDeleteCurrentWord
			// 
			this.menuDeleteCurrentWord.Enabled = ((bool)(resources.GetObject("menuDeleteCurrentWord.Enabled")));
			this.menuDeleteCurrentWord.Text = resources.GetString("menuDeleteCurrentWord.Text");
			this.menuDeleteCurrentWord.Click += new System.EventHandler(this.menuDeleteCurrentWord_Click);
			// 
			// menuEditCurrentWord
			// 
			this.menuEditCurrentWord.Enabled = ((bool)(resources.GetObject("menuEditCurrentWord.Enabled")));
			this.menuEditCurrentWord.Text = resources.GetString("menuEditCurrentWord.Text");
			this.menuEditCurrentWord.Click += new System.EventHandler(this.menuEditCurrentWord_Click);
			// 
			// dataGrid
			// 
			this.dataGrid.BackColor = System.Drawing.Color.Wheat;
			this.dataGrid.Enabled = ((bool)(resources.GetObject("dataGrid.Enabled")));
			this.dataGrid.HeaderBackColor = System.Drawing.Color.LightSteelBlue;
			this.dataGrid.Location = ((System.Drawing.Point)(resources.GetObject("dataGrid.Location")));
			this.dataGrid.SelectionBackColor = System.Drawing.Color.MidnightBlue;
			this.dataGrid.Size = ((System.Drawing.Size)(resources.GetObject("dataGrid.Size")));
			this.dataGrid.TableStyles.Add(this.Style1);
			this.dataGrid.Text = resources.GetString("dataGrid.Text");
			this.dataGrid.Visible = ((bool)(resources.GetObject("dataGrid.Visible")));
			// 
			// Style1
			// 
			this.Style1.MappingName = "Words";
			this.Style1.GridColumnStyles.Add(this.question);
			this.Style1.GridColumnStyles.Add(this.answer);
			// 
			// question
			// 
			this.question.MappingName = "question";
			this.question.HeaderText = resources.GetString("question.HeaderText");
			this.question.NullText = resources.GetString("question.NullText");
			this.question.Width = ((int)(resources.GetObject("question.Width")));
			// 
			// answer
			// 
			this.answer.MappingName = "answer";
			this.answer.HeaderText = resources.GetString("answer.HeaderText");
			this.answer.NullText = resources.GetString("answer.NullText");
			this.answer.Width = ((int)(resources.GetObject("answer.Width")));
			// 
			// btnSaveSet
			// 
			this.btnSaveSet.Enabled = ((bool)(resources.GetObject("btnSaveSet.Enabled")));
			this.btnSaveSet.Font = ((System.Drawing.Font)(resources.GetObject("btnSaveSet.Font")));
			this.btnSaveSet.Location = ((System.Drawing.Point)(resources.GetObject("btnSaveSet.Location")));
			this.btnSaveSet.Size = ((System.Drawing.Size)(resources.GetObject("btnSaveSet.Size")));
			this.btnSaveSet.Text = resources.GetString("btnSaveSet.Text");
			this.btnSaveSet.Visible = ((bool)(resources.GetObject("btnSaveSet.Visible")));
			this.btnSaveSet.Click += new System.EventHandler(this.btnSaveSet_Click);
			// 
			// btnCreateNewSet
			// 
			this.btnCreateNewSet.Enabled = ((bool)(resources.GetObject("btnCreateNewSet.Enabled")));
			this.btnCreateNewSet.Font = ((System.Drawing.Font)(resources.GetObject("btnCreateNewSet.Font")));
			this.btnCreateNewSet.Location = ((System.Drawing.Point)(resources.GetObject("btnCreateNewSet.Location")));
			this.btnCreateNewSet.Size = ((System.Drawing.Size)(resources.GetObject("btnCreateNewSet.Size")));
			this.btnCreateNewSet.Text = resources.GetString("btnCreateNewSet.Text");
			this.btnCreateNewSet.Visible = ((bool)(resources.GetObject("btnCreateNewSet.Visible")));
			this.btnCreateNewSet.Click += new System.EventHandler(this.menuCreateSet_Click);
			// 
			// btnOpenSet
			// 
			this.btnOpenSet.Enabled = ((bool)(resources.GetObject("btnOpenSet.Enabled")));
			this.btnOpenSet.Font = ((System.Drawing.Font)(resources.GetObject("btnOpenSet.Font")));
			this.btnOpenSet.Location = ((System.Drawing.Point)(resources.GetObject("btnOpenSet.Location")));
			this.btnOpenSet.Size = ((System.Drawing.Size)(resources.GetObject("btnOpenSet.Size")));
			this.btnOpenSet.Text = resources.GetString("btnOpenSet.Text");
			this.btnOpenSet.Visible = ((bool)(resources.GetObject("btnOpenSet.Visible")));
			this.btnOpenSet.Click += new System.EventHandler(this.menuOpenSet_Click);
			// 
			// Editor
			// 
			this.BackColor = System.Drawing.Color.LightSteelBlue;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.btnOpenSet);
			this.Controls.Add(this.btnCreateNewSet);
			this.Controls.Add(this.btnSaveSet);
			this.Controls.Add(this.dataGrid);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Menu = this.mainMenu;
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Resize += new System.EventHandler(this.Editor_Resize);
		}
		#endregion

		private void menuWhatIsEditor_Click(object sender, System.EventArgs e)
		{
			// Opened without ShowDialog, so the help window stays open alongside the editor.
			Help help=new Help();
			help.Show();
		}

		private void menuCreateSet_Click(object sender, System.EventArgs e)
		{
			// The set holds only the schema, so the grid starts with an empty Words table.
			currentWordSet=new DataSet();

			//Read Schema - from file 
			currentWordSet.ReadXmlSchema(MainWindow.programDirectory+"\\WordSet.xsd");
			
			dataGrid.DataSource=currentWordSet.Tables["Words"];

			btnCreateNewSet.Visible=false;
			btnOpenSet.Visible=false;
			btnSaveSet.Enabled=true;

			// A new set has no file yet, so the first save always asks for a location.
			openedSetName=null;
		}

		private void btnSaveSet_Click(object sender, System.EventArgs e)
		{
			// An empty table is not saved; the method returns without a message.
			if(currentWordSet.Tables["Words"].Rows.Count<1)return;

			// Select() with no arguments leaves out deleted rows, which could not be read here.
			// Missing answers and weights are filled before writing.
			foreach(DataRow row in currentWordSet.Tables["Words"].Select())
			{
				if(row.IsNull("answer"))row["answer"]="Undefined !!! \n(Correct your set)";
				if(row.IsNull("probability"))row["probability"]=1;
				// Weights below 0.1, including zero and negatives, are reset to 1, so 0.05 becomes
				// 1 and 0.1 stays.
				if((float)row["probability"]<0.1f)row["probability"]=1;
			}
			
			string fileName=null;

			
			//jeżeli ten zestaw został już otwarty z pliku
			if(openedSetName!=null)
			{
				DialogResult resultado;
				// The prompt's language follows the current culture. Yes keeps the old path, No
				// falls through to the save dialog, and Cancel stops the save.
				if(CultureInfo.CurrentCulture.Name=="pl-PL")
					resultado=MessageBox.Show("Zapisać jako "+openedSetName+" (Tak) czy jako nowy plik (Nie) ???","Save",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				else
					resultado=MessageBox.Show("Overwrite existing file "+openedSetName+"(Yes) or write in new location (No) ???","Save",MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

				if(resultado==DialogResult.Yes)fileName=openedSetName;
								
				//abort saving
				if(resultado==DialogResult.Cancel)return;

			}





			//zestaw nie był otwierany z pliku, albo wybrano zapis w nowym miejscu
			if(fileName==null)
			{
				// Reached for a set never saved or opened, or when No was chosen above.
				SaveFileDialog  dialog=new SaveFileDialog ();

				dialog.Filter="Wkuwacz(*.xml)|*.xml|All files (*.*)|*.*";

				DialogResult res=dialog.ShowDialog(); 
	
				// Cancelling leaves fileName null, so nothing is written.
				if(res== DialogResult.OK)	fileName=dialog.FileName;
			}

			if(fileName!=null)
			{
				currentWordSet.WriteXml(fileName);
				// The path is remembered so the next save offers to overwrite this file.
				openedSetName=fileName;
			}
		}

		private void menuOpenSet_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog dialog=new OpenFileDialog();

			// So:  Displayed text|filter|Display text|filter
			dialog.Filter="Wkuwacz(*.xml)|*.xml|All files (*.*)|*.*";
			
			DialogResult result=dialog.ShowDialog();
			if(result == DialogResult.OK)
				openFile(dialog.FileName);

		}

		private void Editor_Resize(object sender, System.EventArgs e)
		{
			// Height and Width are the outer form size. For example, at a height of 400 the
			// buttons sit at 310 and the grid is 285 tall. The open button takes the width left
			// beside the create button.
			btnOpenSet.Top=btnCreateNewSet.Top=btnSaveSet.Top=Height-90;

			dataGrid.Height=Height-115;
			dataGrid.Width=btnSaveSet.Width=Width-25;
			btnOpenSet.Width=Width-25-btnCreateNewSet.Width;
			// On short forms the buttons sit 5 pixels above the bottom edge. With a height of 150
			// and 30-pixel buttons, they go to 115 and the grid becomes 95 tall.
			if(Height<200)
			{
				btnOpenSet.Top=btnCreateNewSet.Top=btnSaveSet.Top=Height-btnOpenSet.Height-5;
				dataGrid.Height=Height-btnOpenSet.Height-25;
			}
		}

		private void menuCrossFill_Click(object sender, System.EventArgs e)
		{
			string message="Cross-fill enable you to create reverse answers and questions.\n\n Save your set before continuing. \n\nDo you wish to continue ???";

			if(CultureInfo.CurrentCulture.Name=="pl-PL")
				message="Ta opcja pozwala na szybkie uzupełnienie danego zestawu o zapytania 'odwrotne'. Słówka, które do tej pory były pytaniami staną się odpowiedziami, a dotychczasowe odpowiedzi - będą pytaniami. \n\n Zalecam zapisanie zestawu przed kontynuacją. Czy chcesz kontynuować ??? ";

			if(MessageBox.Show(message,"Wkuwacz",MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)==DialogResult.Yes)
			{
				if(currentWordSet==null) 
					if(CultureInfo.CurrentCulture.Name=="pl-PL") MessageBox.Show("Najpierw otwórz lub stwórz nowy zestaw !!!");
					else MessageBox.Show("First open or create word-set !!!");
				else
				{
					// The count is taken before the loop, so reversed rows added during the loop
					// are not reversed again.
					int numberOfRows=currentWordSet.Tables["Words"].Rows.Count;
					for(int i=0;i<numberOfRows;i++)							
					{
						// Deleted rows can't be read, and a row with no answer has nothing to reverse.
						if(currentWordSet.Tables["Words"].Rows[i].RowState==DataRowState.Deleted || currentWordSet.Tables["Words"].Rows[i].IsNull("answer"))continue;
					
						// Find looks up the answer as a primary-key value. For "dog"→"pies", a new
						// row "pies"→"dog" is added if no row is keyed "pies"; if "pies"→"psy"
						// exists, it becomes "psy\ndog". Added rows get no weight, and saving
						// fills in 1.
						if(currentWordSet.Tables["Words"].Rows.Find(currentWordSet.Tables["Words"].Rows[i]["answer"]) == null)
						{
							DataRow newRow=currentWordSet.Tables["Words"].NewRow();
							newRow["question"]=currentWordSet.Tables["Words"].Rows[i]["answer"];
							newRow["answer"]=currentWordSet.Tables["Words"].Rows[i]["question"];
							currentWordSet.Tables["Words"].Rows.Add(newRow);
						}
						else
						{
							DataRow currentEntry=currentWordSet.Tables["Words"].Rows.Find(currentWordSet.Tables["Words"].Rows[i]["answer"]);
							currentEntry["answer"]=currentEntry["answer"]+"\n"+currentWordSet.Tables["Words"].Rows[i]["question"];
						}
					}
				}
			}
		}

		public void ShowAndOpenFile(string fileName)
		{
			// If the file can't be read, the error is shown and the editor still opens with its
			// earlier state.
			openFile(fileName);
			
			ShowDialog();
		}
		
		private void openFile(string fileName)
		{	
			try
			{
				// The schema is read first so that ReadXml fills the Words table with the schema's
				// columns and types.
				DataSet wordSet=new DataSet();
				
				//Read Schema - from file 
				wordSet.ReadXmlSchema(MainWindow.programDirectory+"\\WordSet.xsd");

				//Read actual data from the file
				wordSet.ReadXml(fileName);
				
				// The open set is replaced only once the file has been read.
				currentWordSet=wordSet;
				dataGrid.DataSource=currentWordSet.Tables["Words"];
			
				btnCreateNewSet.Visible=false;
				btnOpenSet.Visible=false;
				btnSaveSet.Enabled=true;

				openedSetName=fileName;
			}
			catch
			{
				// Any failure reading the schema or the data lands here. The previously open set
				// stays in the grid, but its file name is cleared, so the next save asks for a
				// location.
				MessageBox.Show("Can't read");
				openedSetName=null;
			}
			


		}

		private void menuAddNewWord_Click(object sender, System.EventArgs e)
		{
			EditSingleWord wordWindow=new EditSingleWord();
			if(wordWindow.ShowDialog()==DialogResult.OK)
			{
				try
				{
					DataRow newRow=currentWordSet.Tables["Words"].NewRow();
					newRow["question"]=wordWindow.txtQuestion.Text;
					newRow["answer"]=wordWindow.txtAnswer.Text;
					// If no set is open, the weight is not an integer, or the table rejects the
					// row, the exception is caught before Rows.Add and nothing is added.
					newRow["probability"]=int.Parse(wordWindow.txtProbability.Text);
					currentWordSet.Tables["Words"].Rows.Add(newRow);

				}
				catch
				{
					MessageBox.Show("Error !!!");
				}
			
			}			
		}


		private void menuDeleteCurrentWord_Click(object sender, System.EventArgs e)
		{
			// CurrentRowIndex counts rows of the DefaultView, in the grid's order. An index equal
			// to the view's count, such as 3 with three rows, is the empty new-row line.
			if(currentWordSet==null)
				MessageBox.Show("First open or create set !!!");
			else if (currentWordSet.Tables["Words"].DefaultView.Count<=dataGrid.CurrentRowIndex)
				MessageBox.Show("First select a row !!!");
			else
				currentWordSet.Tables["Words"].DefaultView[dataGrid.CurrentRowIndex].Delete();
		
			
		}

		private void menuEditCurrentWord_Click(object sender, System.EventArgs e)
		{
			if(currentWordSet==null)
				MessageBox.Show("First open or create set !!!");
			else if (currentWordSet.Tables["Words"].DefaultView.Count<=dataGrid.CurrentRowIndex)
				MessageBox.Show("First select a row !!!");
			else
			{
				EditSingleWord wordWindow=new EditSingleWord();

				
				// Going through the DefaultView gives the row shown at that position even when the
				// grid is sorted.
				DataRow row=currentWordSet.Tables["Words"].DefaultView[dataGrid.CurrentRowIndex].Row;
				wordWindow.txtQuestion.Text=row["question"].ToString();
				wordWindow.txtAnswer.Text=row["answer"].ToString();
				// The stored weight is shown; a row that has none yet, such as one that cross-fill
				// added, shows 1.
				wordWindow.txtProbability.Text=row.IsNull("probability") ? "1" : row["probability"].ToString();


				if(wordWindow.ShowDialog()==DialogResult.OK)
				{
					try
					{
						// Question and answer are written before the weight is parsed, so a bad
						// weight keeps the new text and leaves only the weight unchanged.
						row["question"]=wordWindow.txtQuestion.Text;
						row["answer"]=wordWindow.txtAnswer.Text;
						row["probability"]=int.Parse(wordWindow.txtProbability.Text);

					}
					catch
					{
						MessageBox.Show("Error !!!");
					}
			
				}			
			}
		}
	}
}
