/*
 * Appends UTC-timestamped lines to a numbered log file when enabled, closing it and moving to the
 * next number once a size limit is passed, wrapping back after MaxNumFiles.
 */
using System;
using System.IO;

namespace ZedGraph
{
	public class DebugLog
	{
		public static string FilePath = null;
		public static int MaxFileSizeBytes = 10000000;
		public static int MaxNumFiles = 2;
		public static bool Enabled = false;

		private static StreamWriter _writer;
		private static int _currentFileNumber = 1;
		private static int _numBytesWritten = 0;
		private static bool _hasReportedException = false;
		
		public static void WriteLine(String text)
		{
			if (!Enabled)
			{
				return;
			}
			String dateStr = DateTime.UtcNow.ToString("yyyy-MM-dd" + " " + "HH:mm:ss.fff");
			try
			{
				if (_writer == null)
				{
					String filename = FilePath + "." + _currentFileNumber;
					_writer = new StreamWriter(filename);
				}
				String output = dateStr + " " + text;
				_writer.WriteLine(output);
				// Counts characters rather than encoded bytes, plus one per line, so the limit is
				// approximate.
				_numBytesWritten += output.Length + 1;
				_writer.Flush();
				if (_numBytesWritten > MaxFileSizeBytes)
				{
					_writer.Close();
					_writer = null;
					_numBytesWritten = 0;
					_currentFileNumber++;
					// With MaxNumFiles 2, numbering runs 1, 2, 1, and reopening a number
					// overwrites that file.
					if (_currentFileNumber > MaxNumFiles)
					{
						_currentFileNumber = 1;
					}
				}
			}
			catch (Exception e)
			{
				// Only the first failure reaches the console.
				if (!_hasReportedException)
				{
					Console.WriteLine("Error writing to ZedGraph DebugLog: " + e);
					_hasReportedException = true;
				}
			}
		}
	}
}
