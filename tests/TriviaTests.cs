/*
 * Checks that 3000 calls of GetTrivia give exactly the set of string constants declared on
 * TriviaStrings.
 */
using System.Linq;
using Xunit;

public class TriviaTests
{
    [Fact]
    public void GetTriviaGivesEachDefinedFactAndNothingElse()
    {
        var facts = typeof(TriviaStrings).GetFields().Where(f => f.IsLiteral).Select(f => (string)f.GetValue(null)).OrderBy(s => s);
        var given = Enumerable.Range(0, 3000).Select(_ => TriviaStrings.GetTrivia()).Distinct().OrderBy(s => s);
        Assert.Equal(facts, given);
    }
}
