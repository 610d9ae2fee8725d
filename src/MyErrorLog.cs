/*
 * Keeps a list of error entries, adds new ones from exceptions, and saves or loads the whole list
 * as a Log XML document through TextFile. Loading clears the list first and then parses each Entry
 * child. A failure while reading or parsing is added to the list as an extra entry instead of
 * being thrown, and entries parsed before the failure remain.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using Library;
namespace Library
{
public class MyErrorLog
{
	public ArrayList ListEntry;

	public MyErrorLog()
	{
		ListEntry= new ArrayList();
	}
	
	public MyErrorEntry this[int i] 
	{
		get {
				return (MyErrorEntry)ListEntry[i];
			}
	}	
	
	public int Count
	{
		get
		{
			return ListEntry.Count;
		}
	}
	
	public static string DefaultFile
	{
		get
		{
			return "ErrorLog.XML";
		}
	}
	
	public void Clear()
	{
		ListEntry.Clear();
	}

	public void FileRead(string n)
	{
		// The list is cleared even when the file is missing, which leaves an empty log.
		ListEntry.Clear();
		if (File.Exists(n))
		{
			try
			{
				MarkupIn(TextFile.Read(n));
			}
			catch
			{
				ListEntry.Add(new MyErrorEntry(DateTime.Now,"Log truncated {Read failure}"));
			}
		}
	}
	
	public void FileWrite(string n)
	{
		TextFile.Write(n,MarkupOut());
	}

	public void Append(Exception err)
	{
		ListEntry.Add(new MyErrorEntry(err));
	}
	
	public string MarkupOut()
	{
		string s= string.Empty;
				// Log //
		s+= "<Log Type=\"Error\" >\r\n";
		int n= ListEntry.Count;
		for(int i= 0; i < n; i++)
		{
			s+= this[i].MarkupOut();
		}
		s+="</Log>\r\n";

		return s;
	}
	
	public void MarkupIn(string t)
	{
		if (t.Length>0)
		{
			try
			{
				XmlDocument xd= new XmlDocument();
				// With no resolver, LoadXml does not fetch external resources referenced by the
				// text.
				xd.XmlResolver= null;
				xd.LoadXml(t);
				XmlElement e_log= xd["Log"];
				if (e_log!=null)
				{
					XmlNodeList nodes= e_log.ChildNodes;
					int n= nodes.Count;
					for(int i= 0; i < n; i++)
					{
						// Names match case-insensitively, and non-element nodes such as whitespace
						// or comments are skipped.
						if (nodes[i].NodeType==XmlNodeType.Element && string.Compare(nodes[i].Name,"Entry",true)==0)
						{
							XmlElement e_entry= (XmlElement)nodes[i];
							MyErrorEntry item= new MyErrorEntry();
							item.MarkupIn(e_entry);
							ListEntry.Add(item);
						}
					}
				}
			}
			catch
			{
				ListEntry.Add(new MyErrorEntry(DateTime.Now,"Log truncated {Parse failure}"));
			}

		}
	}
}
}
