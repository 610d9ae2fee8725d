/*
 * Checks that an appended exception keeps its message, trace and inner chain, that a file round
 * trip keeps every field and date kind, and how reading handles bad input.
 */
using System;
using System.IO;
using Library;
using Xunit;

namespace Library.Tests
{
public class MyErrorLogTests
{
	[Fact]
	public void AppendRecordsMessageTraceAndInnerChain()
	{
		MyErrorLog log= new MyErrorLog();
		try
		{
			throw new Exception("outer",new Exception("middle",new Exception("inner")));
		}
		catch (Exception err)
		{
			log.Append(err);
		}
		Assert.Equal(1,log.Count);
		Assert.Equal("outer",log[0].Message);
		Assert.Contains(nameof(AppendRecordsMessageTraceAndInnerChain),log[0].Trace);
		// Inner messages are joined outermost first with CRLF, and the outer message is left out.
		Assert.Equal("middle\r\ninner",log[0].Inner);
	}

	[Fact]
	public void FileWriteThenFileReadKeepsEntriesInOrder()
	{
		MyErrorLog log= new MyErrorLog();
		// The message holds every XML special character, so the round trip also covers escaping.
		MyErrorEntry first= new MyErrorEntry(DateTime.Now,"a & b < c > d \"e\"");
		first.Trace= "at one\r\nat two";
		first.Inner= "inner one\r\ninner two";
		log.ListEntry.Add(first);
		// A UTC date beside the local DateTime.Now checks that Kind survives the round trip.
		log.ListEntry.Add(new MyErrorEntry(new DateTime(2026,1,2,3,4,5,DateTimeKind.Utc),"second"));
		string path= Path.GetTempFileName();
		try
		{
			log.FileWrite(path);
			MyErrorLog read= new MyErrorLog();
			read.FileRead(path);
			Assert.Equal(2,read.Count);
			for (int i= 0; i < 2; i++)
			{
				Assert.Equal(log[i].Date,read[i].Date);
				Assert.Equal(log[i].Date.Kind,read[i].Date.Kind);
				Assert.Equal(log[i].Message,read[i].Message);
				Assert.Equal(log[i].Trace,read[i].Trace);
				Assert.Equal(log[i].Inner,read[i].Inner);
			}
		}
		finally
		{
			File.Delete(path);
		}
	}

	[Fact]
	public void ReadingErrorPaths()
	{
		MyErrorLog log= new MyErrorLog();
		log.Append(new Exception("old"));
		// A file that does not exist leaves the log empty, dropping the earlier entry.
		log.FileRead(Path.Combine(Path.GetTempPath(),Guid.NewGuid().ToString()));
		Assert.Equal(0,log.Count);

		log.MarkupIn("not xml");
		Assert.Equal(1,log.Count);
		Assert.Equal("Log truncated {Parse failure}",log[0].Message);

		log.Clear();
		// A bad date keeps the entries before it and ends the log with a truncation marker.
		log.MarkupIn("<Log><Entry Date=\"2026-01-02T03:04:05.0000000\" Message=\"kept\" /><Entry Date=\"not a date\" Message=\"lost\" /></Log>");
		Assert.Equal(2,log.Count);
		Assert.Equal("kept",log[0].Message);
		Assert.Equal("Log truncated {Parse failure}",log[1].Message);
	}
}
}
