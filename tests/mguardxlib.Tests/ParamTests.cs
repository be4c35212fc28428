/*
 * Tests the param loaders against a StringList of name=value lines used as a parameter store.
 * Number params point their key name and target through +8 and +12. Check runs each loader three
 * times: on success it stores the parsed value, on "bad" it returns false and leaves the value,
 * and on a missing name it stores the default. Text params are tested for UTF-8 to UTF-16
 * conversion and for defaults, and constructors are tested for keeping their own copy of the
 * default text.
 */
using System;
using guardxlib.commands;
using Xunit;
using static mguardxlib.Tests.Native;

namespace mguardxlib.Tests
{
    public unsafe class ParamTests
    {
        /// <summary>
        /// "bad=4x" does not parse as a number, and "text" holds non-ASCII UTF-8, including a
        /// character outside the basic plane.
        /// </summary>
        private static guardxlib.CParameterStore* Store() =>
            (guardxlib.CParameterStore*)List("integer=5", "int=-42", "uint=4000000000", "long=-9000000000", "short=8080", "bad=4x", "text=Zoë €😀");

        /// <summary>
        /// Loads the param named name (true, value), then "bad" (false, value kept), then a missing
        /// name (false, the default stored).
        /// </summary>
        private static void Check(byte* param, string name, Func<bool> load, Func<long> target, long value, long defaultValue)
        {
            Int(param, 8) = (int)Text(name);
            Assert.True(load());
            Assert.Equal(value, target());
            Int(param, 8) = (int)Text("bad");
            Assert.False(load());
            Assert.Equal(value, target());
            Int(param, 8) = (int)Text("missing");
            Assert.False(load());
            Assert.Equal(defaultValue, target());
        }

        [Fact]
        public void NumberLoadersParseKeepOrStoreTheDefault()
        {
            guardxlib.CParameterStore* store = Store();
            byte* param = Block(32);
            int* target = (int*)Block(8);
            Int(param, 12) = (int)target;
            // One param block serves three loaders, each parsing the "int" entry as a signed int
            // with default 77.
            Module1.ConstructIntParam((IntParam*)param, null, 77);
            Check(param, "int", () => Module1.LoadChartTypeParam((ChartTypeParam*)param, store), () => *target, -42, 77);
            Check(param, "int", () => Module1.LoadPermissionParam((PermissionParam*)param, store), () => *target, -42, 77);
            Check(param, "int", () => Module1.LoadChangedEventTypeParam((ChangedEventTypeParam*)param, store), () => *target, -42, 77);
            // 4000000001 is above int's range but fits a uint, so the unsigned loader is shown not
            // to read the value as signed.
            Module1.ConstructUIntParam((br*)param, null, 4000000001U);
            Check(param, "uint", () => Module1.LoadUIntParam((bp*)param, store), () => *(uint*)target, 4000000000, 4000000001);
            Module1.ConstructUInt64Param((UInt64Param*)param, null, 9UL);
            // -9000000000 needs 64 bits; the default 9 is set through the UInt64Param constructor.
            Check(param, "long", () => Module1.LoadInt64Param((Int64Param*)param, store), () => *(long*)target, -9000000000, 9);
            *(ushort*)(param + 18) = 7;
            Check(param, "short", () => Module1.LoadUInt16Param((UInt16Param*)param, store), () => *(ushort*)target, 8080, 7);
        }

        [Fact]
        public void TextLoadersCopyTheValueOrTheDefault()
        {
            guardxlib.CParameterStore* store = Store();
            byte* param = Block(24);
            WideString* target = (WideString*)Block(4);
            fixed (char* fallback = "fallback")
            {
                Module1.ConstructWideStringParam((WideStringParam*)param, Text("text"), fallback);
            }
            Int(param, 12) = (int)target;
            // The UTF-8 value turns into UTF-16, a surrogate pair included.
            Assert.True(Module1.LoadWideStringParam((WideStringParam*)param, store));
            Assert.Equal("Zoë €😀", new string((char*)Int(target, 0)));
            Module1.SetWideStringParamDefault((WideStringParam*)param);
            Assert.Equal("fallback", new string((char*)Int(target, 0)));
            Int(param, 8) = (int)Text("missing");
            // The target is set to "x" first, so the failed load below is seen to overwrite it
            // with the default.
            Module1.AssignUtf8ToWideString(target, Text("x"));
            Assert.False(Module1.LoadWideStringParam((WideStringParam*)param, store));
            Assert.Equal("fallback", new string((char*)Int(target, 0)));
            NarrowString* dest = (NarrowString*)Block(4);
            bool defaultUsed;
            // The out flag tells whether the default was used, and a null flag pointer is
            // accepted.
            Assert.Equal("-42", Read(Module1.GetParameterOrDefault(store, dest, Text("int"), Text("d"), &defaultUsed)));
            Assert.False(defaultUsed);
            Assert.Equal("d", Read(Module1.GetParameterOrDefault(store, dest, Text("missing"), Text("d"), &defaultUsed)));
            Assert.True(defaultUsed);
            Assert.Equal("-42", Read(Module1.GetParameterOrDefault(store, dest, Text("int"), Text("d"), null)));
        }

        [Fact]
        public void TextParamsHoldTheirOwnCopyOfTheDefault()
        {
            sbyte* prefix = Text("Scan");
            byte* list = Block(116);
            Module1.ConstructStringListParam((CStringListParam*)list, prefix, true);
            byte* text = Block(24);
            Module1.ConstructStringParam((StringParam*)text, Text("name"), prefix);
            // Changing the caller's text after construction leaves both params' defaults reading
            // "Scan", which shows each holds its own copy.
            prefix[0] = (sbyte)'X';
            Assert.Equal(new[] { "Scan", "Scan" }, new[] { Read((void*)Int(list, 112)), Read((void*)Int(text, 20)) });
            Assert.Equal(new byte[] { 0, 1, 1 }, new[] { list[108], list[109], list[4] });
            byte* flag = Block(24);
            Module1.ConstructBoolParam((BoolParam*)flag, prefix, true);
            // Unlike the text params, the bool param stores the prefix pointer itself at +8, with
            // true at bytes 17 and 4.
            Assert.Equal(new[] { (int)prefix, 1, 1 }, new int[] { Int(flag, 8), flag[17], flag[4] });
        }
    }
}
