/*
 * Holds one error record (a date, a message, a stack trace and the messages of its inner
 * exceptions) and converts it to and from an Entry XML element. Date and Message travel as
 * attributes, while Trace and Inner are written as Base64 of their UTF-8 text inside child
 * elements, so MarkupIn must decode exactly what MarkupOut encodes.
 */
using System;
using System.Text;
using System.Xml;
using Library;

namespace Library
{
public class MyErrorEntry
{
	public DateTime Date;
	public string Message;
	public string Trace;
	public string Inner;
	
	public MyErrorEntry()
	{
		// DateTime.MinValue marks an entry whose Date attribute was never read.
		Date=DateTime.MinValue;
		Message=string.Empty;
		Trace=string.Empty;
		Inner=string.Empty;
	}
	
	public MyErrorEntry(Exception err)
	{
		Date=DateTime.Now;
		// A null message or trace is stored as "[empty]", so these fields are never null.
		Message= err.Message==null ? "[empty]" : err.Message;
		Trace= err.StackTrace==null ? "[empty]" : err.StackTrace;
		Inner=string.Empty;
		// Walks the whole inner-exception chain, joining messages with CRLF; A wrapping B wrapping
		// C yields Inner "B's message\r\nC's message".
		while (err.InnerException!=null)
		{
			err=err.InnerException;
			if (Inner.Length>0)
			{
				Inner+="\r\n";
			}
			Inner+= err.Message==null ? "[empty]" : err.Message;
		}
	}	
	
	public MyErrorEntry(DateTime err_date,string err_message)
	{
		Date=err_date;
		Message=err_message;
		Trace=string.Empty;
		Inner=string.Empty;
	}
	
	/// <summary>
	/// Sets only the fields whose attribute or child element exists, so absent parts keep the
	/// values already in the object, and only the first text node of each child is decoded.
	/// </summary>
	public void MarkupIn(XmlElement e_entry)
	{
				// Date //
		if (e_entry.HasAttribute("Date"))
			Date = MyConvert.ToDateTime(e_entry.GetAttribute("Date"));
				// Message //
		if (e_entry.HasAttribute("Message"))
			Message= e_entry.GetAttribute("Message");
				// Trace //
		XmlElement e_trace= e_entry["Trace"];
		if (e_trace!=null)
		{
			foreach (XmlNode node in e_trace.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Text)
				{
					Trace = new UTF8Encoding().GetString(Convert.FromBase64String(node.Value));
					break;
				}
			}
		}
				// Inner //
		XmlElement e_inner= e_entry["Inner"];
		if (e_inner!=null)
		{
			foreach (XmlNode node in e_inner.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Text)
				{
					Inner = new UTF8Encoding().GetString(Convert.FromBase64String(node.Value));
					break;
				}
			}
		}
	}
	
	public string MarkupOut()
	{
		string s = string.Empty;
				// Entry //
		s+= "\t<Entry Date=\""+MyConvert.ToString(Date)+"\" Message=\""+MyXMLEscape.Out(Message)+"\" >\r\n";
				// Trace //
		if (Trace.Length>0)
		{
			s+= "\t\t<Trace>\r\n";
			s+= Convert.ToBase64String(new UTF8Encoding().GetBytes(Trace));
			s+= "\t\t</Trace>\r\n";
		}
				// Inner //
		if (Inner.Length>0)
		{
			s+= "\t\t<Inner>\r\n";
			s+= Convert.ToBase64String(new UTF8Encoding().GetBytes(Inner));
			s+= "\t\t</Inner>\r\n";
		}
		
		s+= "\t</Entry>\r\n";
		return s;
	}
}
}
