namespace WkuwaczClassLibrary
{
	using System;
	using System.Collections;
	using System.Data;

	/// <summary>
	/// Asks the questions of a word set at random, each in proportion to its weight, and keeps
	/// the ratings of the answers: a word rated Good comes back less often, one rated Bad more.
	/// </summary>
	public class Tester
	{
		public enum AnswerType { Good, Average, Bad }

		private DataTable words;
		// Weight of each question, changed by the ratings; the set itself is not changed.
		private Hashtable weights=new Hashtable();
		// Latest rating of each question.
		private Hashtable lastAnswers=new Hashtable();
		private int goodAnswers=0;
		private int averageAnswers=0;
		private int badAnswers=0;
		private Random random=new Random();

		public Tester(DataSet wordsSet)
		{
			words=wordsSet.Tables["Words"];
			foreach(DataRow row in words.Rows)
				weights[row["question"]]=row.IsNull("probability") ? 1f : (float)row["probability"];
		}

		public string getNewQuestion()
		{
			double total=0;
			foreach(float weight in weights.Values)total+=weight;

			double draw=random.NextDouble()*total;
			string question="";
			foreach(DataRow row in words.Rows)
			{
				question=(string)row["question"];
				draw-=(float)weights[question];
				if(draw<0)break;
			}
			return question;
		}

		public string getAnswer(string question)
		{
			return words.Rows.Find(question)["answer"].ToString();
		}

		public void addAnswer(string question, AnswerType type)
		{
			lastAnswers[question]=type;
			if(type==AnswerType.Good)
			{
				goodAnswers++;
				weights[question]=(float)weights[question]/2;
			}
			else if(type==AnswerType.Bad)
			{
				badAnswers++;
				weights[question]=(float)weights[question]*2;
			}
			else averageAnswers++;
		}

		// Share in percent of the words whose latest rating is Good.
		public int getProgressInLearning()
		{
			int known=0;
			foreach(AnswerType type in lastAnswers.Values)
				if(type==AnswerType.Good)known++;
			return known*100/words.Rows.Count;
		}

		public int getNumberOfWords()
		{
			return words.Rows.Count;
		}

		public int getGoodAnswers()
		{
			return goodAnswers;
		}

		public int getAverageAnswers()
		{
			return averageAnswers;
		}

		public int getBadAnswers()
		{
			return badAnswers;
		}
	}
}
