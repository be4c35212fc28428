/*
 * Checks Module1's C string helpers, UTF-16 and UTF-8 codecs and integer parsers on unmanaged
 * buffers built through Text, Block and stackalloc, with Read turning results back into strings.
 * Each test pins edge cases: truncation and termination, empty inputs, malformed sequences,
 * numeric wraparound, and outputs left untouched when a parse fails.
 */
using Xunit;
using static mguardxlib.Tests.Native;

namespace mguardxlib.Tests
{
    public unsafe class TextTests
    {
        [Fact]
        public void SafeCopyTruncatesAndAlwaysTerminates()
        {
            sbyte* dest = (sbyte*)Block(8);
            // The size counts the terminator, so 4 keeps three characters of hello, 1 leaves only
            // the terminator and 0 returns null.
            Assert.Equal("hel", Read(Module1.safe_strncpy(dest, Text("hello"), 4U)));
            Assert.Equal("hi", Read(Module1.safe_strncpy(dest, Text("hi"), 8U)));
            Assert.Equal("", Read(Module1.safe_strncpy(dest, Text("hello"), 1U)));
            Assert.True(Module1.safe_strncpy(dest, Text("hello"), 0U) == null);
        }

        [Fact]
        public void TrimStripsSetCharactersFromBothEnds()
        {
            // Only characters at the ends are removed; with xy as the set, xyx becomes empty, and
            // an empty set leaves the text unchanged.
            Assert.Equal("ab", Read(Module1.TrimChars(Text("  ab "), Text(" "))));
            Assert.Equal("", Read(Module1.TrimChars(Text("xyx"), Text("xy"))));
            Assert.Equal(" a ", Read(Module1.TrimChars(Text(" a "), Text(""))));
        }

        [Fact]
        public void PathTailAndCutFindTheLastSeparator()
        {
            sbyte* path = Text("C:\\dir\\file.txt");
            // The tail after the last backslash or slash is returned; a trailing separator yields
            // an empty tail, and with no separator the same pointer comes back.
            Assert.Equal("file.txt", Read(Module1.FindFileName(path)));
            Assert.Equal("", Read(Module1.FindFileName(Text("dir/"))));
            Assert.True(Module1.FindFileName(path = Text("plain")) == path);
            // The flag decides whether the separator stays on the remaining directory; text
            // without a separator is left whole.
            Assert.Equal("dir\\", Read(Module1.StripFileName(Text("dir\\file"), true)));
            Assert.Equal("dir", Read(Module1.StripFileName(Text("dir\\file"), false)));
            // A slash after a space starts a switch; the separator before it is taken instead.
            Assert.Equal("a", Read(Module1.StripFileName(Text("a/b /x"), false)));
            Assert.Equal("plain", Read(Module1.StripFileName(Text("plain"), false)));
        }

        [Fact]
        public void Utf16DecodeAndEncode()
        {
            uint uc;
            ushort* units = stackalloc ushort[] { 0xD83D, 0xDE00, 0xDC00, 0x41, 0 };
            // The pair 0xD83D, 0xDE00 decodes to 0x1F600 using two units; a limit of one unit cuts
            // the pair and returns 0.
            Assert.Equal(2U, Module1.DecodeUtf16(&uc, units, 5U));
            Assert.Equal(0x1F600U, uc);
            Assert.Equal(0U, Module1.DecodeUtf16(&uc, units, 1U));
            // A lone low surrogate still consumes one unit but yields 0, so the position can
            // advance past it.
            Assert.Equal(1U, Module1.DecodeUtf16(&uc, units + 2, 3U));
            Assert.Equal(0U, uc);
            Assert.Equal(1U, Module1.DecodeUtf16(&uc, units + 3, 2U));
            Assert.Equal(0x41U, uc);
            // A zero unit returns 0 consumed, marking the end.
            Assert.Equal(0U, Module1.DecodeUtf16(&uc, units + 4, 1U));
            ushort* d = stackalloc ushort[2];
            // 0x1F600 needs a surrogate pair, 0xE9 one unit, and 0x110000 lies past the Unicode
            // range so 0 is returned.
            Assert.Equal(2U, Module1.EncodeUtf16(0x1F600U, d));
            Assert.Equal(new ushort[] { 0xD83D, 0xDE00 }, new System.Span<ushort>(d, 2).ToArray());
            Assert.Equal(1U, Module1.EncodeUtf16(0xE9U, d));
            Assert.Equal(0U, Module1.EncodeUtf16(0x110000U, d));
        }

        [Fact]
        public void Utf8DecodeAndEncode()
        {
            byte* d = stackalloc byte[4];
            // Lengths step at UTF-8 boundaries: 0 gives 0, ASCII 1, 0xE9 2, 0x20AC 3, 0x1F600 4,
            // and the out-of-range 0x110000 gives 0.
            Assert.Equal(new uint[] { 0, 1, 2, 3, 4, 0 }, new[] { Module1.Utf8Length(0U), Module1.Utf8Length(0x41U), Module1.Utf8Length(0xE9U), Module1.Utf8Length(0x20ACU), Module1.Utf8Length(0x1F600U), Module1.Utf8Length(0x110000U) });
            Assert.Equal(2U, Module1.EncodeUtf8(0xE9U, d));
            Assert.Equal(new byte[] { 0xC3, 0xA9 }, new System.Span<byte>(d, 2).ToArray());
            Assert.Equal(4U, Module1.EncodeUtf8(0x1F600U, d));
            Assert.Equal(new byte[] { 0xF0, 0x9F, 0x98, 0x80 }, new System.Span<byte>(d, 4).ToArray());
            uint uc;
            // All four bytes are needed; a limit of 3 returns 0.
            Assert.Equal(4U, Module1.DecodeUtf8(&uc, d, 4U));
            Assert.Equal(0x1F600U, uc);
            Assert.Equal(0U, Module1.DecodeUtf8(&uc, d, 3U));
            Assert.Equal(3U, Module1.EncodeUtf8(0x20ACU, d));
            Assert.Equal(0U, Module1.EncodeUtf8(0x110000U, d));
            byte* bad = stackalloc byte[] { 0xC0, 0xC3, 0x41, 0xE2, 0x82, 0xAC, 0 };
            // 0xC0 cannot start a sequence and 0xC3 is followed by 0x41 instead of a continuation
            // byte, so each consumes one byte, the first yielding 0; the following three bytes
            // decode to 0x20AC and the terminator returns 0.
            Assert.Equal(1U, Module1.DecodeUtf8(&uc, bad, 6U));
            Assert.Equal(0U, uc);
            Assert.Equal(1U, Module1.DecodeUtf8(&uc, bad + 1, 5U));
            Assert.Equal(3U, Module1.DecodeUtf8(&uc, bad + 3, 3U));
            Assert.Equal(0x20ACU, uc);
            Assert.Equal(0U, Module1.DecodeUtf8(&uc, bad + 6, 1U));
        }

        [Fact]
        public void SignedParsersTakeOneSignAndOnlyDigits()
        {
            // Starting at 7 shows whether a parse wrote its output.
            int value = 7;
            Assert.True(Module1.TryParseInt32(Text("-42"), &value));
            Assert.Equal(-42, value);
            Assert.True(Module1.TryParseInt32(Text("+5"), &value));
            Assert.Equal(5, value);
            // Empty text, a bare sign and a trailing letter are rejected, and value keeps the 5
            // from the last success.
            foreach (string bad in new[] { "", "-", "1a" })
            {
                Assert.False(Module1.TryParseInt32(Text(bad), &value));
            }
            Assert.Equal(5, value);
            long wide = 7;
            Assert.True(Module1.TryParseInt64(Text("-9000000000"), &wide));
            Assert.Equal(-9000000000L, wide);
            // The signed parser accepts -0 and gives 0.
            Assert.True(Module1.TryParseInt64(Text("-0"), &wide));
            Assert.Equal(0L, wide);
            Assert.False(Module1.TryParseInt64(Text("+"), &wide));
            Assert.False(Module1.TryParseInt64(Text("12x"), &wide));
        }

        [Fact]
        public void UnsignedParsersRejectMinusAndWrap()
        {
            uint value = 7;
            Assert.True(Module1.TryParseUInt32(Text("+42"), &value));
            Assert.Equal(42U, value);
            // Overflow wraps instead of failing: 4294967297 is 2^32 + 1, so the result is 1.
            Assert.True(Module1.TryParseUInt32(Text("4294967297"), &value));
            Assert.Equal(1U, value);
            Assert.False(Module1.TryParseUInt32(Text("-1"), &value));
            Assert.False(Module1.TryParseUInt32(Text("4x"), &value));
            ulong wide = 7;
            Assert.True(Module1.TryParseUInt64(Text("18446744073709551615"), &wide));
            Assert.Equal(ulong.MaxValue, wide);
            // Unlike the signed parsers, any minus sign is rejected, even on zero.
            Assert.False(Module1.TryParseUInt64(Text("-0"), &wide));
            Assert.False(Module1.TryParseUInt64(Text(""), &wide));
            ushort small = 7;
            // 70000 wraps modulo 65536 to 4464, and the failed parses after it leave that value.
            Assert.True(Module1.TryParseUInt16(Text("70000"), &small));
            Assert.Equal((ushort)4464, small);
            Assert.False(Module1.TryParseUInt16(Text("-0"), &small));
            Assert.False(Module1.TryParseUInt16(Text("9z"), &small));
            Assert.Equal((ushort)4464, small);
        }
    }
}
