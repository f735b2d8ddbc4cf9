/*
 * Runs the application's jobs end to end with xUnit. Each test builds a MainWindow or an Editor,
 * reaches its private controls by reflection and clicks them. A modal window blocks the click that
 * opens it, so whenOpen arms a Windows Forms timer first. The timer ticks inside the modal message
 * loop and answers the new window. Nested whenOpen calls answer chains, such as a dialog followed
 * by a message box. Results are read from the controls, from the grid's table or from saved files,
 * and checked against the sample Sets/Animals.xml, which holds five words.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Wkuwacz;
using WkuwaczClassLibrary;
using Xunit;

// Each job as the user runs it: the controls are clicked, and the modal windows they open are
// answered from a timer while they run.
public class JobTests
{
	/// <summary>
	/// This is the folder of sample sets beside the test binaries.
	/// </summary>
	static readonly string sets=Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sets");

	static T get<T>(object form, string name)
	{
		// Reads any instance field, public or private, by name. An unknown name makes GetField
		// return null, and the call then fails with NullReferenceException; a field of another
		// type fails the cast.
		return (T)form.GetType().GetField(name, BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.Instance).GetValue(form);
	}

	// Calls answer with the next modal window that opens: a message box, a file dialog or a form.
	static void whenOpen(Action<Form> answer)
	{
		// Forms open before arming are ignored, so a nested whenOpen armed inside a handler waits
		// for the next window, not for the one being answered.
		ArrayList before=new ArrayList(Application.OpenForms);
		Timer timer=new Timer();
		// The timer polls every 100 ms until a new modal form shows up.
		timer.Interval=100;
		timer.Tick+=delegate
		{
			// Form.Modal is true only for a form shown by ShowDialog, so windows opened with Show
			// are not caught here.
			foreach(Form form in Application.OpenForms)
				if(form.Modal && !before.Contains(form))
				{
					// The timer is disposed before answering, so it cannot answer a second window,
					// even if the answer opens another modal loop that would keep ticking it.
					timer.Dispose();
					answer(form);
					return;
				}
		};
		// Arming must come before the click, because the click returns only once the modal window
		// has closed.
		timer.Start();
	}

	static void click(Form form, string button)
	{
		// Searches only the form's top-level controls and drops the & mnemonic marks, so "&Open"
		// matches "Open"; with no match, nothing is clicked.
		foreach(Control control in form.Controls)
			if(control is Button && control.Text.Replace("&", "")==button)
			{
				((Button)control).PerformClick();
				return;
			}
	}

	// Types the file name into an open or save dialog and confirms it.
	static void pick(Form dialog, string file, string button)
	{
		// When the dialog opens, its file name box holds focus, so the name goes there. A bare
		// name is resolved against the dialog's starting folder.
		foreach(Control control in dialog.Controls)
			if(control.Focused)control.Text=file;
		click(dialog, button);
	}

	// Hands the message of the next message box to said, and closes the box.
	static void whenMessage(Action<string> said)
	{
		// Clicking OK closes the box, which lets the blocked click return.
		whenOpen(box => { said(get<string>(box, "msgbox_text")); click(box, "OK"); });
	}

	// The message a message box shows when control is clicked.
	static string messageOf(Action clickControl)
	{
		// The message stays null if no box opens.
		string message=null;
		whenMessage(text => message=text);
		clickControl();
		// The handler has already run here, because clickControl returns only after the box is
		// closed.
		return message;
	}

	// The main window with the sample set opened through its button; the open dialog starts in
	// Sets/, so the file's bare name is enough.
	static MainWindow mainWindowWithSet()
	{
		MainWindow window=new MainWindow();
		// The window is shown so that the Visible checks on its buttons can be true; a control
		// reads as hidden while its form is.
		window.Show();
		// Armed before the click, which opens the dialog and blocks.
		whenOpen(dialog => pick(dialog, "Animals.xml", "Open"));
		get<Button>(window, "btnOpenNewSet").PerformClick();
		return window;
	}

	// The answer of a question of the sample set; null for none.
	static string sampleAnswer(string question)
	{
		DataSet set=new DataSet();
		// Read without a schema, every column comes back as a string, so the casts below hold;
		// this helper answers "is this a question of the sample?"
		set.ReadXml(Path.Combine(sets, "Animals.xml"));
		foreach(DataRow row in set.Tables["Words"].Rows)
			if((string)row["question"]==question)return (string)row["answer"];
		return null;
	}

	static DataTable words(Editor editor)
	{
		// The grid's DataSource is the Words table, so tests add rows to it directly, as typing in
		// the grid would.
		return (DataTable)get<DataGrid>(editor, "dataGrid").DataSource;
	}

	static Editor editorWith(params object[] rows)
	{
		Editor editor=new Editor();
		editor.Show();
		get<Button>(editor, "btnCreateNewSet").PerformClick();
		// Arguments come in triples that fill the columns in order: question, answer, weight.
		for(int i=0;i<rows.Length;i+=3)words(editor).Rows.Add(rows[i], rows[i+1], rows[i+2]);
		return editor;
	}

	static string copyOfSample()
	{
		string file=Path.GetTempFileName();
		// GetTempFileName creates an empty file, and Copy with overwrite replaces it, so saving
		// into the copy never touches the sample.
		File.Copy(Path.Combine(sets, "Animals.xml"), file, true);
		return file;
	}

	[Fact]
	public void OpensSetByButtonAndMenu()
	{
		using(MainWindow window=mainWindowWithSet())
		{
			Assert.NotNull(sampleAnswer(get<Label>(window, "lblTestedWord").Text));
			Assert.Equal(0, get<ProgressBar>(window, "progressBar").Value);
			Assert.True(get<Button>(window, "btnShowResult").Visible);
			Assert.False(get<Button>(window, "btnOpenNewSet").Visible);

			// Clearing the label makes the next check prove that the menu loaded the set again and
			// drew a question.
			get<Label>(window, "lblTestedWord").Text="";
			whenOpen(dialog => pick(dialog, "Animals.xml", "Open"));
			get<MenuItem>(window, "menuOpenNewSet").PerformClick();
			Assert.NotNull(sampleAnswer(get<Label>(window, "lblTestedWord").Text));

			// A file that is not a word set is refused, and the open set stays.
			string question=get<Label>(window, "lblTestedWord").Text;
			// One content is plain text and one is well-formed XML with no Words table; both must
			// be refused.
			foreach(string content in new string[] { "no set", "<list><item>x</item></list>" })
			{
				string file=Path.GetTempFileName();
				File.WriteAllText(file, content);
				string message=null;
				// The message arm is set inside the dialog handler, so the dialog is already in
				// its snapshot and only the box that follows is answered.
				whenOpen(dialog => { whenMessage(text => message=text); pick(dialog, file, "Open"); });
				get<MenuItem>(window, "menuOpenNewSet").PerformClick();
				Assert.Equal("Can't read", message);
			}
			Assert.Equal(question, get<Label>(window, "lblTestedWord").Text);
		}
	}

	[Fact]
	public void ShowsAnswerOfCurrentQuestion()
	{
		using(MainWindow window=mainWindowWithSet())
		{
			get<Button>(window, "btnShowResult").PerformClick();
			Assert.Equal(sampleAnswer(get<Label>(window, "lblTestedWord").Text), get<Label>(window, "lblAnswer").Text);
			Assert.True(get<Label>(window, "lblAnswer").Visible);
			Assert.True(get<Button>(window, "btnGood").Visible);
		}
	}

	[Fact]
	public void RatingsGoToTesterFlashAndMoveProgress()
	{
		using(MainWindow window=mainWindowWithSet())
		{
			ArrayList colours=new ArrayList();
			// This records every colour change of the question label, in order.
			get<Label>(window, "lblTestedWord").ForeColorChanged+=delegate { colours.Add(get<Label>(window, "lblTestedWord").ForeColor); };

			get<Button>(window, "btnShowResult").PerformClick();
			get<Button>(window, "btnGood").PerformClick();
			// One Good out of five words gives 1*100/5 = 20.
			Assert.Equal(20, get<ProgressBar>(window, "progressBar").Value);
			Assert.NotNull(sampleAnswer(get<Label>(window, "lblTestedWord").Text));
			Assert.False(get<Label>(window, "lblAnswer").Visible);
			Assert.Empty(colours);

			get<Button>(window, "btnShowResult").PerformClick();
			get<Button>(window, "btnAverage").PerformClick();
			get<Button>(window, "btnShowResult").PerformClick();
			get<Button>(window, "btnBad").PerformClick();
			// Average flashes Sienna and Bad flashes Firebrick, each back to Black before the next
			// rating.
			Assert.Equal(new object[] { Color.Sienna, Color.Black, Color.Firebrick, Color.Black }, colours.ToArray());

			Tester tester=get<Tester>(window, "tester");
			Assert.Equal(new int[] { 1, 1, 1 }, new int[] { tester.getGoodAnswers(), tester.getAverageAnswers(), tester.getBadAnswers() });
		}
	}

	[Fact]
	public void SetsLetterSize()
	{
		using(MainWindow window=new MainWindow())
		{
			// Each menu item is paired with the font size it must set.
			foreach(object[] size in new object[][] { new object[] { "menuLetterSizeVerySmall", 8f }, new object[] { "menuLetterSizeSmall", 12f },
				new object[] { "menuLetterSizeMedium", 30f }, new object[] { "menuLetterSizeLarge", 60f } })
			{
				MenuItem item=get<MenuItem>(window, (string)size[0]);
				item.PerformClick();
				Assert.Equal((float)size[1], get<Label>(window, "lblTestedWord").Font.Size);
				Assert.True(item.Checked);
			}
			// Checking a size unchecks the one checked before.
			Assert.False(get<MenuItem>(window, "menuLetterSizeSmall").Checked);
		}
	}

	[Fact]
	public void SetsColour()
	{
		using(MainWindow window=new MainWindow())
		{
			get<MenuItem>(window, "menuColorGreen").PerformClick();
			Assert.Equal(Color.DarkSeaGreen, window.BackColor);
			get<MenuItem>(window, "menuColorYellow").PerformClick();
			Assert.Equal(Color.Khaki, window.BackColor);
			get<MenuItem>(window, "menuColorBlue").PerformClick();
			Assert.Equal(Color.LightSteelBlue, window.BackColor);
			Assert.False(get<MenuItem>(window, "menuColorYellow").Checked);
		}
	}

	[Fact]
	public void EditsCurrentSetOnlyWhenOneIsOpen()
	{
		using(MainWindow window=new MainWindow())
			Assert.Equal("First open a set !!!", messageOf(get<MenuItem>(window, "menuEditCurrentSet").PerformClick));

		using(MainWindow window=mainWindowWithSet())
		{
			int rows=0;
			// The editor opens modally, already holding the five rows of the open set.
			whenOpen(editor => { rows=words((Editor)editor).Rows.Count; editor.Close(); });
			get<MenuItem>(window, "menuEditCurrentSet").PerformClick();
			Assert.Equal(5, rows);
		}
	}

	[Fact]
	public void ShowsStatisticsOnlyWhenSetIsOpen()
	{
		using(MainWindow window=new MainWindow())
			Assert.Equal("First open a set !!!", messageOf(get<MenuItem>(window, "menuStatistics").PerformClick));

		using(MainWindow window=mainWindowWithSet())
		{
			get<Button>(window, "btnShowResult").PerformClick();
			get<Button>(window, "btnGood").PerformClick();
			string shown=null;
			whenOpen(statistics => { shown=get<Label>(statistics, "lblStatistics").Text; statistics.Close(); });
			get<MenuItem>(window, "menuStatistics").PerformClick();
			// Progress is 1*100/5 = 20, for one Good among five words.
			Assert.Equal("Words: 5\nGood: 1\nAverage: 0\nBad: 0\nProgress: 20 %", shown);
		}
	}

	[Fact]
	public void ShowsHelpAndAbout()
	{
		using(MainWindow window=new MainWindow())
		{
			Form help=null;
			whenOpen(form => { help=form; form.Close(); });
			get<MenuItem>(window, "menuHelp").PerformClick();
			Assert.IsType<Wkuwacz.Help>(help);

			string name=null;
			whenOpen(about => { name=get<Label>(about, "labelName").Text; about.Close(); });
			get<MenuItem>(window, "menuAbout").PerformClick();
			Assert.Equal("Wkuwacz, ver 1.0", name);
		}
	}

	[Fact]
	public void OpensEditorFromMenu()
	{
		using(MainWindow window=new MainWindow())
		{
			Form editor=null;
			whenOpen(form => { editor=form; form.Close(); });
			get<MenuItem>(window, "menuEditor").PerformClick();
			Assert.IsType<Editor>(editor);
		}
	}

	[Fact]
	public void ResizingLaysOutControls()
	{
		using(MainWindow window=new MainWindow())
		{
			// At 800×500, btnBad ends 15 px inside the right edge, btnAverage ends where btnBad
			// starts, and the bar sits 115 px above the bottom.
			window.Size=new Size(800, 500);
			Button bad=get<Button>(window, "btnBad");
			Assert.Equal(window.Width-15, bad.Right);
			Assert.Equal(bad.Left, get<Button>(window, "btnAverage").Right);
			Assert.Equal(window.Height-115, get<ProgressBar>(window, "progressBar").Top);
			window.Size=new Size(800, 180);
			// At a height of 180, btnBad's top is 180-30 = 150.
			Assert.Equal(window.Height-30, bad.Top);
		}
		using(Editor editor=new Editor())
		{
			editor.Size=new Size(800, 500);
			// For an 800×500 editor, these fixed values are the grid's height and the save
			// button's top.
			Assert.Equal(385, get<DataGrid>(editor, "dataGrid").Height);
			Assert.Equal(410, get<Button>(editor, "btnSaveSet").Top);
		}
	}

	[Fact]
	public void CreatesNewSetByButtonAndMenu()
	{
		using(Editor editor=editorWith())
		{
			Assert.Equal(0, words(editor).Rows.Count);
			Assert.True(get<Button>(editor, "btnSaveSet").Enabled);
			Assert.False(get<Button>(editor, "btnOpenSet").Visible);

			words(editor).Rows.Add("dog", "pies", 1f);
			// A new set empties the grid, dropping the "dog" row added before.
			get<MenuItem>(editor, "menuCreateSet").PerformClick();
			Assert.Equal(0, words(editor).Rows.Count);
		}
	}

	[Fact]
	public void OpensSetByButtonAndMenuOrSaysCantRead()
	{
		using(Editor editor=new Editor())
		{
			editor.Show();
			// The full path makes the test independent of the dialog's starting folder.
			whenOpen(dialog => pick(dialog, Path.Combine(sets, "Animals.xml"), "Open"));
			get<Button>(editor, "btnOpenSet").PerformClick();
			Assert.Equal(5, words(editor).Rows.Count);

			string file=Path.GetTempFileName();
			File.WriteAllText(file, "no set");
			string message=null;
			whenOpen(dialog => { whenMessage(text => message=text); pick(dialog, file, "Open"); });
			get<MenuItem>(editor, "menuOpenSet").PerformClick();
			Assert.Equal("Can't read", message);
			// After a failed read, the grid still shows the Words table of currentWordSet.
			Assert.Same(words(editor), get<DataSet>(editor, "currentWordSet").Tables["Words"]);
		}
	}

	[Fact]
	public void SavesFillingAnswersAndWeights()
	{
		string file=copyOfSample();
		using(Editor editor=new Editor())
		{
			editor.Show();
			whenOpen(dialog => pick(dialog, file, "Open"));
			get<Button>(editor, "btnOpenSet").PerformClick();
			// One row has no answer and weight 0.05, and one has an answer but no weight.
			words(editor).Rows.Add("sun", null, 0.05f);
			words(editor).Rows.Add("moon", "księżyc", null);
			// Yes to the box saves into the file that was opened.
			whenOpen(box => click(box, "Yes"));
			get<Button>(editor, "btnSaveSet").PerformClick();

			string other=Path.GetTempFileName()+".xml";
			// No leads to a save dialog, so its arm is set before clicking No; the box is in that
			// snapshot and is not picked again.
			whenOpen(box => { whenOpen(dialog => pick(dialog, other, "Save")); click(box, "No"); });
			get<Button>(editor, "btnSaveSet").PerformClick();

			foreach(string saved in new string[] { file, other })
			{
				DataSet set=new DataSet();
				set.ReadXml(saved);
				// The file now holds the five sample rows plus the two added ones.
				Assert.Equal(7, set.Tables["Words"].Rows.Count);
				// The saved file has the missing answer filled with this text, and both weights
				// are written as "1". Values are strings because the file is read without a
				// schema.
				Assert.Equal("Undefined !!! \n(Correct your set)", set.Tables["Words"].Rows[5]["answer"]);
				Assert.Equal("1", set.Tables["Words"].Rows[5]["probability"]);
				Assert.Equal("1", set.Tables["Words"].Rows[6]["probability"]);
			}
		}
	}

	[Fact]
	public void CrossFillAddsReversedPairs()
	{
		// Before cross-fill: pies→hound, dog→pies, and sun with no answer.
		using(Editor editor=editorWith("pies", "hound", 1f, "dog", "pies", 1f, "sun", null, 1f))
		{
			whenOpen(box => click(box, "Yes"));
			get<MenuItem>(editor, "menuCrossFill").PerformClick();
			DataTable table=words(editor);
			// Only "hound" is new as a question; sun, having no answer, adds nothing.
			Assert.Equal(4, table.Rows.Count);
			// pies keeps "hound" and gains "dog" from dog→pies, joined by a newline; Find works
			// because question is the table's key.
			Assert.Equal("hound\ndog", table.Rows.Find("pies")["answer"]);
			Assert.Equal("pies", table.Rows.Find("hound")["answer"]);
		}
	}

	[Fact]
	public void AddsWordOrSaysError()
	{
		using(Editor editor=editorWith())
		{
			whenOpen(word => {
				Assert.Equal("1", ((EditSingleWord)word).txtProbability.Text);
				((EditSingleWord)word).txtQuestion.Text="sun";
				((EditSingleWord)word).txtAnswer.Text="słońce";
				((EditSingleWord)word).txtProbability.Text="3";
				click(word, "OK");
			});
			get<MenuItem>(editor, "menuAddNewWord").PerformClick();
			// The typed "3" is stored as the float 3.
			Assert.Equal(3f, words(editor).Rows.Find("sun")["probability"]);

			string message=null;
			whenOpen(word => {
				((EditSingleWord)word).txtQuestion.Text="moon";
				((EditSingleWord)word).txtProbability.Text="0.5";
				// A word with no answer and weight "0.5" gets an error box and no row, so the
				// count stays at 1.
				whenMessage(text => message=text);
				click(word, "OK");
			});
			get<MenuItem>(editor, "menuAddNewWord").PerformClick();
			Assert.Equal("Error !!!", message);
			Assert.Equal(1, words(editor).Rows.Count);
		}
	}

	[Fact]
	public void DeletesCurrentWordOnlyInSet()
	{
		using(Editor editor=new Editor())
			Assert.Equal("First open or create set !!!", messageOf(get<MenuItem>(editor, "menuDeleteCurrentWord").PerformClick));

		// Sorted by the Question header, the first row of the grid is "cat".
		using(Editor editor=editorWith("dog", "pies", 1f, "cat", "kot", 1f))
		{
			// With the view sorted, grid row 0 is "cat", so deletion follows the grid's order, not
			// the table's.
			words(editor).DefaultView.Sort="question";
			get<MenuItem>(editor, "menuDeleteCurrentWord").PerformClick();
			Assert.Equal(1, words(editor).Rows.Count);
			Assert.Equal("dog", words(editor).Rows[0]["question"]);

			// On the grid's new-row line, deleting drops that line alone.
			get<DataGrid>(editor, "dataGrid").CurrentRowIndex=1;
			get<MenuItem>(editor, "menuDeleteCurrentWord").PerformClick();
			Assert.Equal(1, words(editor).Rows.Count);
		}
		using(Editor editor=editorWith())
		{
			// An empty set has no current row to delete.
			Assert.Equal("First select a row !!!", messageOf(get<MenuItem>(editor, "menuDeleteCurrentWord").PerformClick));
		}
	}

	[Fact]
	public void EditsCurrentWordKeepingItsWeight()
	{
		// Sorted by the Question header, the first row of the grid is "bird", which has no answer.
		using(Editor editor=editorWith("dog", "psy", 1f, "bird", null, 5f))
		{
			words(editor).DefaultView.Sort="question";
			whenOpen(word => { ((EditSingleWord)word).txtAnswer.Text="ptak"; click(word, "OK"); });
			get<MenuItem>(editor, "menuEditCurrentWord").PerformClick();
			Assert.Equal("ptak", words(editor).Rows.Find("bird")["answer"]);
			// The weight 5 survives the edit, and the missing answer is filled.
			Assert.Equal(5f, words(editor).Rows.Find("bird")["probability"]);
		}
	}

	[Fact]
	public void WhatIsEditorShowsHelp()
	{
		using(Editor editor=new Editor())
		{
			get<MenuItem>(editor, "menuWhatIsEditor").PerformClick();
			Form help=null;
			// Help opens without ShowDialog, so it is found among the open forms rather than
			// through whenOpen, and closed after the check.
			foreach(Form form in Application.OpenForms)
				if(form is Wkuwacz.Help)help=form;
			Assert.NotNull(help);
			help.Close();
		}
	}
}
