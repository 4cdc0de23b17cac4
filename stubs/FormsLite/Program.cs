// STAND-IN: FormsLite, the year-end forms workspace program that the Tax Filing Center starts from its folder
// (GeneralProperties.NewFormsLitePathAndFile) on a forms file or with a command. It can't be had here: this program
// only records what it was asked to open, one line a start (its arguments), in $FORMSLITE_LOG (by default
// FormsLite.log beside it).
using System;
using System.IO;

namespace Syvetix.StandIn.FormsLite
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			string log = Environment.GetEnvironmentVariable("FORMSLITE_LOG") ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormsLite.log");
			File.AppendAllText(log, string.Join(" ", args) + Environment.NewLine);
		}
	}
}
