/*
 * Tests QString's cutting of text at a token character, its indexed token lookup, its
 * capitalization, and what each returns when the token or index is missing.
 */
using LorleFen.Shared.Common;
using Xunit;

namespace EvvoFen.Tests
{
  public class StringTests
  {
    [Fact]
    public void CutsTextAtTokens()
    {
      Assert.Equal("a", QString.GetTextBeforeFirstToken("a.b.c", '.', "none"));
      Assert.Equal("b.c", QString.GetTextAfterFirstToken("a.b.c", '.'));
      Assert.Equal("a.b", QString.GetTextBeforeLastToken("a.b.c", '.'));
      Assert.Equal("c", QString.GetTextAfterLastToken("a.b.c", '.'));
      Assert.Equal("Left", QString.GetTextBetweenTokens("(Left)Right", '(', ')'));
      // Token indices are zero-based, so index 2 of "a.b.c" is "c".
      Assert.Equal("c", QString.GetTokenText("a.b.c", '.', 2));
      // Capitalize also lowercases the rest of each word, so "hELLO" becomes "Hello".
      Assert.Equal("Hello Big World", QString.Capitalize("hELLO big world"));
    }

    [Fact]
    public void AbsentTokensAndBadIndicesGiveDefaults()
    {
      // Only GetTextBeforeFirstToken takes a default. The others return an empty string when the
      // token is missing, when nothing follows it, or when the index is out of range.
      Assert.Equal("none", QString.GetTextBeforeFirstToken("abc", '.', "none"));
      Assert.Equal("", QString.GetTextAfterFirstToken("abc", '.'));
      Assert.Equal("", QString.GetTextBeforeLastToken("abc", '.'));
      Assert.Equal("", QString.GetTextAfterLastToken("abc", '.'));
      Assert.Equal("", QString.GetTextAfterLastToken("abc.", '.'));
      Assert.Equal("", QString.GetTextBetweenTokens("Left)", '(', ')'));
      Assert.Equal("", QString.GetTokenText("a.b", '.', 2));
      Assert.Equal("", QString.GetTokenText("a.b", '.', -1));
    }
  }
}
