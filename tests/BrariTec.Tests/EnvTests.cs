/*
 * Checks that Env.WriteLine formats its arguments, prefixes a bracketed stamp, and writes the line
 * to both the console and the file at Env.FilePath.
 */
using System;
using System.IO;
using BrariTec.Environment;
using Xunit;

namespace BrariTec.Tests
{
    public class EnvTests
    {
        [Fact]
        public void WriteLine_WritesTimeStampedLineToConsoleAndLogFile()
        {
            var console = new StringWriter();
            var previous = Console.Out;
            // Restored in finally so later tests keep the real console.
            Console.SetOut(console);
            try { Env.WriteLine("hello {0}", 42); }
            finally { Console.SetOut(previous); }

            Assert.Matches(@"^\[.+\] hello 42$", console.ToString().Trim());
            // Only the last line counts, since the file keeps earlier lines too.
            Assert.EndsWith("] hello 42", System.Linq.Enumerable.Last(File.ReadAllLines(Env.FilePath)));
        }
    }
}
