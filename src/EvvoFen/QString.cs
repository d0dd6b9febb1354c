using System;

namespace LorleFen.Shared.Common
{
	/// <summary>
	/// Summary description for QString.
	/// </summary>
	public class QString
	{
    /// <summary>
    /// Returns the text from the beginning of the input string up to
    /// a specified token delimiter
    /// </summary>
    /// <param name="input">The input string to analyse</param>
    /// <param name="token">The token to look for</param>
    /// <param name="defaultOutput">The default output if the token is not found in the input string</param>
    public static string GetTextBeforeFirstToken(string input, char token, string defaultOutput)
		{
            // A null input throws. Remove(i) keeps the text before the token, e.g. "a.b.c" with
            // '.' gives "a".
            int i = input.IndexOf(token);
            if (i == -1)
            {
                return defaultOutput;
            }
            return input.Remove(i);
		}


    /// <summary>
    /// Returns the text from after a specified token delimiter up to the end of 
    /// the input string.
    /// </summary>
    /// <param name="input">The input string to analyse</param>
    /// <param name="token">The token to look for</param>
		public static string GetTextAfterFirstToken(string input, char token)
		{
            int i = input.IndexOf(token);
            if (i == -1)
            {
                return "";
            }
            // "a.b.c" with '.' gives "b.c"; a token in the last position gives "".
            return input.Remove(0, i + 1);
        }


    /// <summary>
    /// Returns the text from the beginning of the input string up to
    /// the last(right most) specified token delimiter
    /// </summary>
    /// <param name="input">The input string to analyse</param>
    /// <param name="token">The token to look for</param>
    public static string GetTextBeforeLastToken(string input, char token)
		{
			// "a.b.c" with '.' gives "a.b". With no token this returns "", unlike
			// GetTextBeforeFirstToken, which returns its default.
			int index = input.LastIndexOf(token);
			if (index == -1)
			{
				return "";
			}
			return input.Substring(0, index);
		}



    public static string GetTextAfterLastToken(string input, char token)
    {
      int index = input.LastIndexOf(token);

      // A token in the last position gives "", the same as when there is no token at all.
      if (index == -1 || index == input.Length - 1)
      {
        return "";
      }
      return input.Substring(index + 1);
    }

    /// <summary>
    /// Returns the text from between the two tokens.
    /// e.g. GetTextBetweenTokens('(Left)Right', '(', ')')      returns 'Left'
    /// </summary>
    /// <param name="input">The input string to analyse</param>
    /// <param name="token1">The token which is used to identify the start of the text to be retrieved</param>
    /// <param name="token2">The token which is used to identify the end of the text to be retrieved</param>
    public static string GetTextBetweenTokens( string input, char token1, char token2 )
		{
			// token2 is searched for only after the first token1, e.g. ")a(b)" gives "b". If
			// either token is missing the result is "".
			string half = GetTextAfterFirstToken(input, token1);
			return GetTextBeforeFirstToken(half, token2, "");
		}


		/// <summary>
		/// For strings divided with tokens, gets the text at a given index. i.e. GetTokenText('a.b.c', '.', 2) would return 'c'
		/// </summary>
		/// <param name="input">The string to search through</param>
		/// <param name="token">The char token which separates the input string into bits</param>
		/// <param name="textIndex">The index at which we shuld retrive the text</param>
		public static string GetTokenText(string input, char token, int textIndex)
		{
			// Split keeps empty parts, so in "a..b" index 1 is "" and index 2 is "b".
			string[] splitInput = input.Split(token);
			if( textIndex < 0 || textIndex > splitInput.Length - 1 )
			{
				return "";
			}

			return splitInput[textIndex];
		}


    public static string Capitalize(string input)
    {
      // Everything is lowercased first using the current culture. Only a space starts a new word,
      // e.g. "hELLO wORLD-x" gives "Hello World-x".
      char[] chars = input.ToLower().ToCharArray();
      for (int i = 0; i < chars.Length; i++)
      {
        if (i == 0 || (i > 0 && chars[i - 1] == ' '))
        {
          chars[i] = char.ToUpper(chars[i]);
        }
      }
      return new string(chars);
    }

	}
}
