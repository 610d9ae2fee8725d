using System;
using System.Globalization;

namespace Library
{
public class MyConvert
{
	// Round-trip text ("o"), the same on every culture, so a date reads back unchanged.
	public static string ToString(DateTime d)
	{
		return d.ToString("o",CultureInfo.InvariantCulture);
	}
	
	public static DateTime ToDateTime(string s)
	{
		return DateTime.Parse(s,CultureInfo.InvariantCulture,DateTimeStyles.RoundtripKind);
	}
}
}
