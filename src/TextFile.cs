/*
 * Reads and writes a whole file as UTF-8 text; writing adds no byte order mark.
 */
using System;
using System.IO;
using System.Text;

namespace Library
{
public class TextFile
{
	public static string Read(string path)
	{
		return File.ReadAllText(path,new UTF8Encoding());
	}
	
	public static void Write(string path,string text)
	{
		File.WriteAllText(path,text,new UTF8Encoding());
	}
}
}
