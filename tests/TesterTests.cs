/*
 * Checks Tester's weighted draw, the halving and doubling of weights, and the progress share. The
 * sets are built in memory against WordSet.xsd, and draws are counted over 200 tries.
 */
using System.Data;
using WkuwaczClassLibrary;
using Xunit;

public class TesterTests
{
	// A set as MainWindow reads it, through WordSet.xsd.
	static Tester testerOf(params object[] questionsAndWeights)
	{
		DataSet set=new DataSet();
		// The schema supplies the typed columns and the question key. Weights are passed as floats
		// to match Tester's float casts.
		set.ReadXmlSchema(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "WordSet.xsd"));
		for(int i=0;i<questionsAndWeights.Length;i+=2)
			set.Tables["Words"].Rows.Add(questionsAndWeights[i], "answer of "+questionsAndWeights[i], questionsAndWeights[i+1]);
		return new Tester(set);
	}

	// How many of 200 draws give the question.
	static int draws(Tester tester, string question)
	{
		int count=0;
		for(int i=0;i<200;i++)
			if(tester.getNewQuestion()==question)count++;
		return count;
	}

	[Fact]
	public void DrawFollowsWeights()
	{
		Tester tester=testerOf("rare", 1f, "often", 1000f);
		// With odds of 1000 to 1, fewer than 190 of 200 draws is as good as impossible.
		Assert.True(draws(tester, "often")>190);
	}

	[Fact]
	public void BadDoublesWeightAndGoodHalvesIt()
	{
		Tester tester=testerOf("a", 1f, "b", 1f);
		// Ten Bad ratings raise a's weight from 1 to 1024, so b comes up about once in 1025 draws.
		for(int i=0;i<10;i++)tester.addAnswer("a", Tester.AnswerType.Bad);
		Assert.True(draws(tester, "a")>190);
		// Twenty Good ratings take a from 1024 down to 1/1024, so now b wins almost every draw.
		for(int i=0;i<20;i++)tester.addAnswer("a", Tester.AnswerType.Good);
		Assert.True(draws(tester, "b")>190);
	}

	[Fact]
	public void ProgressCountsWordsWhoseLatestRatingIsGood()
	{
		Tester tester=testerOf("a", 1f, "b", 1f, "c", 1f, "d", 1f);
		Assert.Equal(0, tester.getProgressInLearning());
		tester.addAnswer("a", Tester.AnswerType.Good);
		tester.addAnswer("b", Tester.AnswerType.Good);
		Assert.Equal(50, tester.getProgressInLearning());
		tester.addAnswer("a", Tester.AnswerType.Bad);
		tester.addAnswer("b", Tester.AnswerType.Average);
		tester.addAnswer("c", Tester.AnswerType.Good);
		// Only c's latest rating is Good now, giving 1*100/4 = 25; earlier Good ratings no longer
		// count.
		Assert.Equal(25, tester.getProgressInLearning());
		tester.addAnswer("a", Tester.AnswerType.Good);
		tester.addAnswer("b", Tester.AnswerType.Good);
		tester.addAnswer("d", Tester.AnswerType.Good);
		// With all four rated Good last, progress is 4*100/4 = 100.
		Assert.Equal(100, tester.getProgressInLearning());
	}
}
