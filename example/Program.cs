using System;
using Library;

namespace Library.Example
{
public class Program
{
	// Keeps ErrorLog.XML in the current folder: reads it, appends one entry for each argument,
	// writes it back and prints every entry.
	public static void Main(string[] args)
	{
		MyErrorLog log= new MyErrorLog();
		log.FileRead(MyErrorLog.DefaultFile);
		foreach (string text in args)
		{
			try
			{
				throw new Exception(text,new Exception("inner of "+text));
			}
			catch (Exception err)
			{
				log.Append(err);
			}
		}
		log.FileWrite(MyErrorLog.DefaultFile);
		for (int i= 0; i < log.Count; i++)
		{
			Console.WriteLine(MyConvert.ToString(log[i].Date)+"  "+log[i].Message);
			if (log[i].Inner.Length>0)
			{
				Console.WriteLine("\t"+log[i].Inner.Replace("\r\n","\r\n\t"));
			}
		}
	}
}
}
