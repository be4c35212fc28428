/*
 * Tests the library's growable arrays. Each array is a 16-byte header read through Int: the data
 * pointer at +0, the count at +4, the capacity at +8 and the grow step at +12. Pointer-slot arrays
 * store a 32-bit pointer to a new copy of each appended element. ActionArray and FileRefArray copy
 * each element inline into the next slot. Growth takes the larger of the step and a quarter of the
 * count, and a failed allocation makes the call return false; destroying clears the header's
 * leading fields but leaves the step.
 */
using System;
using Xunit;
using static mguardxlib.Tests.Native;

namespace mguardxlib.Tests
{
    public unsafe class ArrayTests
    {
        /// <summary>
        /// Follows the header's data pointer, then reads the 32-bit pointer stored in slot index, 4
        /// bytes per slot.
        /// </summary>
        private static byte* Slot(void* array, int index) => (byte*)Int((void*)Int(array, 0), index * 4);

        [Fact]
        public void PointerSlotAppendsStoreCopiesAndGrowByTheStep()
        {
            ChartOptionsArray* charts = (ChartOptionsArray*)Block(16);
            FileShareArray* shares = (FileShareArray*)Block(16);
            // The arguments are the capacity and then the grow step: charts start empty with step
            // 2, and shares start with room for 1 and step 1.
            Assert.True(Module1.ResizeChartOptionsArray(charts, 0U, 2U));
            Assert.True(Module1.ResizeFileShareArray(shares, 1U, 0U));
            byte* chart = Block(64);
            byte* share = Block(32);
            for (int i = 0; i < 3; i++)
            {
                // The first and last bytes change on every pass, so each slot's copy can be told
                // apart from the others.
                chart[0] = share[0] = (byte)i;
                chart[63] = share[31] = (byte)(10 + i);
                Assert.Equal((uint)i, Module1.AddChartOptions(charts, (ChartOptionsStruct*)chart));
                Assert.Equal((uint)i, Module1.AddFileShare(shares, (FileShareStruct*)share));
            }
            // Capacity 0 grows by the step 2 twice; capacity 1 grows by the step 1 twice.
            Assert.Equal(new[] { 3, 4 }, new[] { Int(charts, 4), Int(charts, 8) });
            Assert.Equal(new[] { 3, 3 }, new[] { Int(shares, 4), Int(shares, 8) });
            for (int i = 0; i < 3; i++)
            {
                // Slots point to copies, never to the caller's buffer, which is reused on the next
                // pass.
                Assert.True(Slot(charts, i) != chart && Slot(shares, i) != share);
                Assert.Equal(new[] { i, 10 + i }, new int[] { Slot(charts, i)[0], Slot(charts, i)[63] });
                Assert.Equal(new[] { i, 10 + i }, new int[] { Slot(shares, i)[0], Slot(shares, i)[31] });
            }
            Module1.DestroyChartOptionsArray((it*)charts);
            Module1.DestroyFileShareArray((ix*)shares);
            // Data, count and capacity are zeroed, and only the grow step at +12 survives the
            // destroy.
            Assert.Equal(new int[4] { 0, 0, 0, 2 }, new Span<int>(charts, 4).ToArray());
            Assert.Equal(new int[4] { 0, 0, 0, 1 }, new Span<int>(shares, 4).ToArray());
        }

        [Fact]
        public void InlineAppendsCopyIntoTheNextSlot()
        {
            ActionArray* actions = (ActionArray*)Block(16);
            FileRefArray* files = (FileRefArray*)Block(16);
            // Zeroed blocks have step 0, so a step of 1 is set here; the capacity then goes 0, 1,
            // 2 over the two appends.
            Int(actions, 12) = 1;
            Int(files, 12) = 1;
            byte* action = Block(12);
            byte* file = Block(8);
            for (int i = 0; i < 2; i++)
            {
                action[11] = file[7] = (byte)(20 + i);
                Assert.Equal((uint)i, Module1.AddAction(actions, (guardxlib.commands.ismx.admin.Action*)action));
                Assert.Equal((uint)i, Module1.AddFileRef(files, (guardxlib.commands.guardxservice.CGetFilesytemCommand.FileRef*)file));
            }
            Assert.Equal(new[] { 2, 2, 2, 2 }, new[] { Int(actions, 4), Int(actions, 8), Int(files, 4), Int(files, 8) });
            // The second element starts one element size in, so its last byte is at 12 + 11 = 23
            // for an action and 8 + 7 = 15 for a file ref.
            Assert.Equal(21, ((byte*)Int(actions, 0))[23]);
            Assert.Equal(21, ((byte*)Int(files, 0))[15]);
            Module1.DestroyActionArray(actions);
            Module1.DestroyFileRefArray(files);
            Assert.Equal(new[] { 0, 0, 0 }, new[] { Int(actions, 0), Int(files, 0), Int(files, 4) });
        }

        [Fact]
        public void AutomaticGrowthTakesTheLargerOfStepAndQuarterCount()
        {
            IntArray* ints = (IntArray*)Block(16);
            // Count 40, capacity 40 and step 8: the growth is max(8, 40 / 4 = 10) = 10, which
            // gives 50.
            Int(ints, 4) = 40;
            Int(ints, 8) = 40;
            Int(ints, 12) = 8;
            Assert.True(Module1.GrowIntArray(ints, 0U));
            Assert.Equal(50, Int(ints, 8));
            // With count 8 the quarter is 2, so the step 8 wins and 50 becomes 58.
            Int(ints, 4) = 8;
            Assert.True(Module1.GrowIntArray(ints, 0U));
            Assert.Equal(58, Int(ints, 8));
            int data = Int(ints, 0);
            // A failed realloc leaves the buffer and capacity as they were.
            Assert.False(Module1.GrowIntArray(ints, 0x10000000U));
            Assert.Equal(new[] { data, 58 }, new[] { Int(ints, 0), Int(ints, 8) });
            Module1.DestroyIntArray(ints);
        }

        [Fact]
        public void ResizeReleasesWhatWasHeldAndDestroyEmpties()
        {
            // A step of 0 is stored as 1, which the header read below shows.
            TaskSpecArray* specs = Module1.ConstructTaskSpecArray((TaskSpecArray*)Module1.malloc(16U), 2U, 0U);
            Assert.Equal(new[] { 0, 2, 1 }, new[] { Int(specs, 4), Int(specs, 8), Int(specs, 12) });
            // Two 60-byte blocks are placed in the slots and counted, so the resize has elements
            // to release.
            Int((void*)Int(specs, 0), 0) = (int)Block(60);
            Int((void*)Int(specs, 0), 4) = (int)Block(60);
            Int(specs, 4) = 2;
            Assert.True(Module1.ResizeTaskSpecArray(specs, 4U, 3U));
            Assert.Equal(new[] { 0, 4, 3 }, new[] { Int(specs, 4), Int(specs, 8), Int(specs, 12) });
            // A failed allocation leaves the array empty with capacity 0; the grow step stays.
            Assert.False(Module1.ResizeTaskSpecArray(specs, 0x10000000U, 5U));
            Assert.Equal(new[] { 0, 0, 0, 5 }, new Span<int>(specs, 4).ToArray());
            Assert.True(Module1.ResizeTaskSpecArray(specs, 1U, 0U));
            Module1.DestroyTaskSpecArray((ig*)specs);
            Assert.Equal(new[] { 0, 0, 0, 1 }, new Span<int>(specs, 4).ToArray());
        }

        [Fact]
        public void ElementDestroyersReadEachSlotAsA32BitPointer()
        {
            // Each RemoveAll function gets the same shape of array: two 40-byte elements behind
            // 32-bit slot pointers, with count and capacity 2.
            foreach (Action<nint> removeAll in new Action<nint>[] { a => Module1.RemoveAllChangeLogEntries((ChangeLogArray*)a), a => Module1.RemoveAllLicenseInfos((LicenseInfoArray*)a), a => Module1.RemoveAllLicenseRefs((LicenseRefArray*)a) })
            {
                byte* array = Block(16);
                int* slots = (int*)Block(8);
                slots[0] = (int)Block(40);
                slots[1] = (int)Block(40);
                Int(array, 0) = (int)slots;
                Int(array, 4) = Int(array, 8) = 2;
                removeAll((nint)array);
                Assert.Equal(new[] { 0, 0, 0 }, new Span<int>(array, 3).ToArray());
            }
        }
    }
}
