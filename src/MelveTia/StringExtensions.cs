/*
 * Thin wrappers over string.Split for a single char or string separator.
 */
namespace MelveTia
{
	public static class StringExtensions
	{
	    public static string[] SplitWithoutEmpty(this string text, char separator)
	    {
	        return text.Split(new char[] { separator }, System.StringSplitOptions.RemoveEmptyEntries);
	    }

	    public static string[] Split(this string text, string separator)
	    {
	        return text.Split(new string[] { separator }, System.StringSplitOptions.None);
	    }

	    public static string[] Split(this string text, char separator, int count)
	    {
	        // The last of count pieces keeps the remainder: "a:b:c" split on ':' with count 2
	        // gives ["a","b:c"].
	        return text.Split(new char[] { separator }, count);
	    }
	}
}
