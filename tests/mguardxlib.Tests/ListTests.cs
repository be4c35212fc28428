using System.Collections.Generic;
using Xunit;
using static mguardxlib.Tests.Native;

namespace mguardxlib.Tests
{
    public unsafe class ListTests
    {
        [Fact]
        public void SplittingHandlesQuotesAndCountsWhatItAdds()
        {
            container.StringList* list = List("old");
            // The comment's own example: the quoted delimiter stays, the empty token is left out.
            Assert.Equal(3U, Module1.AddTokens(list, Text("a,\"x,y\",,b"), Text(","), null, true));
            Assert.Equal(new[] { "old", "a", "x,y", "b" }, Lines(list));
            list = List();
            // A doubled quote collapses to one; "" is an empty token, kept when empties are kept.
            Assert.Equal(2U, Module1.AddTokens(list, Text("\"a\"\"b\";\"\""), Text(";"), null, false));
            Assert.Equal(new[] { "a\"b", "" }, Lines(list));
            list = List();
            // A quote inside a token is plain text, and an unclosed quote takes the rest as is.
            Assert.Equal(2U, Module1.AddTokens(list, Text("a\"b;\"c\"\"d"), Text(";"), null, true));
            Assert.Equal(new[] { "a\"b", "c\"\"d" }, Lines(list));
        }

        [Fact]
        public void SplittingTrimsAndKeepsEmptiesOnlyWhenAsked()
        {
            container.StringList* list = List();
            // A quoted token is never trimmed; one trimmed to nothing is left out here.
            Assert.Equal(3U, Module1.AddTokens(list, Text(" a ;; b ;  ;\" q \""), Text(";"), Text(" "), true));
            Assert.Equal(new[] { "a", "b", " q " }, Lines(list));
            list = List();
            Assert.Equal(3U, Module1.AddTokens(list, Text(" a ;  ;b"), Text(";"), Text(" "), false));
            Assert.Equal(new[] { "a", "", "b" }, Lines(list));
        }

        [Fact]
        public void FindingIndexingCopyingAndReleasingNodes()
        {
            container.StringList* list = List("one", "two");
            NODE* two = Module1.FindNode(list, Text("two"));
            Assert.Equal("two", Read((byte*)two + 8));
            Assert.True(Module1.FindNode(list, Text("tw")) == null);
            Assert.True(Module1.GetNodeAt(list, 1U) == two);
            Assert.True(Module1.GetNodeAt(list, 2U) == null);
            container.StringList* copy = List("zero");
            Module1.AppendStringList(copy, list);
            List<string> managed = new List<string> { "stale" };
            Module1.CopyMostFrequentViruses(ref managed, copy);
            Assert.Equal(new[] { "zero", "one", "two" }, managed);
            Module1.CopyMostFrequentViruses(ref managed, null);
            Assert.Empty(managed);
            Module1.ClearStringList(list);
            Assert.Equal(new[] { 0, 0, 0, 0 }, new[] { Int(list, 0), Int(list, 84), Int(list, 88), Int(list, 92) });
            Module1.AppendNode((container.NodeList*)list, Module1.AllocateNode(list, Text("again"), 3U));
            Assert.Equal(new[] { "aga" }, Lines(list));
        }
    }
}
