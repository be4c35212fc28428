/*
 * Tests two file helpers against real temporary files. ForceDeleteFile removes a read-only file
 * and sets the last error. AddFileLines appends a file's lines to a StringList and returns how
 * many it added.
 */
using System.IO;
using Xunit;
using static mguardxlib.Tests.Native;

namespace mguardxlib.Tests
{
    public unsafe class FileTests
    {
        [Fact]
        public void ForceDeleteResetsAReadOnlyFileAndFailsForAMissingOne()
        {
            string path = Path.GetTempFileName();
            File.SetAttributes(path, FileAttributes.ReadOnly);
            Assert.True(Module1.ForceDeleteFile(Text(path)));
            // The first delete was refused with access denied before the attributes were reset.
            Assert.Equal(5U, Module1.GetLastError());
            Assert.False(File.Exists(path));
            Assert.False(Module1.ForceDeleteFile(Text(path)));
            // With the file already gone the delete fails and leaves 2 as the last error.
            Assert.Equal(2U, Module1.GetLastError());
        }

        [Fact]
        public void LoadingAFileAddsItsLines()
        {
            string path = Path.GetTempFileName();
            // Mixed CRLF and LF endings with one empty line: the empty line is not added, so the
            // count is 3 and the existing "kept" stays first.
            File.WriteAllText(path, "first\r\n\r\nsecond\nthird");
            container.StringList* list = List("kept");
            Assert.Equal(3U, Module1.AddFileLines(list, Text(path)));
            Assert.Equal(new[] { "kept", "first", "second", "third" }, Lines(list));
            File.Delete(path);
            // A missing file adds nothing and returns 0.
            Assert.Equal(0U, Module1.AddFileLines(list, Text(path)));
        }
    }
}
