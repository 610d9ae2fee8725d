using System;

namespace Library
{
public class MyXMLEscape
{
	// Escapes the characters that XML gives meaning in text and quoted attributes.
	public static string Out(string s)
	{
		return s.Replace("&","&amp;").Replace("<","&lt;").Replace(">","&gt;").Replace("\"","&quot;").Replace("'","&apos;");
	}
}
}
