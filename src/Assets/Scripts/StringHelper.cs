using System;

public static class StringHelper
{
	// true for null or ""
	public static bool isStringEmpty(String sText)
	{
		return String.IsNullOrEmpty(sText);
	}

	// the part of sText from nStart up to (not including) nEnd
	public static String cutString(String sText, int nStart, int nEnd)
	{
		return sText.Substring(nStart, nEnd - nStart);
	}
}
