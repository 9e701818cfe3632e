/*
 * Checks that a second L4CBWrapper fails while one is still alive and that a new one works after
 * disposal. Also checks that the Osgb2Collada program reports argument errors before licence
 * errors, by running its entry point and capturing what it prints.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace ThreeDML.Tests
{
    // L4CBWrapper's flag and Console.Out are process-wide, so these share one collection.
    [Collection("Licence")]
    public class LicenceTests
    {
        [Fact]
        public void SecondWrapperBeforeDisposeFailsWithCode3()
        {
            using (new L4CBWrapper())
            {
                LicenseException ex = Assert.Throws<LicenseException>(() => new L4CBWrapper());
                Assert.Equal("License Error. Error Code: 3", ex.Message);
                // The exception's ToString is only its message, and it has no stack trace even
                // after being thrown.
                Assert.Equal(ex.Message, ex.ToString());
                Assert.Null(ex.StackTrace);
            }
            // Constructing and disposing another wrapper without an error shows that disposal
            // cleared the process-wide flag.
            new L4CBWrapper().Dispose();
        }

        [Fact]
        public void Osgb2ColladaStopsAtArgumentsThenAtTheLicence()
        {
            // Three arguments stop at the argument check, and four pass it and reach the licence
            // check.
            Assert.Equal("Invalid number of arguments", RunOsgb2Collada("in", "out", "meta.xml"));
            Assert.Equal("Failed to validate license", RunOsgb2Collada("in", "out", "meta.xml", "srs.prj"));
        }

        private static string RunOsgb2Collada(params string[] args)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Restored in finally so that later tests get the real console back even if Invoke
            // throws.
            Console.SetOut(output);
            try
            {
                // The string array is wrapped in an object array because Invoke would otherwise
                // spread its elements as separate parameters.
                Assembly.Load("Osgb2Collada").EntryPoint.Invoke(null, new object[] { args });
            }
            finally
            {
                Console.SetOut(console);
            }
            // Trim drops the newline that WriteLine adds.
            return output.ToString().Trim();
        }
    }
}
