internal partial class Module1
{
    /// <summary>
    /// Enlarges the buffer of a chart-options array with realloc, keeping the existing entries and
    /// the count. The array is read as four 4-byte fields: data pointer at +0, count at +4,
    /// capacity at +8 and grow step at +12. Only the data pointer and the capacity change, and the
    /// added slots are not initialised, so only entries below the count hold written pointers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GrowChartOptionsArray(ChartOptionsArray* array, uint nGrow)
    {
        ChartOptionsStruct** newData;
        // An nGrow of 0 means automatic growth by the larger of the grow step and a quarter of the
        // count. Large arrays therefore grow in proportion: count 400 with step 32 grows by 100,
        // while count 100 grows by 32.
        if (nGrow == 0u)
        {
            uint growCount;
            // The count is shifted right as an unsigned value, so the quarter rounds down. Count 7
            // gives 1, and any count below 4 gives 0, which leaves the stored grow step to decide.
            uint quarterSize = (uint)(*(int*)((nint)array + 4) >>> 2);
            growCount = (uint)(*(int*)((nint)array + 12));
            uint chosen;
            if (growCount > quarterSize)
            {
                chosen = growCount;
            }
            else
            {
                chosen = quarterSize;
            }
            // Example: count 10 with step 32 gives quarterSize 2, so nGrow becomes 32. When the
            // two values are equal, the quarter is taken, with the same result.
            nGrow = chosen;
        }
        // The addition happens before the shift, so the block holds (capacity + nGrow) entries of
        // 4 bytes. Example: capacity 100 plus 32 asks for 132 × 4 = 528 bytes.
        newData = (ChartOptionsStruct**)realloc((void*)*(int*)array, (uint)(*(int*)((nint)array + 8)) + nGrow << 2);
        // realloc leaves the old block untouched when it fails, so on false the array keeps its
        // buffer, count and capacity.
        if (newData == null)
        {
            return false;
        }
        *(int*)array = (int)newData;
        *(int*)((nint)array + 8) = *(int*)((nint)array + 8) + (int)nGrow;
        // Both stores happen only after realloc succeeds. Capacity 100 grown by 32 becomes 132,
        // while the count at +4 keeps its old value.
        return true;
    }
    
    /// <summary>
    /// Discards the current entries through RemoveAllChartOptions, then prepares a fresh buffer of
    /// nStartCount pointer slots. The grow step is clamped to at least 1, so 0 and 1 both store 1
    /// and 5 stores 5. Capacity becomes nStartCount, and the count keeps whatever the clear left.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResizeChartOptionsArray(ChartOptionsArray* array, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllChartOptions(array);
        void* buffer;
        uint growCount;
        // Keeping the step at 1 or more means an automatic grow in the matching Grow method still
        // adds at least one slot when the count is below 4, because the quarter is then 0.
        if (_nGrowCount > 1u)
        {
            growCount = _nGrowCount;
        }
        else
        {
            growCount = 1u;
        }
        *(int*)((nint)array + 12) = (int)growCount;
        *(int*)((nint)array + 8) = (int)nStartCount;
        // A start count of 0 allocates nothing. The data pointer stays as the clear left it, and
        // the method returns true.
        if (nStartCount != 0u)
        {
            // Each slot is a 4-byte pointer, so nStartCount 10 requests 40 bytes.
            buffer = malloc(nStartCount << 2);
            *(int*)array = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)array + 8) = 0;
                *(int*)((nint)array + 4) = 0;
                // The null result has already been stored as the data pointer. Capacity and count
                // are now 0, so a later RemoveAll sees no buffer.
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// Reinterprets the incoming pointer as a chart-options array and empties it. Nothing beyond
    /// what RemoveAllChartOptions releases is freed, and the array's own memory stays where it is.
    /// </summary>
    internal static unsafe void DestroyChartOptionsArray(it* array)
    {
        RemoveAllChartOptions((ChartOptionsArray*)array);
    }
    
    /// <summary>
    /// Follows the same resize scheme as ResizeChartOptionsArray, applied to TaskSpec pointers.
    /// Here the clearing step is shown in full and destroys every element before the buffer is
    /// replaced.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResizeTaskSpecArray(TaskSpecArray* array, uint nStartCount, uint _nGrowCount)
    {
        // The clear runs first because the malloc below overwrites the data pointer. Without it,
        // the old elements and buffer could no longer be reached.
        RemoveAllTaskSpecs(array);
        void* buffer;
        uint growCount;
        // Same clamp as in the chart-options version: any _nGrowCount of 0 or 1 stores a grow step
        // of 1.
        if (_nGrowCount > 1u)
        {
            growCount = _nGrowCount;
        }
        else
        {
            growCount = 1u;
        }
        *(int*)((nint)array + 12) = (int)growCount;
        *(int*)((nint)array + 8) = (int)nStartCount;
        if (nStartCount != 0u)
        {
            // The data pointer is stored before the null test, so a failed malloc leaves it null.
            // This matches the zeroed count and capacity set just below.
            buffer = malloc(nStartCount << 2);
            *(int*)array = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)array + 8) = 0;
                *(int*)((nint)array + 4) = 0;
                // On false the array is empty with capacity 0, but the grow step written above
                // stays in effect.
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// Every field is zeroed first because ResizeTaskSpecArray starts by clearing the array, and
    /// that clear reads the data pointer and count. The 32 at +12 is overwritten by Resize with
    /// max(nGrowCount, 1). Resize's result is ignored; on allocation failure the array comes back
    /// empty with capacity 0.
    /// </summary>
    internal static unsafe TaskSpecArray* ConstructTaskSpecArray(TaskSpecArray* array, uint nStartCount, uint nGrowCount)
    {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
        *(int*)((nint)array + 12) = 32;
        ResizeTaskSpecArray(array, nStartCount, nGrowCount);
        // The pointer it was given comes back unchanged, so construction can be used inside an
        // expression.
        return array;
    }
    
    /// <summary>
    /// Receives the address of a slot, not the element. A null slot is skipped, so slots already
    /// set to null are harmless. delete is given 60, the byte size used for this element type.
    /// </summary>
    internal static unsafe void DeleteTaskSpec(guardxlib.commands.TaskSpec** pa)
    {
        // The slot holds a 32-bit address. Reading it as an int and casting it back gives the
        // element pointer.
        guardxlib.commands.TaskSpec* spec = (guardxlib.commands.TaskSpec*)(*(int*)pa);
        if (spec != null)
        {
            // The element's own contents are torn down before its block is released. In the
            // reverse order, DestroyTaskSpec would read freed memory.
            DestroyTaskSpec(spec);
            // The slot keeps the old address after this call. RemoveAllTaskSpecs frees the whole
            // buffer right after the loop, so the slot is not visited again.
            delete(spec, 60u);
        }
    }
    
    /// <summary>
    /// Visits only the first count entries (+4), never the spare capacity, then frees the buffer.
    /// Count and capacity are reset even when no buffer exists, so a second call does nothing
    /// further.
    /// </summary>
    internal static unsafe void RemoveAllTaskSpecs(TaskSpecArray* array)
    {
        if (*(int*)array != 0)
        {
            uint index = 0u;
            // The count is compared as unsigned, and the do-while starts only after this check
            // passes. A count of 0 goes straight to the free of the buffer.
            if (0u < (uint)(*(int*)((nint)array + 4)))
            {
                do
                {
                    // Slot i sits at data + 4·i; its address, not its contents, is handed on.
                    DeleteTaskSpec((guardxlib.commands.TaskSpec**)((int)(index * 4u) + *(int*)array));
                    index = index + 1u;
                }
                while (index < (uint)(*(int*)((nint)array + 4)));
            }
            // The buffer is freed only after every element has been deleted. The zeroed pointer
            // then lets a second call skip this block entirely.
            free((void*)*(int*)array);
            *(int*)array = 0;
        }
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    
    /// <summary>
    /// Reinterprets the incoming pointer as a TaskSpec array and empties it. Afterwards the data
    /// pointer is null and the count and capacity are 0.
    /// </summary>
    internal static unsafe void DestroyTaskSpecArray(ig* array)
    {
        RemoveAllTaskSpecs((TaskSpecArray*)array);
    }
    
    /// <summary>
    /// Resizes an array of 4-byte slots in the same way as ResizeTaskSpecArray, with RemoveAllHj as
    /// the clearing step and a grow step clamped to at least 1.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResizeHjArray(hj* array, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllHj(array);
        void* buffer;
        uint growCount;
        if (_nGrowCount > 1u)
        {
            growCount = _nGrowCount;
        }
        else
        {
            growCount = 1u;
        }
        *(int*)((nint)array + 12) = (int)growCount;
        *(int*)((nint)array + 8) = (int)nStartCount;
        if (nStartCount != 0u)
        {
            // nStartCount 8 gives a 32-byte block. On failure the stored null pointer pairs with
            // the zeroed count and capacity below.
            buffer = malloc(nStartCount << 2);
            *(int*)array = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)array + 8) = 0;
                *(int*)((nint)array + 4) = 0;
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// Each of the first count slot addresses, computed as data + 4·index, is passed to
    /// DeleteHjElement as a plain integer, from index 0 upward. A single free of the buffer
    /// follows. Count and capacity are reset even when the data pointer was already null.
    /// </summary>
    internal static unsafe void RemoveAllHj(hj* array)
    {
        if (*(int*)array != 0)
        {
            uint index = 0u;
            if (0u < (uint)(*(int*)((nint)array + 4)))
            {
                do
                {
                    DeleteHjElement((int)(index * 4u) + *(int*)array);
                    index = index + 1u;
                }
                while (index < (uint)(*(int*)((nint)array + 4)));
            }
            free((void*)*(int*)array);
            *(int*)array = 0;
        }
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    
    /// <summary>
    /// Reinterprets the pointer and empties the array through RemoveAllHj. The array's own storage
    /// is not freed.
    /// </summary>
    internal static unsafe void DestroyHjArray(ih* array)
    {
        RemoveAllHj((hj*)array);
    }
    
    /// <summary>
    /// The string array sits inside the parameter, 8 bytes in. Its contents are released, but the
    /// parameter's own block is not freed here.
    /// </summary>
    internal static unsafe void DestroyStringArrayParam(guardxlib.commands.StringArrayParam* param)
    {
        RemoveAllStrings((StringArray*)((nint)param + 8));
    }
    
    /// <summary>
    /// Grows a buffer of 4-byte NarrowString entries with the rule GrowChartOptionsArray uses.
    /// realloc may move the block, so any pointer into the old buffer is stale after a true result.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GrowStringArray(StringArray* array, uint nGrow)
    {
        NarrowString* newData;
        if (nGrow == 0u)
        {
            uint growCount;
            uint quarterSize = (uint)(*(int*)((nint)array + 4) >>> 2);
            growCount = (uint)(*(int*)((nint)array + 12));
            uint chosen;
            if (growCount > quarterSize)
            {
                chosen = growCount;
            }
            else
            {
                chosen = quarterSize;
            }
            nGrow = chosen;
        }
        // Example: capacity 40, count 40, step 4. The quarter 10 beats the step, so the block is
        // resized to 50 entries, 200 bytes.
        newData = (NarrowString*)realloc((void*)*(int*)array, (uint)(*(int*)((nint)array + 8)) + nGrow << 2);
        if (newData == null)
        {
            // On failure nothing is written back, so the data pointer, count and capacity all
            // still describe the old, intact block.
            return false;
        }
        *(int*)array = (int)newData;
        *(int*)((nint)array + 8) = *(int*)((nint)array + 8) + (int)nGrow;
        return true;
    }
    
    /// <summary>
    /// Destroying a string array means emptying it through RemoveAllStrings. The array structure
    /// itself stays in place.
    /// </summary>
    internal static unsafe void DestroyStringArray(StringArray* array)
    {
        RemoveAllStrings(array);
    }
    
    internal static unsafe void DestroyIntListParam(guardxlib.commands.IntListParam* param)
    {
        // The list is embedded at +8; only its buffer is freed.
        RemoveAllInts((IntArray*)((nint)param + 8));
    }
    
    /// <summary>
    /// Applies the same growth rule to 4-byte ints. Elements are plain values, so the added slots
    /// hold whatever realloc left there until they are written.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GrowIntArray(IntArray* array, uint nGrow)
    {
        int* newData;
        if (nGrow == 0u)
        {
            uint growCount;
            uint quarterSize = (uint)(*(int*)((nint)array + 4) >>> 2);
            growCount = (uint)(*(int*)((nint)array + 12));
            uint chosen;
            if (growCount > quarterSize)
            {
                chosen = growCount;
            }
            else
            {
                chosen = quarterSize;
            }
            // Count 0 with step 1 yields nGrow 1, and count 100 with step 1 yields 25.
            nGrow = chosen;
        }
        newData = (int*)realloc((void*)*(int*)array, (uint)(*(int*)((nint)array + 8)) + nGrow << 2);
        if (newData == null)
        {
            return false;
        }
        *(int*)array = (int)newData;
        *(int*)((nint)array + 8) = *(int*)((nint)array + 8) + (int)nGrow;
        return true;
    }
    
    /// <summary>
    /// Releases the buffer and zeroes the count and capacity. On an already empty array it only
    /// rewrites those zeros, so repeated calls are harmless.
    /// </summary>
    internal static unsafe void RemoveAllInts(IntArray* array)
    {
        // Plain values own nothing, so the buffer is freed without visiting the elements.
        uint data = (uint)(*(int*)array);
        if (data != 0u)
        {
            free((void*)data);
            *(int*)array = 0;
        }
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    
    /// <summary>
    /// Destroying an int array is the same as emptying it. The grow step at +12 is left as it was.
    /// </summary>
    internal static unsafe void DestroyIntArray(IntArray* array)
    {
        RemoveAllInts(array);
    }
    
    internal static unsafe void DestroyUInt64ListParam(guardxlib.commands.UInt64ListParam* param)
    {
        // The list is embedded at +8; only its buffer is freed.
        RemoveAllUInt64s((UInt64Array*)((nint)param + 8));
    }
    
    /// <summary>
    /// Grows a buffer of 8-byte values. Capacity is still counted in elements, not bytes, so +8
    /// rises by nGrow alone.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GrowUInt64Array(UInt64Array* array, uint nGrow)
    {
        ulong* newData;
        if (nGrow == 0u)
        {
            uint growCount;
            uint quarterSize = (uint)(*(int*)((nint)array + 4) >>> 2);
            growCount = (uint)(*(int*)((nint)array + 12));
            uint chosen;
            if (growCount > quarterSize)
            {
                chosen = growCount;
            }
            else
            {
                chosen = quarterSize;
            }
            // Example: count 20 with step 32 gives a quarter of 5, so nGrow is 32 and capacity 10
            // becomes 42.
            nGrow = chosen;
        }
        // Elements are 8 bytes here, hence << 3: capacity 10 plus 5 asks for 120 bytes.
        newData = (ulong*)realloc((void*)*(int*)array, (uint)(*(int*)((nint)array + 8)) + nGrow << 3);
        if (newData == null)
        {
            return false;
        }
        *(int*)array = (int)newData;
        *(int*)((nint)array + 8) = *(int*)((nint)array + 8) + (int)nGrow;
        return true;
    }
    
    /// <summary>
    /// Gives the same reset as RemoveAllInts. The values own nothing, so no element is visited
    /// before the free.
    /// </summary>
    internal static unsafe void RemoveAllUInt64s(UInt64Array* array)
    {
        uint data = (uint)(*(int*)array);
        if (data != 0u)
        {
            free((void*)data);
            *(int*)array = 0;
        }
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    
    internal static unsafe void DestroyUInt64Array(UInt64Array* array)
    {
        RemoveAllUInt64s(array);
    }
    
    /// <summary>
    /// Resizes an array of 4-byte slots, cleared first through RemoveAllHl. On failure it leaves a
    /// null data pointer, zero count and zero capacity, and keeps the clamped grow step.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResizeHlArray(hl* array, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllHl(array);
        void* buffer;
        uint growCount;
        if (_nGrowCount > 1u)
        {
            growCount = _nGrowCount;
        }
        else
        {
            growCount = 1u;
        }
        *(int*)((nint)array + 12) = (int)growCount;
        *(int*)((nint)array + 8) = (int)nStartCount;
        if (nStartCount != 0u)
        {
            // Slots are 4 bytes wide here too, so nStartCount 3 requests 12 bytes.
            buffer = malloc(nStartCount << 2);
            *(int*)array = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)array + 8) = 0;
                *(int*)((nint)array + 4) = 0;
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// Each of the first count slot addresses goes to DeleteHlElement, from index 0 upward, before
    /// one free of the whole buffer. The count at +4 is re-read on every pass of the loop.
    /// </summary>
    internal static unsafe void RemoveAllHl(hl* array)
    {
        if (*(int*)array != 0)
        {
            uint index = 0u;
            if (0u < (uint)(*(int*)((nint)array + 4)))
            {
                do
                {
                    DeleteHlElement((int)(index * 4u) + *(int*)array);
                    index = index + 1u;
                }
                while (index < (uint)(*(int*)((nint)array + 4)));
            }
            free((void*)*(int*)array);
            *(int*)array = 0;
        }
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    
    /// <summary>
    /// Reinterprets the pointer and empties the array through RemoveAllHl. The array's own memory
    /// is not released.
    /// </summary>
    internal static unsafe void DestroyHlArray(hn* array)
    {
        RemoveAllHl((hl*)array);
    }
    
    /// <summary>
    /// Parses an optional sign followed by decimal digits up to the terminating NUL, testing ASCII
    /// codes 45 for '-', 43 for '+' and 48–57 for '0'–'9'. dest is written only when the whole
    /// string is accepted, so on false the caller's value is unchanged. Examples: "+42" stores 42,
    /// "-17" stores -17, while "12a" and " 5" return false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryParseInt64(sbyte* text, long* dest)
    {
        sbyte current;
        long value;
        sbyte first;
        bool negative = false;
        first = *text;
        if (first == 45)
        {
            // Only one sign character is consumed. In "--5" the second '-' then fails the digit
            // test below.
            text++;
            negative = true;
        }
        else
        {
            if (first == 43)
            {
                text++;
            }
        }
        current = *text;
        // The first character after the sign must be a digit. This is what rejects "" and "-".
        if (current >= 48 && current <= 57)
        {
            value = 0L;
            if (current != 0)
            {
                do
                {
                    // Any non-digit after the first digit ends the parse with false, even a
                    // trailing space, as in "7 ".
                    if (current < 48 || current > 57)
                    {
                        return false;
                    }
                    // Digits past the 64-bit range wrap around without being reported.
                    value = current - 48 + value * 10L;
                    text++;
                    current = *text;
                }
                while (current != 0);
            }
            if (negative)
            {
                // The sign is applied only after every digit is read, so "-0" stores 0.
                value = -value;
            }
            *dest = value;
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Looks the parameter's name up in the store and writes through the target pointer held in the
    /// parameter. The name pointer is at +8, the target pointer at +12 and the 8-byte default at
    /// +24. A missing name writes the default but still returns false. A malformed value also
    /// returns false and leaves the target untouched, so the result alone does not separate the two
    /// cases.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LoadInt64Param(guardxlib.commands.Int64Param* param, guardxlib.CParameterStore* @params)
    {
        byte parsed;
        sbyte* text;
        long* target;
        sbyte* name;
        long defaultValue = *(long*)((nint)param + 24);
        target = (long*)*(int*)((nint)param + 12);
        name = (sbyte*)*(int*)((nint)param + 8);
        text = GetParameter(@params, name);
        if (text == null)
        {
            *target = defaultValue;
            parsed = 0;
        }
        else
        {
            // On true, the target now holds the parsed value. On false it keeps its previous
            // contents, because TryParseInt64 writes only on success.
            parsed = (byte)(TryParseInt64(text, target) ? 1 : 0);
        }
        return parsed != 0;
    }
    
    /// <summary>
    /// Parses an optional '+' and decimal digits into 16 bits. Like TryParseInt64, it writes dest
    /// only after the whole string is accepted. Examples: "+80" stores 80, while "8x", "" and "-0"
    /// return false.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TryParseUInt16(sbyte* text, ushort* dest)
    {
        sbyte current = *text;
        // A leading '-' is rejected outright, even in "-0"; a '+' is skipped.
        if (current == 45)
        {
            return false;
        }
        // Only a single '+' is skipped, so "++1" fails at the digit test that follows.
        if (current == 43)
        {
            text++;
        }
        current = *text;
        if (current >= 48 && current <= 57)
        {
            ushort value = 0;
            if (current != 0)
            {
                do
                {
                    if (current < 48 || current > 57)
                    {
                        return false;
                    }
                    // The running value is cut to 16 bits at each step, so "70000" stores 4464
                    // (70000 − 65536) and still returns true.
                    value = (ushort)(current + (ushort)(value * 10) - 48);
                    text++;
                    current = *text;
                }
                while (current != 0);
            }
            *dest = value;
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Uses the same lookup as LoadInt64Param, but the 2-byte default sits at +18 and parsing goes
    /// through TryParseUInt16. A stored text such as "-3" therefore returns false and leaves the
    /// target unchanged.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LoadUInt16Param(guardxlib.commands.UInt16Param* param, guardxlib.CParameterStore* @params)
    {
        byte parsed;
        sbyte* text;
        ushort* target;
        sbyte* name;
        ushort defaultValue = *(ushort*)((nint)param + 18);
        target = (ushort*)*(int*)((nint)param + 12);
        name = (sbyte*)*(int*)((nint)param + 8);
        text = GetParameter(@params, name);
        if (text == null)
        {
            *target = defaultValue;
            parsed = 0;
        }
        else
        {
            parsed = (byte)(TryParseUInt16(text, target) ? 1 : 0);
        }
        return parsed != 0;
    }
    
    /// <summary>
    /// Applies the same resize pattern to change-log entry pointers. RemoveAllChangeLogEntries
    /// destroys the existing entries before the old buffer is replaced.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResizeChangeLogArray(ChangeLogArray* array, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllChangeLogEntries(array);
        void* buffer;
        uint growCount;
        if (_nGrowCount > 1u)
        {
            growCount = _nGrowCount;
        }
        else
        {
            growCount = 1u;
        }
        *(int*)((nint)array + 12) = (int)growCount;
        *(int*)((nint)array + 8) = (int)nStartCount;
        if (nStartCount != 0u)
        {
            buffer = malloc(nStartCount << 2);
            *(int*)array = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)array + 8) = 0;
                *(int*)((nint)array + 4) = 0;
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// Destroys the entry a slot points to, then releases its 40-byte block. An empty slot is
    /// ignored, and the slot itself keeps the old address because the caller frees the whole buffer
    /// next.
    /// </summary>
    internal static unsafe void DeleteChangeLogEntry(guardxlib.commands.ismx.admin.ChangeLogEntry** pa)
    {
        guardxlib.commands.ismx.admin.ChangeLogEntry* entry = (guardxlib.commands.ismx.admin.ChangeLogEntry*)(*(int*)pa);
        if (entry != null)
        {
            DestroyChangeLogEntry(entry);
            delete(entry, 40u);
        }
    }
    
    /// <summary>
    /// Walks indices 0 to count − 1, re-reading the count at +4 on every pass, then frees the
    /// buffer. Data pointer, count and capacity end up zero, whether or not a buffer existed.
    /// </summary>
    internal static unsafe void RemoveAllChangeLogEntries(ChangeLogArray* array)
    {
        if (*(int*)array != 0)
        {
            uint index = 0u;
            if (0u < (uint)(*(int*)((nint)array + 4)))
            {
                do
                {
                    DeleteChangeLogEntry((guardxlib.commands.ismx.admin.ChangeLogEntry**)((int)(index * 4u) + *(int*)array));
                    index = index + 1u;
                }
                while (index < (uint)(*(int*)((nint)array + 4)));
            }
            free((void*)*(int*)array);
            *(int*)array = 0;
        }
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    
    /// <summary>
    /// The four GetLicenseStatus methods add no logic of their own. Each passes the command
    /// pointer, reinterpreted as the base pipe command, together with the pipe to the matching
    /// generic routine, and returns that routine's result unchanged.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetLicenseStatusWrite(guardxlib.commands.ismx.admin.CGetLicenseStatusCommand* command, GuardxPipe* @out)
    {
        return WritePipeCommand((guardxlib.commands.internal_.CGuardxPipeCommand*)command, @out);
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetLicenseStatusRead(guardxlib.commands.ismx.admin.CGetLicenseStatusCommand* command, GuardxPipe* @in)
    {
        return ReadPipeCommand((guardxlib.commands.internal_.CGuardxPipeCommand*)command, @in);
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetLicenseStatusReadResult(guardxlib.commands.ismx.admin.CGetLicenseStatusCommand* command, GuardxPipe* @in)
    {
        return ReadPipeCommandResult((guardxlib.commands.internal_.CGuardxPipeCommand*)command, @in);
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GetLicenseStatusReadData(guardxlib.commands.ismx.admin.CGetLicenseStatusCommand* command, GuardxPipe* @in)
    {
        return ReadPipeCommandData((guardxlib.commands.internal_.CGuardxPipeCommand*)command, @in);
    }
    
    /// <summary>
    /// Resizes an array of 4-byte slots after clearing it through RemoveAllHq. The grow step is
    /// clamped to at least 1 and the capacity is set to nStartCount.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResizeHqArray(hq* array, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllHq(array);
        void* buffer;
        uint growCount;
        if (_nGrowCount > 1u)
        {
            growCount = _nGrowCount;
        }
        else
        {
            growCount = 1u;
        }
        *(int*)((nint)array + 12) = (int)growCount;
        *(int*)((nint)array + 8) = (int)nStartCount;
        if (nStartCount != 0u)
        {
            buffer = malloc(nStartCount << 2);
            *(int*)array = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)array + 8) = 0;
                *(int*)((nint)array + 4) = 0;
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// Gives the same teardown as RemoveAllHl, with DeleteHqElement called on each of the first
    /// count slot addresses before the buffer is freed.
    /// </summary>
    internal static unsafe void RemoveAllHq(hq* array)
    {
        if (*(int*)array != 0)
        {
            uint index = 0u;
            if (0u < (uint)(*(int*)((nint)array + 4)))
            {
                do
                {
                    DeleteHqElement((int)(index * 4u) + *(int*)array);
                    index = index + 1u;
                }
                while (index < (uint)(*(int*)((nint)array + 4)));
            }
            free((void*)*(int*)array);
            *(int*)array = 0;
        }
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    
    /// <summary>
    /// Reinterprets the pointer as the array type RemoveAllHq takes and empties it.
    /// </summary>
    internal static unsafe void DestroyHqArray(gz* array)
    {
        RemoveAllHq((hq*)array);
    }
    
    /// <summary>
    /// Applies the same resize pattern to LicenseInfo2 pointers. RemoveAllLicenseInfos destroys
    /// each existing element before the new block is allocated.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResizeLicenseInfoArray(LicenseInfoArray* array, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllLicenseInfos(array);
        void* buffer;
        uint growCount;
        if (_nGrowCount > 1u)
        {
            growCount = _nGrowCount;
        }
        else
        {
            growCount = 1u;
        }
        *(int*)((nint)array + 12) = (int)growCount;
        *(int*)((nint)array + 8) = (int)nStartCount;
        if (nStartCount != 0u)
        {
            buffer = malloc(nStartCount << 2);
            *(int*)array = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)array + 8) = 0;
                *(int*)((nint)array + 4) = 0;
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// Works like DeleteChangeLogEntry for LicenseInfo2 elements. The 40 passed to delete is the
    /// block size for this element type, and a null slot is skipped.
    /// </summary>
    internal static unsafe void DeleteLicenseInfo(guardxlib.commands.ismx.admin.LicenseInfo2** pa)
    {
        guardxlib.commands.ismx.admin.LicenseInfo2* info = (guardxlib.commands.ismx.admin.LicenseInfo2*)(*(int*)pa);
        if (info != null)
        {
            DestroyLicenseInfo(info);
            delete(info, 40u);
        }
    }
    
    /// <summary>
    /// Deletes every element below the count, frees the buffer and zeroes data, count and capacity.
    /// Calling it a second time only rewrites the zeros.
    /// </summary>
    internal static unsafe void RemoveAllLicenseInfos(LicenseInfoArray* array)
    {
        if (*(int*)array != 0)
        {
            uint index = 0u;
            if (0u < (uint)(*(int*)((nint)array + 4)))
            {
                do
                {
                    DeleteLicenseInfo((guardxlib.commands.ismx.admin.LicenseInfo2**)((int)(index * 4u) + *(int*)array));
                    index = index + 1u;
                }
                while (index < (uint)(*(int*)((nint)array + 4)));
            }
            free((void*)*(int*)array);
            *(int*)array = 0;
        }
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    
    /// <summary>
    /// Reinterprets the pointer as a license-info array and empties it.
    /// </summary>
    internal static unsafe void DestroyLicenseInfoArray(ij* array)
    {
        RemoveAllLicenseInfos((LicenseInfoArray*)array);
    }
    
    /// <summary>
    /// Runs the command through the shared pipe executor, then records in the session context
    /// whether the resulting status counts as accepted. For that write, the context pointer is
    /// reinterpreted as a settings store.
    /// </summary>
    internal static unsafe void CheckClientPasswordExecute(guardxlib.commands.ismx.admin.CCheckClientPasswordCommand* command, GuardxPipe* @in, GuardxPipe* @out, guardxlib.CGuardxSessionContext* context)
    {
        ExecutePipeCommand((guardxlib.commands.internal_.CGuardxPipeCommand*)command, @in, @out, context);
        byte accepted;
        // The status at +24 is read only after ExecutePipeCommand has returned. Only 100 and 200
        // are treated as accepted.
        int status = *(int*)((nint)command + 24);
        // Example: status Succeeded stores true, and any status outside the two cases, such as a
        // failure code, stores false.
        switch (status)
        {
        case (int)guardxlib.commands.StdReturnValue.ContinueProcessing:
        case (int)guardxlib.commands.StdReturnValue.Succeeded:
            accepted = 1;
            break;
        default:
            accepted = 0;
            break;
        }
        // SetBoolSetting is called on every run, with false for any status not listed above.
        SetBoolSetting((guardxlib.CSettingsStore*)context, AuthenticatedKey, accepted != 0);
    }
    
    /// <summary>
    /// Has the same flow as CheckClientPasswordExecute. Both write the same AuthenticatedKey
    /// setting from the same status test on the command.
    /// </summary>
    internal static unsafe void LoginExecute(guardxlib.commands.ismx.admin.CLoginCommand* command, GuardxPipe* @in, GuardxPipe* @out, guardxlib.CGuardxSessionContext* context)
    {
        ExecutePipeCommand((guardxlib.commands.internal_.CGuardxPipeCommand*)command, @in, @out, context);
        int status = *(int*)((nint)command + 24);
        byte accepted;
        switch (status)
        {
        case (int)guardxlib.commands.StdReturnValue.ContinueProcessing:
        case (int)guardxlib.commands.StdReturnValue.Succeeded:
            accepted = 1;
            break;
        default:
            accepted = 0;
            break;
        }
        SetBoolSetting((guardxlib.CSettingsStore*)context, AuthenticatedKey, accepted != 0);
    }
    
    /// <summary>
    /// Sets the byte at +940 before closing the channel embedded at +164. ExecuteIsmxCommand works
    /// on the pointer 164 bytes in, where this byte is +776 (164 + 776 = 940). Once it is 1, later
    /// commands skip ExecuteCommCommand and only notify the window.
    /// </summary>
    internal static unsafe void ShutdownIsmxComm(ismx.comm.CIsmxComm* comm)
    {
        *(sbyte*)((nint)comm + 940) = 1;
        CloseComm((guardxlib.commands.comm.CGuardxPipeCommT*)((nint)comm + 164));
    }
    
    /// <summary>
    /// Both overloads receive comm 164 bytes into the object that NotifyCommandState takes. The
    /// window handle it reads at +936 is therefore the field at +772 of comm here. Pass a pointer
    /// of the same kind, or these offsets no longer line up.
    /// </summary>
    internal static unsafe void ExecuteIsmxCommand(ismx.comm.CIsmxComm* comm, guardxlib.commands.internal_.CGuardxPipeCommand* cmd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool fForceConnection, guardxlib.comm.CConnectionFailureHandler* h)
    {
        // When the byte at +776 is 1, ExecuteCommCommand is skipped. The window is still notified,
        // so the command's current state reaches the interface either way.
        if (*(byte*)((nint)comm + 776) == 1)
        {
            NotifyCommandState((ismx.comm.CIsmxComm*)((nint)comm - 164), cmd);
        }
        else
        {
            // The 32-bit value at +768, which is +932 of the outer object, is passed through as an
            // extra argument. fForceConnection and the failure handler go along unchanged.
            ExecuteCommCommand((guardxlib.commands.comm.CGuardxPipeCommT*)comm, cmd, *(int*)((nint)comm + 768), fForceConnection, h);
            // Notification follows execution, so the state read at +24 is the one the command
            // holds after running.
            NotifyCommandState((ismx.comm.CIsmxComm*)((nint)comm - 164), cmd);
        }
    }
    
    /// <summary>
    /// Posts only to the window whose handle is stored at +936; a zero handle means nothing is
    /// sent. The command state at +24 selects the message: 2 and 3 share one, 5 has its own, and
    /// every other value posts nothing. PostMessageA queues the message and returns at once, so the
    /// caller never waits for the window to handle it.
    /// </summary>
    internal static unsafe void NotifyCommandState(ismx.comm.CIsmxComm* comm, guardxlib.commands.internal_.CGuardxPipeCommand* cmd)
    {
        int state;
        uint window = (uint)(*(int*)((nint)comm + 936));
        if (window != 0u)
        {
            state = *(int*)((nint)cmd + 24);
            // Worked cases: state 1 fails this test and posts nothing. State 3 fails state > 3 and
            // posts the shared message. State 4 passes both tests but is not 5, so nothing is
            // posted.
            if (state >= 2)
            {
                if (state > 3)
                {
                    if (state == 5)
                    {
                        // wParam is always 0; lParam carries the 32-bit value at +4 of the
                        // command.
                        PostMessageA(window, 1287u, 0u, *(int*)((nint)cmd + 4));
                    }
                }
                else
                {
                    // States 2 and 3 carry no payload in either parameter.
                    PostMessageA(window, 1283u, 0u, 0);
                }
            }
        }
    }
    
    /// <summary>
    /// Uses the same +776 skip flag, +768 value and −164 adjustment as the overload without fAsync.
    /// A layout change must be made in both overloads.
    /// </summary>
    internal static unsafe void ExecuteIsmxCommand(ismx.comm.CIsmxComm* comm, guardxlib.commands.internal_.CGuardxPipeCommand* pCmd, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool fAsync, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool fForceConnection, guardxlib.comm.CConnectionFailureHandler* h)
    {
        // Same flow as the overload above; fAsync is only forwarded to ExecuteCommCommand.
        if (*(byte*)((nint)comm + 776) == 1)
        {
            NotifyCommandState((ismx.comm.CIsmxComm*)((nint)comm - 164), pCmd);
        }
        else
        {
            ExecuteCommCommand((guardxlib.commands.comm.CGuardxPipeCommT*)comm, pCmd, *(int*)((nint)comm + 768), fAsync, fForceConnection, h);
            NotifyCommandState((ismx.comm.CIsmxComm*)((nint)comm - 164), pCmd);
        }
    }
    
    /// <summary>
    /// Unlike ShutdownIsmxComm, sets no flag first. The TCP comm pointer is closed directly as the
    /// base pipe comm.
    /// </summary>
    internal static unsafe void ShutdownTcpPipeComm(guardxlib.commands.comm.CGuardxTcpPipeComm* comm)
    {
        CloseComm((guardxlib.commands.comm.CGuardxPipeCommT*)comm);
    }
    
    internal static unsafe void DestroyFq(fq* value)
    {
        ReleaseFq(value);
    }
    
    /// <summary>
    /// Allocates a fresh block and fills it as a copy of source through CopyChangedEvent, passing
    /// fGenerateNewId on. The caller receives whatever CopyChangedEvent returns.
    /// </summary>
    internal static unsafe guardxlib.commands.ismx.admin.CChangedEvent* CloneChangedEvent(guardxlib.commands.ismx.admin.CChangedEvent* source, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool fGenerateNewId)
    {
        // The 480 bytes from @new are released only if CopyChangedEvent throws, because constructed
        // becomes true only after CopyChangedEvent returns. When @new returns null, the result is
        // null and nothing is deleted. delete receives the same 480 that was requested.
        guardxlib.commands.ismx.admin.CChangedEvent* memory = (guardxlib.commands.ismx.admin.CChangedEvent*)@new(480u);
        bool constructed = false;
        guardxlib.commands.ismx.admin.CChangedEvent* result;
        try
        {
            if (memory != null)
            {
                result = CopyChangedEvent(memory, source, fGenerateNewId);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            // The finally block only frees memory and catches nothing. An exception from the copy
            // still reaches the caller after the block is released.
            if (!constructed)
            {
                delete(memory, 480u);
            }
        }
        return result;
    }
    
    /// <summary>
    /// Uses the same lookup as the other Load methods, but the 4-byte default sits at +20 and the
    /// enum target is written as a plain int. When the name is present, TryParseInt32's result
    /// becomes the return value.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool LoadChangedEventTypeParam(guardxlib.commands.ChangedEventTypeParam* param, guardxlib.CParameterStore* @params)
    {
        byte parsed;
        sbyte* text;
        guardxlib.commands.ismx.admin.CChangedEvent.TYPE* target;
        sbyte* name;
        guardxlib.commands.ismx.admin.CChangedEvent.TYPE defaultValue = (guardxlib.commands.ismx.admin.CChangedEvent.TYPE)(*(int*)((nint)param + 20));
        target = (guardxlib.commands.ismx.admin.CChangedEvent.TYPE*)*(int*)((nint)param + 12);
        name = (sbyte*)*(int*)((nint)param + 8);
        text = GetParameter(@params, name);
        if (text == null)
        {
            *(int*)target = (int)defaultValue;
            parsed = 0;
        }
        else
        {
            parsed = (byte)(TryParseInt32(text, (int*)target) ? 1 : 0);
        }
        return parsed != 0;
    }
    
    /// <summary>
    /// Follows CloneChangedEvent step for step, with CopyClientUnreachableEvent building the copy
    /// and fGenerateNewId passed through.
    /// </summary>
    internal static unsafe guardxlib.commands.ismx.admin.CClientUnreachableEvent* CloneClientUnreachableEvent(guardxlib.commands.ismx.admin.CClientUnreachableEvent* source, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool fGenerateNewId)
    {
        // Same pattern with 612 bytes. The size given to delete must stay equal to the size given
        // to @new.
        guardxlib.commands.ismx.admin.CClientUnreachableEvent* memory = (guardxlib.commands.ismx.admin.CClientUnreachableEvent*)@new(612u);
        bool constructed = false;
        guardxlib.commands.ismx.admin.CClientUnreachableEvent* result;
        try
        {
            if (memory != null)
            {
                result = CopyClientUnreachableEvent(memory, source, fGenerateNewId);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, 612u);
            }
        }
        return result;
    }
    
    /// <summary>
    /// Copies NamePrefix into the string at +112 through AssignString, stores bIsContainer at +109,
    /// clears the byte at +108 and sets the byte at +4 to 1. It returns the same pointer it was
    /// given.
    /// </summary>
    internal static unsafe guardxlib.commands.CStringListParam* ConstructStringListParam(guardxlib.commands.CStringListParam* param, sbyte* NamePrefix, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bIsContainer)
    {
        AssignString((NarrowString*)((nint)param + 112), NamePrefix);
        *(bool*)((nint)param + 109) = bIsContainer;
        *(sbyte*)((nint)param + 108) = 0;
        *(sbyte*)((nint)param + 4) = 1;
        return param;
    }
    
    /// <summary>
    /// Here the clearing step is RemoveAllUInts, which frees the buffer without visiting elements.
    /// No per-element work happens before the new malloc.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResizeUIntArray(UIntArray* array, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllUInts(array);
        void* buffer;
        uint growCount;
        if (_nGrowCount > 1u)
        {
            growCount = _nGrowCount;
        }
        else
        {
            growCount = 1u;
        }
        *(int*)((nint)array + 12) = (int)growCount;
        *(int*)((nint)array + 8) = (int)nStartCount;
        if (nStartCount != 0u)
        {
            // nStartCount 6 requests 24 bytes, one 4-byte value per slot.
            buffer = malloc(nStartCount << 2);
            *(int*)array = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)array + 8) = 0;
                *(int*)((nint)array + 4) = 0;
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// Uses the same scheme as ResizeUIntArray, cleared through RemoveAllBools. Only the size of
    /// the requested block differs.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResizeBoolArray(BoolArray* array, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllBools(array);
        void* buffer;
        uint growCount;
        if (_nGrowCount > 1u)
        {
            growCount = _nGrowCount;
        }
        else
        {
            growCount = 1u;
        }
        *(int*)((nint)array + 12) = (int)growCount;
        *(int*)((nint)array + 8) = (int)nStartCount;
        if (nStartCount != 0u)
        {
            // One byte per bool, so nStartCount is the byte count.
            buffer = malloc(nStartCount);
            *(int*)array = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)array + 8) = 0;
                *(int*)((nint)array + 4) = 0;
                return false;
            }
        }
        return true;
    }
    
    internal static unsafe void DestroyUIntListParam(guardxlib.commands.UIntListParam* param)
    {
        // The list is embedded at +8; only its buffer is freed.
        RemoveAllUInts((UIntArray*)((nint)param + 8));
    }
    
    /// <summary>
    /// Applies the same growth rule as GrowIntArray to 4-byte unsigned values. On false the old
    /// block and all three counters are left intact.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GrowUIntArray(UIntArray* array, uint nGrow)
    {
        uint* newData;
        if (nGrow == 0u)
        {
            uint growCount;
            uint quarterSize = (uint)(*(int*)((nint)array + 4) >>> 2);
            growCount = (uint)(*(int*)((nint)array + 12));
            uint chosen;
            if (growCount > quarterSize)
            {
                chosen = growCount;
            }
            else
            {
                chosen = quarterSize;
            }
            // Example: count 64 with step 8 gives a quarter of 16, so the capacity rises by 16.
            nGrow = chosen;
        }
        newData = (uint*)realloc((void*)*(int*)array, (uint)(*(int*)((nint)array + 8)) + nGrow << 2);
        if (newData == null)
        {
            return false;
        }
        *(int*)array = (int)newData;
        *(int*)((nint)array + 8) = *(int*)((nint)array + 8) + (int)nGrow;
        return true;
    }
    
    /// <summary>
    /// Frees the buffer if one exists, then zeroes the count and capacity. The grow step at +12 is
    /// kept for a later resize.
    /// </summary>
    internal static unsafe void RemoveAllUInts(UIntArray* array)
    {
        uint data = (uint)(*(int*)array);
        if (data != 0u)
        {
            free((void*)data);
            *(int*)array = 0;
        }
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    
    internal static unsafe void DestroyUIntArray(UIntArray* array)
    {
        RemoveAllUInts(array);
    }
    
    internal static unsafe void DestroyBoolListParam(guardxlib.commands.BoolListParam* param)
    {
        // The list is embedded at +8; only its buffer is freed.
        RemoveAllBools((BoolArray*)((nint)param + 8));
    }
    
    /// <summary>
    /// Capacity is counted in bools, which are one byte each, so the element count and the byte
    /// count match.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GrowBoolArray(BoolArray* array, uint nGrow)
    {
        bool* newData;
        if (nGrow == 0u)
        {
            uint growCount;
            uint quarterSize = (uint)(*(int*)((nint)array + 4) >>> 2);
            growCount = (uint)(*(int*)((nint)array + 12));
            uint chosen;
            if (growCount > quarterSize)
            {
                chosen = growCount;
            }
            else
            {
                chosen = quarterSize;
            }
            // Example: count 3 with step 1 gives a quarter of 0, so nGrow is 1.
            nGrow = chosen;
        }
        // One byte per bool, so there is no shift: capacity 10 plus 5 asks for 15 bytes.
        newData = (bool*)realloc((void*)*(int*)array, (uint)(*(int*)((nint)array + 8)) + nGrow);
        if (newData == null)
        {
            return false;
        }
        *(int*)array = (int)newData;
        *(int*)((nint)array + 8) = *(int*)((nint)array + 8) + (int)nGrow;
        return true;
    }
    
    /// <summary>
    /// Has the same reset as RemoveAllUInts. Bool values own nothing, so none are visited before
    /// the free.
    /// </summary>
    internal static unsafe void RemoveAllBools(BoolArray* array)
    {
        uint data = (uint)(*(int*)array);
        if (data != 0u)
        {
            free((void*)data);
            *(int*)array = 0;
        }
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
    }
    
    internal static unsafe void DestroyBoolArray(BoolArray* array)
    {
        RemoveAllBools(array);
    }
    
    /// <summary>
    /// Reinterprets the pointer as the admin-namespace event type and hands it to
    /// ReleaseClientUnreachableEvent. No memory is freed directly here.
    /// </summary>
    internal static unsafe void DestroyClientUnreachableEvent(CClientUnreachableEvent* unreachableEvent)
    {
        ReleaseClientUnreachableEvent((guardxlib.commands.ismx.admin.CClientUnreachableEvent*)unreachableEvent);
    }
    
    /// <summary>
    /// Grows a buffer of ResultPair pointers by the usual rule. The added slots are not set to
    /// null, so only entries below the count hold written pointers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool GrowResultPairArray(ResultPairArray* array, uint nGrow)
    {
        guardxlib.commands.ismx.admin.ResultPair** newData;
        if (nGrow == 0u)
        {
            uint growCount;
            uint quarterSize = (uint)(*(int*)((nint)array + 4) >>> 2);
            growCount = (uint)(*(int*)((nint)array + 12));
            uint chosen;
            if (growCount > quarterSize)
            {
                chosen = growCount;
            }
            else
            {
                chosen = quarterSize;
            }
            // Example: count 200 with step 32 gives a quarter of 50, so the capacity rises by 50.
            nGrow = chosen;
        }
        newData = (guardxlib.commands.ismx.admin.ResultPair**)realloc((void*)*(int*)array, (uint)(*(int*)((nint)array + 8)) + nGrow << 2);
        if (newData == null)
        {
            return false;
        }
        *(int*)array = (int)newData;
        *(int*)((nint)array + 8) = *(int*)((nint)array + 8) + (int)nGrow;
        return true;
    }
    
    /// <summary>
    /// Zeroed first so that ResizeResultPairArray starts from an empty array. The 32 is replaced by
    /// max(nGrowCount, 1), and a failed allocation leaves the array empty.
    /// </summary>
    internal static unsafe ResultPairArray* ConstructResultPairArray(ResultPairArray* array, uint nStartCount, uint nGrowCount)
    {
        *(int*)array = 0;
        *(int*)((nint)array + 4) = 0;
        *(int*)((nint)array + 8) = 0;
        *(int*)((nint)array + 12) = 32;
        ResizeResultPairArray(array, nStartCount, nGrowCount);
        return array;
    }
    
    /// <summary>
    /// Clamps the grow step to at least 1 and sets the capacity to nStartCount, as the other Resize
    /// methods do.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ResizeResultPairArray(ResultPairArray* array, uint nStartCount, uint _nGrowCount)
    {
        // The array is cleared through RemoveAllResultPairs before a fresh block is allocated for
        // nStartCount pointers. The count is not set here.
        RemoveAllResultPairs(array);
        void* buffer;
        uint growCount;
        if (_nGrowCount > 1u)
        {
            growCount = _nGrowCount;
        }
        else
        {
            growCount = 1u;
        }
        *(int*)((nint)array + 12) = (int)growCount;
        *(int*)((nint)array + 8) = (int)nStartCount;
        if (nStartCount != 0u)
        {
            // The result is stored before the null check, so after a failed malloc the data
            // pointer reads null.
            buffer = malloc(nStartCount << 2);
            *(int*)array = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)array + 8) = 0;
                *(int*)((nint)array + 4) = 0;
                // On false, the grow step keeps its clamped value while the count and capacity are
                // 0.
                return false;
            }
        }
        return true;
    }
}
