internal partial class Module1
{
   /// <summary>
   /// Fills a parameter object in place and returns self so the call can be chained. It stores the
   /// name pointer at +8, the default at +20 and the byte 1 at +4. Like every pointer field in this
   /// file, the name is kept in a 4-byte int slot.
   /// </summary>
   internal static unsafe guardxlib.commands.br* ConstructUIntParam(guardxlib.commands.br* self, sbyte* pName, uint defaultValue)
    {
        *(int*)((nint)self + 8) = (int)pName;
        *(int*)((nint)self + 20) = (int)defaultValue;
        *(sbyte*)((nint)self + 4) = 1;
        return self;
    }


   /// <summary>
   /// Same as ConstructUIntParam with a bool default stored at offset 17.
   /// </summary>
   internal static unsafe guardxlib.commands.BoolParam* ConstructBoolParam(guardxlib.commands.BoolParam* self, sbyte* pName, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool defaultValue)
    {
        *(int*)((nint)self + 8) = (int)pName;
        *(bool*)((nint)self + 17) = defaultValue;
        *(sbyte*)((nint)self + 4) = 1;
        return self;
    }


   /// <summary>
   /// Zeroes only the first int; any other fields of the object keep whatever bytes they held.
   /// </summary>
   internal static unsafe container.fl* ConstructFl(container.fl* self)
    {
        *(int*)self = 0;
        return self;
    }


   /// <summary>
   /// The fj object owns nothing, so destroying it releases nothing.
   /// </summary>
   internal static unsafe void DestroyFj(container.fj* self) { }


   /// <summary>
   /// The fj member sits embedded at +4 and is destroyed in place. Since DestroyFj is empty, this
   /// releases nothing either.
   /// </summary>
   internal static unsafe void DestroyFk(container.fk* self)
    {
        DestroyFj((container.fj*)((nint)self + 4));
    }


   internal static unsafe void DestroyFl(container.fl* self) { }


   /// <summary>
   /// The fm object is read as a heap whose first int heads the chain of blocks, and every block in
   /// that chain is freed.
   /// </summary>
   internal static unsafe void DestroyFm(container.fm* self)
    {
        FreeHeapBlocks((CMyHeapLocal*)self);
    }


   /// <summary>
   /// Frees every node and resets head, tail and count, so the list can take new nodes afterwards.
   /// </summary>
   internal static unsafe void DestroyStringList(container.StringList* self)
    {
        RemoveAllNodes((container.NodeList*)self);
    }


   /// <summary>
   /// The size argument is not used. The block is released with free and nothing else.
   /// </summary>
   internal static unsafe void delete(void* block, void* size)
    {
        free(block);
    }


   /// <summary>
   /// An fs object is destroyed as the fv object it starts with, and DestroyFv releases nothing.
   /// </summary>
   internal static unsafe void DestroyFs(guardxlib.commands.comm.host.fs* self)
    {
        DestroyFv((guardxlib.commands.comm.host.fv*)self);
    }


   /// <summary>
   /// The array keeps its buffer at +0, its count at +4 and its capacity at +8. DestroyGkElement
   /// runs on each of the count 8-byte elements, then the buffer is freed and the fields are
   /// zeroed. A null buffer skips the loop and the free, but count and capacity are still zeroed.
   /// </summary>
   internal static unsafe void RemoveAllGk(gk* self)
    {
        if (*(int*)self != 0)
        {
            for (uint index = 0U; index < (uint)(*(int*)((nint)self + 4)); index++)
            {
                // An element's address is the buffer plus index * 8, so index 2 lies 16 bytes in.
                DestroyGkElement((int)(index * 8U) + *(int*)self);
            }
            free(*(int*)self);
            *(int*)self = 0;
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }


   /// <summary>
   /// Empties the array through RemoveAllFa, sets the grow step at +12, then allocates room for
   /// nStartCount 4-byte slots. Capacity (+8) is written before the allocation. If malloc fails,
   /// capacity and count go back to 0 and false is returned.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool ResizeFaArray(fa* self, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllFa(self);
        // The grow step is kept at 1 or more: 0 and 1 both store 1, and 5 stores 5.
        if (_nGrowCount > 1U)
        {
            *(int*)((nint)self + 12) = (int)_nGrowCount;
        }
        else
        {
            *(int*)((nint)self + 12) = 1;
        }
        *(int*)((nint)self + 8) = (int)nStartCount;
        if (nStartCount != 0)
        {
            // Byte size is the count times 4, so 10 slots take 40 bytes.
            void* buffer = malloc(nStartCount << 2);
            *(int*)self = (int)buffer;
            // The buffer field has already received the null pointer. Zeroing capacity and count
            // keeps the three fields consistent with an empty array.
            if (buffer == null)
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 4) = 0;
                return false;
            }
        }
        // Also true when nStartCount is 0. No buffer is allocated then, and the capacity stays 0.
        return true;
    }


   /// <summary>
   /// Same steps as ResizeFaArray, for go arrays; the array is emptied through RemoveAllGo.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool ResizeGoArray(go* self, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllGo(self);
        if (_nGrowCount > 1U)
        {
            *(int*)((nint)self + 12) = (int)_nGrowCount;
        }
        else
        {
            *(int*)((nint)self + 12) = 1;
        }
        *(int*)((nint)self + 8) = (int)nStartCount;
        if (nStartCount != 0)
        {
            void* buffer = malloc(nStartCount << 2);
            *(int*)self = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 4) = 0;
                return false;
            }
        }
        return true;
    }


   /// <summary>
   /// The fc object is laid out as an fa array, so destroying it means emptying it.
   /// </summary>
   internal static unsafe void DestroyFaArray(fc* self)
    {
        RemoveAllFa((fa*)self);
    }


   /// <summary>
   /// The gq object is laid out as a go array and is emptied the same way.
   /// </summary>
   internal static unsafe void DestroyGoArray(gq* self)
    {
        RemoveAllGo((go*)self);
    }


   /// <summary>
   /// Frees the buffer without destroying elements one by one, then zeroes count and capacity. This
   /// holds whether or not a buffer was present.
   /// </summary>
   internal static unsafe void RemoveAllFd(fd* self)
    {
        uint data = (uint)(*(int*)self);
        if (data != 0)
        {
            free(data);
            *(int*)self = 0;
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }


   internal static unsafe void DestroyFdArray(fd* self)
    {
        RemoveAllFd(self);
    }


   /// <summary>
   /// Ignores both the command and the context and reports success.
   /// </summary>
   internal static unsafe guardxlib.commands.StdReturnValue NopCommandExecute(guardxlib.commands.CNopCommand* self, guardxlib.CGuardxSessionContext* context)
    {
        return guardxlib.commands.StdReturnValue.Succeeded;
    }


   /// <summary>
   /// Copies at most n - 1 bytes of src into dest and always ends dest with a terminator. It
   /// returns dest, or null with nothing written when n is 0.
   /// </summary>
   internal static unsafe sbyte* safe_strncpy(sbyte* dest, sbyte* src, uint n)
    {
        if (n != 0)
        {
            uint length = 0U;
            // With n equal to 1 the scan is skipped, so 0 bytes are copied and dest becomes the
            // empty string.
            if (length < n - 1U)
            {
                while (src[length] != 0)
                {
                    length++;
                    // The scan stops one short of n to leave room for the terminator. For n = 5
                    // and "abcdef" the length stops at 4 and dest becomes "abcd".
                    if (length >= n - 1U)
                    {
                        break;
                    }
                }
            }
            // memmove copies the counted bytes even when the two ranges overlap.
            memmove(dest, src, length);
            dest[length] = 0;
            return dest;
        }
        return null;
    }


   internal static unsafe guardxlib.commands.guardx.CAutoUpdateMessageCommand2* CloneAutoUpdateMessageCommand(guardxlib.commands.guardx.CAutoUpdateMessageCommand2* self, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fGenerateNewId)
    {
        // Allocates the copy and builds it with CopyAutoUpdateMessageCommand. The finally block
        // frees the memory only if the build threw. Otherwise the caller owns the result.
        guardxlib.commands.guardx.CAutoUpdateMessageCommand2* memory = (guardxlib.commands.guardx.CAutoUpdateMessageCommand2*)@new(504U);
        bool constructed = false;
        guardxlib.commands.guardx.CAutoUpdateMessageCommand2* result;
        try
        {
            // When the allocation returns null, the result is null and no exception is raised. The
            // caller must check for it.
            if (memory != null)
            {
                result = CopyAutoUpdateMessageCommand(memory, self, fGenerateNewId);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, (void*)504U);
            }
        }
        return result;
    }


   internal static unsafe guardxlib.commands.kickoff.CStatusChangedCommand* CloneStatusChangedCommand(guardxlib.commands.kickoff.CStatusChangedCommand* self, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fGenerateNewId)
    {
        // Same pattern as CloneAutoUpdateMessageCommand, for a 456-byte command.
        guardxlib.commands.kickoff.CStatusChangedCommand* memory = (guardxlib.commands.kickoff.CStatusChangedCommand*)@new(456U);
        bool constructed = false;
        guardxlib.commands.kickoff.CStatusChangedCommand* result;
        try
        {
            if (memory != null)
            {
                result = CopyStatusChangedCommand(memory, self, fGenerateNewId);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete(memory, (void*)456U);
            }
        }
        return result;
    }


   /// <summary>
   /// Accepts an optional '-' or '+', then one or more decimal digits up to the terminator. Any
   /// other byte makes it return false without writing dest. For example "-42" gives -42, while "4
   /// 2", "+" and "" give false.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool TryParseInt32(sbyte* text, int* dest)
    {
        bool negative = false;
        sbyte b = *text;
        switch (b)
        {
            // 45 is '-' and 43 is '+' in ASCII; the sign byte is skipped before the digits are
            // checked.
            case 45:
                text++;
                negative = true;
                break;
            case 43:
                text++;
                break;
        }
        b = *text;
        // At least one digit must follow any sign, so a lone sign fails here.
        if (b < 48 || b > 57)
        {
            return false;
        }
        int value = 0;
        while (b != 0)
        {
            if (b < 48 || b > 57)
            {
                return false;
            }
            // b - 48 turns an ASCII digit into its value. For "42" the value goes 0 * 10 + 4 = 4,
            // then 4 * 10 + 2 = 42.
            value = b + value * 10 - 48;
            text++;
            b = *text;
        }
        if (negative)
        {
            value = -value;
        }
        *dest = value;
        return true;
    }


   /// <summary>
   /// Same as ConstructUIntParam with a signed default.
   /// </summary>
   internal static unsafe guardxlib.commands.IntParam* ConstructIntParam(guardxlib.commands.IntParam* self, sbyte* pName, int defaultValue)
    {
        *(int*)((nint)self + 8) = (int)pName;
        *(int*)((nint)self + 20) = defaultValue;
        *(sbyte*)((nint)self + 4) = 1;
        return self;
    }


   /// <summary>
   /// Returns null when nIndex is not below the count at +92. Otherwise it follows nIndex next
   /// links from the head at +84, so the cost grows with the index. Index 0 returns the head.
   /// </summary>
   internal static unsafe NODE* GetNodeAt(container.StringList* self, uint nIndex)
    {
        if (nIndex >= (uint)(*(int*)((nint)self + 92)))
        {
            return null;
        }
        NODE* node = (NODE*)(*(int*)((nint)self + 84));
        // The do-while loop runs exactly nIndex times, which is why index 0 is handled by skipping
        // it.
        if (nIndex > 0)
        {
            uint steps = nIndex;
            do
            {
                steps--;
                node = (NODE*)(*(int*)node);
            }
            while (steps > 0);
        }
        return node;
    }


   /// <summary>
   /// Opens the file for reading (GENERIC_READ, read and write sharing, open existing) and adds its
   /// lines through the handle overload. It returns 0 when the file cannot be opened.
   /// </summary>
   internal static unsafe uint AddFileLines(container.StringList* self, sbyte* lpszFile)
    {
        uint result = 0U;
        void* handle = CreateFileA(lpszFile, 2147483648u, 3u, null, 3u, 0u, 0);
        // -1 is INVALID_HANDLE_VALUE, which CreateFileA returns on failure.
        if ((nint)handle != -1)
        {
            result = AddFileLines(self, handle);
            // The handle is closed only after all lines have been added, because the overload
            // reads through it.
            CloseHandle(handle);
        }
        return result;
    }


   /// <summary>
   /// The gw object's first field is a block, which FreeBlock releases with free.
   /// </summary>
   internal static unsafe void DestroyGw(gw* self)
    {
        FreeBlock(*(int*)self);
    }


   internal static unsafe void DestroyVirusRefArray(VirusRefArray* self)
    {
        RemoveAllVirusRefs(self);
    }


   internal static unsafe void DestroyActionArray(ActionArray* self)
    {
        RemoveAllActions(self);
    }


   /// <summary>
   /// Splits buffer into new nodes and returns how many it added. Any byte found in delimiters ends
   /// an unquoted token, and each unquoted token is trimmed of trimchars at both ends. A token that
   /// starts with '"' runs to the closing quote. Delimiters inside it are kept, it is not trimmed,
   /// and a doubled quote inside it becomes one quote.
   /// </summary>
   internal static unsafe uint AddTokens(container.StringList* self, sbyte* buffer, sbyte* delimiters, sbyte* trimchars, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool ignoreempty)
    {
        // The count before splitting; the return value is the difference, so nodes already in the
        // list are not counted.
        uint startCount = (uint)(*(int*)((nint)self + 92));
        // inToken is 1 while an unquoted token is open. quoteState is 0 outside quotes, 1 just
        // after an opening quote, 2 inside quotes, and 3 inside quotes once a doubled quote has
        // been seen.
        uint inToken = 0U;
        uint quoteState = 0U;
        sbyte* tokenStart = null;
        // An empty buffer adds nothing and returns 0.
        sbyte b = *buffer;
        if (b != 0)
        {
            // previous trails buffer by one byte. When a delimiter or closing quote is reached, it
            // marks the token's last byte.
            sbyte* previous = buffer - 1;
            do
            {
                if (quoteState != 0U)
                {
                    // The token starts at the byte after the opening quote. If that byte is itself
                    // a quote, tokenStart lies past previous and the token is empty.
                    if (quoteState == 1U)
                    {
                        tokenStart = buffer;
                        quoteState = 2U;
                    }
                    if (b == 34)
                    {
                        // A quote followed by another quote is a literal quote. Both bytes are
                        // kept for now and collapsed after the token is stored.
                        if (*(buffer + 1) == 34)
                        {
                            quoteState = 3U;
                            // Skips the second quote so it is not read as a closing quote on the
                            // next pass.
                            buffer++;
                            previous++;
                        }
                        else
                        {
                            if (tokenStart != null)
                            {
                                // An empty quoted token such as "" is stored with length 0 only
                                // when ignoreempty is false.
                                if (tokenStart <= previous || !ignoreempty)
                                {
                                    AppendNode((container.NodeList*)self, AllocateNode(self, tokenStart, (uint)(previous - tokenStart + 1)));
                                    if (quoteState == 3U)
                                    {
                                        // The node just appended is the tail at +88, and its text
                                        // starts 8 bytes into the node.
                                        int lastNode = *(int*)((nint)self + 88);
                                        sbyte* text = (lastNode != 0) ? (sbyte*)(lastNode + 8) : null;
                                        sbyte* source = text;
                                        sbyte* target = text;
                                        if (*text != 0)
                                        {
                                            do
                                            {
                                                // Drops the first quote of each doubled pair, so
                                                // a""b becomes a"b. The target never runs ahead of
                                                // the source, so the rewrite fits in place.
                                                if (*source == 34 && *(source + 1) == 34)
                                                {
                                                    source++;
                                                }
                                                *target = *source;
                                                target++;
                                                source++;
                                            }
                                            while (*source != 0);
                                        }
                                        *target = 0;
                                    }
                                }
                                // Clearing tokenStart keeps the end-of-buffer step from storing
                                // this token a second time.
                                tokenStart = null;
                            }
                            // After a closing quote the scan is outside any token. Bytes that
                            // follow before the next delimiter start a new token, so "ab"cd gives
                            // ab and cd.
                            inToken = 0U;
                            quoteState = 0U;
                        }
                    }
                }
                else
                {
                    // Every delimiter byte is checked without breaking early; the only result is
                    // whether any of them matched.
                    bool isDelimiter = false;
                    sbyte* delimiter = delimiters;
                    while (*delimiter != 0)
                    {
                        if (b == *delimiter)
                        {
                            isDelimiter = true;
                        }
                        delimiter++;
                    }
                    if (isDelimiter)
                    {
                        // A delimiter outside a token does nothing. Runs of delimiters such as
                        // "a,,b" therefore yield only a and b, and no empty token.
                        if (inToken != 0U)
                        {
                            if (tokenStart != null)
                            {
                                sbyte* tokenEnd = previous;
                                // With trimchars null no trimming happens. Otherwise trimming can
                                // move tokenStart past tokenEnd and leave an empty token.
                                if (trimchars != null)
                                {
                                    while (tokenStart <= tokenEnd && strchr(trimchars, *tokenStart) != null)
                                    {
                                        tokenStart++;
                                    }
                                    while (tokenStart <= tokenEnd && strchr(trimchars, *tokenEnd) != null)
                                    {
                                        tokenEnd--;
                                    }
                                }
                                // Empty here can only come from trimming. For example " , " split
                                // on ',' with trimchars " " gives empty tokens, which ignoreempty
                                // drops.
                                if (tokenStart <= tokenEnd || !ignoreempty)
                                {
                                    AppendNode((container.NodeList*)self, AllocateNode(self, tokenStart, (uint)(tokenEnd - tokenStart + 1)));
                                }
                                tokenStart = null;
                            }
                            inToken = 0U;
                        }
                    }
                    else if (inToken == 0U)
                    {
                        // A quote opens quoting only at a token's first byte. Inside an unquoted
                        // token a quote is kept as an ordinary byte.
                        if (b == 34)
                        {
                            quoteState = 1U;
                        }
                        else
                        {
                            tokenStart = buffer;
                            inToken = 1U;
                        }
                    }
                }
                buffer++;
                previous++;
                b = *buffer;
            }
            while (b != 0);
            // The buffer ended inside a token. This is either an unquoted token or a quoted one
            // with no closing quote.
            if (tokenStart != null)
            {
                // The last byte before the terminator ends the token. An unclosed quoted token is
                // trimmed here like an unquoted one, and its doubled quotes are not collapsed.
                sbyte* tokenEnd = buffer - 1;
                if (trimchars != null)
                {
                    while (tokenStart <= tokenEnd && strchr(trimchars, *tokenStart) != null)
                    {
                        tokenStart++;
                    }
                    while (tokenStart <= tokenEnd && strchr(trimchars, *tokenEnd) != null)
                    {
                        tokenEnd--;
                    }
                }
                if (tokenStart <= tokenEnd || !ignoreempty)
                {
                    AppendNode((container.NodeList*)self, AllocateNode(self, tokenStart, (uint)(tokenEnd - tokenStart + 1)));
                }
            }
        }
        // Counts only the nodes added by this call.
        return (uint)(*(int*)((nint)self + 92)) - startCount;
    }


   /// <summary>
   /// Returns the first node whose text matches lpszString according to TextEquals, or null if none
   /// does.
   /// </summary>
   internal static unsafe NODE* FindNode(container.StringList* self, sbyte* lpszString)
    {
        NODE* node = (NODE*)(*(int*)((nint)self + 84));
        while (node != null)
        {
            // The comparison is case-sensitive because ignoreCase is passed as false.
            if (TextEquals((sbyte*)((nint)node + 8), lpszString, false))
            {
                break;
            }
            node = (NODE*)(*(int*)node);
        }
        return node;
    }


   /// <summary>
   /// Adds nGrow slots of 4 bytes to the capacity, keeping the contents. A zero nGrow means grow by
   /// the default step. The fields are updated only on success; on failure realloc leaves the old
   /// buffer and the fields as they were.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool GrowSingleChartDataArray(SingleChartDataArray* self, uint nGrow)
    {
        if (nGrow == 0)
        {
            uint quarterSize = (uint)(*(int*)((nint)self + 4)) >> 2;
            uint growCount = (uint)(*(int*)((nint)self + 12));
            // The default step is the larger of the grow step at +12 and a quarter of the count at
            // +4. A count of 100 with step 8 grows by 25, and a count of 10 with step 8 grows by
            // 8.
            nGrow = ((!(growCount > quarterSize)) ? quarterSize : growCount);
        }
        // The shift binds more loosely than the addition, so bytes = (capacity + nGrow) * 4. A
        // capacity of 16 plus 8 needs 96 bytes.
        SingleChartData** newData = (SingleChartData**)realloc(*(int*)self, (uint)(*(int*)((nint)self + 8)) + nGrow << 2);
        if (newData == null)
        {
            return false;
        }
        *(int*)self = (int)newData;
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + (int)nGrow;
        return true;
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool LoadChartTypeParam(guardxlib.commands.ChartTypeParam* self, guardxlib.CParameterStore* @params)
    {
        // The param holds the target pointer at +12, the name at +8 and the default at +20. The
        // parsed or default value is written through the target pointer.
        ChartType* target = (ChartType*)(*(int*)((nint)self + 12));
        sbyte* name = (sbyte*)(*(int*)((nint)self + 8));
        ChartType chartType = (ChartType)(*(int*)((nint)self + 20));
        sbyte* text = GetParameter(@params, name);
        if (text != null)
        {
            // When parsing fails, the target keeps whatever it held before, since TryParseInt32
            // writes only on success.
            return TryParseInt32(text, (int*)target);
        }
        *(int*)target = (int)chartType;
        // Returns false even though the default was just stored, so a false result alone cannot
        // tell a missing entry from an unparsable one.
        return false;
    }


   /// <summary>
   /// Same steps as LoadChartTypeParam, for a ChartTarget value.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool LoadChartTargetParam(guardxlib.commands.ChartTargetParam* self, guardxlib.CParameterStore* @params)
    {
        ChartTarget* target = (ChartTarget*)(*(int*)((nint)self + 12));
        sbyte* name = (sbyte*)(*(int*)((nint)self + 8));
        ChartTarget chartTarget = (ChartTarget)(*(int*)((nint)self + 20));
        sbyte* text = GetParameter(@params, name);
        if (text != null)
        {
            return TryParseInt32(text, (int*)target);
        }
        *(int*)target = (int)chartTarget;
        return false;
    }


   /// <summary>
   /// Same steps as LoadChartTypeParam, for a ChartOrder value.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool LoadChartOrderParam(guardxlib.commands.ChartOrderParam* self, guardxlib.CParameterStore* @params)
    {
        ChartOrder* target = (ChartOrder*)(*(int*)((nint)self + 12));
        sbyte* name = (sbyte*)(*(int*)((nint)self + 8));
        ChartOrder chartOrder = (ChartOrder)(*(int*)((nint)self + 20));
        sbyte* text = GetParameter(@params, name);
        if (text != null)
        {
            return TryParseInt32(text, (int*)target);
        }
        *(int*)target = (int)chartOrder;
        return false;
    }


   /// <summary>
   /// Same steps as ResizeFaArray. Here the emptying step destroys and releases each element the
   /// slots point to before freeing the buffer.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool ResizeSingleChartDataArray(SingleChartDataArray* self, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllSingleChartData(self);
        if (_nGrowCount > 1U)
        {
            *(int*)((nint)self + 12) = (int)_nGrowCount;
        }
        else
        {
            *(int*)((nint)self + 12) = 1;
        }
        *(int*)((nint)self + 8) = (int)nStartCount;
        if (nStartCount != 0)
        {
            void* buffer = malloc(nStartCount << 2);
            *(int*)self = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 4) = 0;
                return false;
            }
        }
        return true;
    }


   /// <summary>
   /// pa points at one slot of the array. A null slot is skipped. Otherwise the element is
   /// destroyed and its block released, but the slot itself is not cleared.
   /// </summary>
   internal static unsafe void DeleteSingleChartData(SingleChartData** pa)
    {
        SingleChartData* data = (SingleChartData*)(*(int*)pa);
        if (data != null)
        {
            DestroySingleChartData(data);
            delete(data, (void*)12U);
        }
    }


   /// <summary>
   /// Each slot is 4 bytes, so slot i lies at the buffer plus i * 4. After every element is
   /// deleted, the buffer is freed and buffer, count and capacity are zeroed.
   /// </summary>
   internal static unsafe void RemoveAllSingleChartData(SingleChartDataArray* self)
    {
        if (*(int*)self != 0)
        {
            for (uint index = 0U; index < (uint)(*(int*)((nint)self + 4)); index++)
            {
                DeleteSingleChartData((SingleChartData**)((int)(index * 4U) + *(int*)self));
            }
            free(*(int*)self);
            *(int*)self = 0;
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }


   /// <summary>
   /// The io object is laid out as a SingleChartDataArray.
   /// </summary>
   internal static unsafe void DestroySingleChartDataArray(io* self)
    {
        RemoveAllSingleChartData((SingleChartDataArray*)self);
    }


   /// <summary>
   /// Appends a heap copy of NewElement and returns its index. When count has reached capacity, the
   /// array first grows by its default step.
   /// </summary>
   internal static unsafe uint AddChartOptions(ChartOptionsArray* self, ChartOptionsStruct* NewElement)
    {
        if ((uint)(*(int*)((nint)self + 4)) >= (uint)(*(int*)((nint)self + 8)))
        {
            GrowChartOptionsArray(self, 0U);
        }
        // The slot address is computed after growing because realloc may move the buffer. It lies
        // at the buffer plus count * 4, so count 3 gives 12 bytes in.
        ChartOptionsStruct** slot = (ChartOptionsStruct**)(*(int*)((nint)self + 4) * 4 + *(int*)self);
        ChartOptionsStruct* element = (ChartOptionsStruct*)@new(64U);
        bool constructed = false;
        ChartOptionsStruct* result;
        try
        {
            if (element != null)
            {
                result = CopyChartOptions(element, NewElement);
                constructed = true;
            }
            else
            {
                // A failed 64-byte allocation stores a null slot, which is still counted below.
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete(element, (void*)64U);
            }
        }
        *(int*)slot = (int)result;
        // The index returned is the count before the increment: the first element gets 0.
        uint index = (uint)(*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = (int)index + 1;
        return index;
    }


   /// <summary>
   /// Appends a copy of NewElement like AddChartOptions, with 32-byte elements.
   /// </summary>
   internal static unsafe uint AddFileShare(FileShareArray* self, FileShareStruct* NewElement)
    {
        if ((uint)(*(int*)((nint)self + 4)) >= (uint)(*(int*)((nint)self + 8)))
        {
            GrowFileShareArray(self, 0U);
        }
        FileShareStruct** slot = (FileShareStruct**)(*(int*)((nint)self + 4) * 4 + *(int*)self);
        FileShareStruct* element = (FileShareStruct*)@new(32U);
        bool constructed = false;
        FileShareStruct* result;
        try
        {
            if (element != null)
            {
                result = CopyFileShare(element, NewElement);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                delete(element, (void*)32U);
            }
        }
        *(int*)slot = (int)result;
        uint index = (uint)(*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = (int)index + 1;
        return index;
    }


   /// <summary>
   /// Deletes the file. If that fails with error 5 (ERROR_ACCESS_DENIED), it resets the file's
   /// attributes with 0 and tries one more time.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool ForceDeleteFile(sbyte* Path)
    {
        // The calls are compared with 1, so only a result of exactly 1 counts as success.
        if (DeleteFileA(Path) == 1)
        {
            return true;
        }
        // The retry happens only for access denied and only if resetting the attributes succeeded.
        // Any other error returns false.
        if (GetLastError() == 5 && SetFileAttributesA(Path, 0U) == 1)
        {
            return DeleteFileA(Path) == 1;
        }
        return false;
    }


   /// <summary>
   /// Always replaces the caller's reference with a new list, so a null source leaves it empty
   /// rather than as it was. Each node's text at +8 is decoded from UTF-8 in list order.
   /// </summary>
   internal static unsafe void CopyMostFrequentViruses(ref System.Collections.Generic.List<string> mostFrequentViruses, container.StringList* pmostFrequentViruses)
    {
        mostFrequentViruses = new System.Collections.Generic.List<string>();
        if (pmostFrequentViruses != null)
        {
            for (NODE* node = (NODE*)(*(int*)((nint)pmostFrequentViruses + 84)); node != null; node = (NODE*)(*(int*)node))
            {
                mostFrequentViruses.Add(Utf8ToString((sbyte*)((nint)node + 8)));
            }
        }
    }


   /// <summary>
   /// Same steps as ResizeFaArray, for jb arrays.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool ResizeJbArray(jb* self, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllJb(self);
        if (_nGrowCount > 1U)
        {
            *(int*)((nint)self + 12) = (int)_nGrowCount;
        }
        else
        {
            *(int*)((nint)self + 12) = 1;
        }
        *(int*)((nint)self + 8) = (int)nStartCount;
        if (nStartCount != 0)
        {
            void* buffer = malloc(nStartCount << 2);
            *(int*)self = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 4) = 0;
                return false;
            }
        }
        return true;
    }


   /// <summary>
   /// Fields are zeroed before ResizeJbArray, because ResizeJbArray releases existing contents
   /// first and must see an empty list. ResizeJbArray then replaces the grow count set here.
   /// </summary>
   internal static unsafe jb* ConstructJbArray(jb* self, uint nStartCount, uint nGrowCount)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 32;
        ResizeJbArray(self, nStartCount, nGrowCount);
        return self;
    }


   /// <summary>
   /// The ja object is laid out as a jb array, so destroying it means emptying it.
   /// </summary>
   internal static unsafe void DestroyJbArray(ja* self)
    {
        RemoveAllJb((jb*)self);
    }


   /// <summary>
   /// Same growth rule as GrowSingleChartDataArray, but with 8-byte elements. A capacity of 4 grown
   /// by 1 needs (4 + 1) * 8 = 40 bytes.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool GrowVirusRefArray(VirusRefArray* self, uint nGrow)
    {
        if (nGrow == 0)
        {
            uint quarterSize = (uint)(*(int*)((nint)self + 4)) >> 2;
            uint growCount = (uint)(*(int*)((nint)self + 12));
            nGrow = ((!(growCount > quarterSize)) ? quarterSize : growCount);
        }
        guardxlib.commands.ismx.admin.VirusRef* newData = (guardxlib.commands.ismx.admin.VirusRef*)realloc(*(int*)self, (uint)(*(int*)((nint)self + 8)) + nGrow << 3);
        if (newData == null)
        {
            return false;
        }
        *(int*)self = (int)newData;
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + (int)nGrow;
        return true;
    }


   /// <summary>
   /// Same as the VirusRefArray overload, for jd arrays with 8-byte elements.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool GrowVirusRefArray(jd* self, uint nGrow)
    {
        if (nGrow == 0)
        {
            uint quarterSize = (uint)(*(int*)((nint)self + 4)) >> 2;
            uint growCount = (uint)(*(int*)((nint)self + 12));
            nGrow = ((!(growCount > quarterSize)) ? quarterSize : growCount);
        }
        guardxlib.commands.ismx.admin.VirusRef* newData = (guardxlib.commands.ismx.admin.VirusRef*)realloc(*(int*)self, (uint)(*(int*)((nint)self + 8)) + nGrow << 3);
        if (newData == null)
        {
            return false;
        }
        *(int*)self = (int)newData;
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + (int)nGrow;
        return true;
    }


   internal static unsafe void DestroyVirusRefArray(jd* self)
    {
        RemoveAllVirusRefs(self);
    }


   /// <summary>
   /// Registers two return messages in the array at +52 and points the binary param at the object
   /// embedded at +448. Because that param lies inside the command, CopyPipeCommand re-points it
   /// into each copy.
   /// </summary>
   internal static unsafe void InitUploadVirusCommand(guardxlib.commands.ismx.admin.CUploadVirusCommand* self)
    {
        guardxlib.commands.ismx.admin.CUploadVirusCommand* messages = (guardxlib.commands.ismx.admin.CUploadVirusCommand*)((nint)self + 52);
        AddReturnMessage((guardxlib.commands.CReturnMessages*)messages, guardxlib.commands.StdReturnValue.InvalidParameter, guardxlib.i18n.StringId.IDS_COMMAND_UPLOAD_VIRUS_ERROR_INVALID_VIRUS_FILE);
        AddReturnMessage((guardxlib.commands.CReturnMessages*)messages, guardxlib.commands.StdReturnValue.SomeItemsFailed, guardxlib.i18n.StringId.IDS_COMMAND_UPLOAD_VIRUS_WARNING_NO_VIRUS_FILE);
        SetBinaryParam((guardxlib.commands.internal_.CGuardxPipeCommand*)self, (guardxlib.commands.CBinaryParam*)((nint)self + 448));
    }


   /// <summary>
   /// Same growth rule as the other Grow functions, with 12-byte elements. The sum is multiplied
   /// explicitly: a capacity of 4 plus 2 needs 72 bytes.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool GrowActionArray(jf* self, uint nGrow)
    {
        if (nGrow == 0)
        {
            uint quarterSize = (uint)(*(int*)((nint)self + 4)) >> 2;
            uint growCount = (uint)(*(int*)((nint)self + 12));
            nGrow = ((!(growCount > quarterSize)) ? quarterSize : growCount);
        }
        guardxlib.commands.ismx.admin.Action* newData = (guardxlib.commands.ismx.admin.Action*)realloc(*(int*)self, ((uint)(*(int*)((nint)self + 8)) + nGrow) * 12u);
        if (newData == null)
        {
            return false;
        }
        *(int*)self = (int)newData;
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + (int)nGrow;
        return true;
    }


   /// <summary>
   /// Same as the jf overload, for ActionArray.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool GrowActionArray(ActionArray* self, uint nGrow)
    {
        if (nGrow == 0)
        {
            uint quarterSize = (uint)(*(int*)((nint)self + 4)) >> 2;
            uint growCount = (uint)(*(int*)((nint)self + 12));
            nGrow = ((!(growCount > quarterSize)) ? quarterSize : growCount);
        }
        guardxlib.commands.ismx.admin.Action* newData = (guardxlib.commands.ismx.admin.Action*)realloc(*(int*)self, ((uint)(*(int*)((nint)self + 8)) + nGrow) * 12u);
        if (newData == null)
        {
            return false;
        }
        *(int*)self = (int)newData;
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + (int)nGrow;
        return true;
    }


   /// <summary>
   /// Actions are stored inline, not through pointers. The 12 bytes of NewElement are copied to the
   /// buffer plus count * 12, so count 2 writes 24 bytes in, and the old count is returned as the
   /// index.
   /// </summary>
   internal static unsafe uint AddAction(ActionArray* self, guardxlib.commands.ismx.admin.Action* NewElement)
    {
        if ((uint)(*(int*)((nint)self + 4)) >= (uint)(*(int*)((nint)self + 8)))
        {
            GrowActionArray(self, 0U);
        }
        CopyAction(*(int*)((nint)self + 4) * 12 + *(int*)self, NewElement);
        uint index = (uint)(*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = (int)index + 1;
        return index;
    }


   /// <summary>
   /// Same steps as ResizeFaArray. Here RemoveAllJh frees each slot's block, frees the buffer and
   /// zeroes the fields, so count is 0 and the buffer is null before the new allocation.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool ResizeJhArray(jh* self, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllJh(self);
        if (_nGrowCount > 1U)
        {
            *(int*)((nint)self + 12) = (int)_nGrowCount;
        }
        else
        {
            *(int*)((nint)self + 12) = 1;
        }
        *(int*)((nint)self + 8) = (int)nStartCount;
        if (nStartCount != 0)
        {
            void* buffer = malloc(nStartCount << 2);
            *(int*)self = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 4) = 0;
                return false;
            }
        }
        return true;
    }


   /// <summary>
   /// Each 4-byte slot's block is freed through DeleteJhElement before the buffer itself is freed.
   /// A null buffer only zeroes count and capacity.
   /// </summary>
   internal static unsafe void RemoveAllJh(jh* self)
    {
        if (*(int*)self != 0)
        {
            for (uint index = 0U; index < (uint)(*(int*)((nint)self + 4)); index++)
            {
                DeleteJhElement((int)(index * 4U) + *(int*)self);
            }
            free(*(int*)self);
            *(int*)self = 0;
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }


   /// <summary>
   /// The jj object is laid out as a jh array.
   /// </summary>
   internal static unsafe void DestroyJhArray(jj* self)
    {
        RemoveAllJh((jh*)self);
    }


   /// <summary>
   /// Same steps as ResizeFaArray, for plain 4-byte elements.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool ResizeIntArray(IntArray* self, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllInts(self);
        if (_nGrowCount > 1U)
        {
            *(int*)((nint)self + 12) = (int)_nGrowCount;
        }
        else
        {
            *(int*)((nint)self + 12) = 1;
        }
        *(int*)((nint)self + 8) = (int)nStartCount;
        if (nStartCount != 0)
        {
            void* buffer = malloc(nStartCount << 2);
            *(int*)self = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 4) = 0;
                return false;
            }
        }
        return true;
    }


   /// <summary>
   /// Same growth rule as GrowSingleChartDataArray; the slots hold pointers to 32-byte
   /// FileShareStruct blocks.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool GrowFileShareArray(FileShareArray* self, uint nGrow)
    {
        if (nGrow == 0)
        {
            uint quarterSize = (uint)(*(int*)((nint)self + 4)) >> 2;
            uint growCount = (uint)(*(int*)((nint)self + 12));
            nGrow = ((!(growCount > quarterSize)) ? quarterSize : growCount);
        }
        FileShareStruct** newData = (FileShareStruct**)realloc(*(int*)self, (uint)(*(int*)((nint)self + 8)) + nGrow << 2);
        if (newData == null)
        {
            return false;
        }
        *(int*)self = (int)newData;
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + (int)nGrow;
        return true;
    }


   /// <summary>
   /// Same steps as ResizeFaArray. Emptying first frees each file share block the slots point to.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool ResizeFileShareArray(FileShareArray* self, uint nStartCount, uint _nGrowCount)
    {
        RemoveAllFileShares(self);
        if (_nGrowCount > 1U)
        {
            *(int*)((nint)self + 12) = (int)_nGrowCount;
        }
        else
        {
            *(int*)((nint)self + 12) = 1;
        }
        *(int*)((nint)self + 8) = (int)nStartCount;
        if (nStartCount != 0)
        {
            void* buffer = malloc(nStartCount << 2);
            *(int*)self = (int)buffer;
            if (buffer == null)
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 4) = 0;
                return false;
            }
        }
        return true;
    }


   /// <summary>
   /// The ix object is laid out as a FileShareArray.
   /// </summary>
   internal static unsafe void DestroyFileShareArray(ix* self)
    {
        RemoveAllFileShares((FileShareArray*)self);
    }


   // Arrays of plain elements own nothing but their buffer, which RemoveAllInts frees.
   internal static unsafe void RemoveAllFa(fa* self)
    {
        RemoveAllInts((IntArray*)self);
    }


   internal static unsafe void RemoveAllGo(go* self)
    {
        RemoveAllInts((IntArray*)self);
    }


   internal static unsafe void RemoveAllJb(jb* self)
    {
        RemoveAllInts((IntArray*)self);
    }


   internal static unsafe void RemoveAllActions(ActionArray* self)
    {
        RemoveAllInts((IntArray*)self);
    }


   internal static unsafe void RemoveAllVirusRefs(VirusRefArray* self)
    {
        RemoveAllInts((IntArray*)self);
    }


   internal static unsafe void RemoveAllVirusRefs(jd* self)
    {
        RemoveAllInts((IntArray*)self);
    }


   // Arrays of 4-byte slots that each own one block (an element, or a NarrowString's text):
   // RemoveAllJh frees the block of every slot through DeleteJhElement, then the buffer.
   internal static unsafe void RemoveAllFileShares(FileShareArray* self)
    {
        RemoveAllJh((jh*)self);
    }


   internal static unsafe void RemoveAllChartOptions(ChartOptionsArray* self)
    {
        RemoveAllJh((jh*)self);
    }


   internal static unsafe void RemoveAllResultPairs(ResultPairArray* self)
    {
        RemoveAllJh((jh*)self);
    }


   internal static unsafe void RemoveAllStrings(StringArray* self)
    {
        RemoveAllJh((jh*)self);
    }


   // Slot destroyers: each is given a slot's address and frees the block the slot points to.
   internal static unsafe void DeleteJhElement(int slot)
    {
        free(*(int*)slot);
    }


   internal static unsafe void DeleteHjElement(int slot)
    {
        free(*(int*)slot);
    }


   internal static unsafe void DeleteHlElement(int slot)
    {
        free(*(int*)slot);
    }


   internal static unsafe void DeleteHqElement(int slot)
    {
        free(*(int*)slot);
    }


   // Elements whose fields own nothing, so their destructors release nothing.
   internal static unsafe void DestroyGkElement(int self) { }


   internal static unsafe void DestroyEyElement(int self) { }


   internal static unsafe void DestroySingleChartData(SingleChartData* self) { }


   internal static unsafe void DestroyTaskSpec(guardxlib.commands.TaskSpec* self) { }


   internal static unsafe void DestroyChangeLogEntry(guardxlib.commands.ismx.admin.ChangeLogEntry* self) { }


   internal static unsafe void DestroyLicenseInfo(guardxlib.commands.ismx.admin.LicenseInfo2* self) { }


   internal static unsafe void DestroyLicenseRef(guardxlib.commands.guardxservice.LicenseRef* self) { }


   internal static unsafe void DestroyFileRef(guardxlib.commands.guardxservice.CGetFilesytemCommand.FileRef* self) { }


   internal static unsafe void DestroyCt(container.ct* self) { }


   internal static unsafe void ReleaseFq(fq* self) { }


   internal static unsafe void DestroyFv(guardxlib.commands.comm.host.fv* self) { }


   // Element copies, byte for byte.
   internal static unsafe ChartOptionsStruct* CopyChartOptions(ChartOptionsStruct* self, ChartOptionsStruct* source)
    {
        return (ChartOptionsStruct*)memmove(self, source, 64U);
    }


   internal static unsafe FileShareStruct* CopyFileShare(FileShareStruct* self, FileShareStruct* source)
    {
        return (FileShareStruct*)memmove(self, source, 32U);
    }


   internal static unsafe guardxlib.commands.guardxservice.CGetFilesytemCommand.FileRef* CopyFileRef(guardxlib.commands.guardxservice.CGetFilesytemCommand.FileRef* self, guardxlib.commands.guardxservice.CGetFilesytemCommand.FileRef* source)
    {
        return (guardxlib.commands.guardxservice.CGetFilesytemCommand.FileRef*)memmove(self, source, 8U);
    }


   /// <summary>
   /// The destination is an address held in an int. AddAction computes it inside the array's
   /// buffer.
   /// </summary>
   internal static unsafe void CopyAction(int self, guardxlib.commands.ismx.admin.Action* source)
    {
        memmove((void*)self, source, 12U);
    }


   internal static unsafe void FreeBlock(int block)
    {
        free(block);
    }


   /// <summary>
   /// Counts the bytes before the first zero byte; the text must be terminated.
   /// </summary>
   private static unsafe uint TextLength(sbyte* text)
    {
        uint length = 0U;
        while (text[length] != 0)
        {
            length++;
        }
        return length;
    }


   /// <summary>
   /// Assigns a copy of text (null empties the string) and frees the text held before.
   /// </summary>
   internal static unsafe void AssignString(NarrowString* self, sbyte* text)
    {
        void* copy = null;
        if (text != null)
        {
            // The size includes the terminator, so "abc" copies 4 bytes.
            uint size = TextLength(text) + 1U;
            copy = memmove(malloc(size), text, size);
        }
        // The old text is freed only after the copy is made, so assigning a string's own text to
        // itself still works.
        free(*(int*)self);
        *(int*)self = (int)copy;
    }


   /// <summary>
   /// Assigns a copy of the UTF-16 text (null empties the string) and frees the text held before.
   /// </summary>
   internal static unsafe void AssignWideString(WideString* self, char* text)
    {
        void* copy = null;
        if (text != null)
        {
            // The length is counted in UTF-16 units, two bytes each, plus two bytes for the
            // terminator. "ab" takes 6 bytes.
            uint size = (uint)System.Runtime.InteropServices.MemoryMarshal.CreateReadOnlySpanFromNullTerminated(text).Length * 2U + 2U;
            copy = memmove(malloc(size), text, size);
        }
        free(*(int*)self);
        *(int*)self = (int)copy;
    }


   /// <summary>
   /// Assigns the UTF-16 form of UTF-8 text. Bytes that DecodeUtf8 rejects are left out.
   /// </summary>
   internal static unsafe void AssignUtf8ToWideString(WideString* self, sbyte* text)
    {
        uint length = TextLength(text);
        // Sized at one UTF-16 unit per input byte plus a terminator. Under UTF-8 and UTF-16 rules
        // a sequence never needs more units than it has bytes.
        ushort* wide = (ushort*)malloc(length * 2U + 2U);
        uint count = 0U;
        uint uc;
        uint consumed;
        // Stops as soon as DecodeUtf8 reports no bytes consumed. Otherwise the text and the
        // remaining length advance by what it consumed, and count by the units written.
        while ((consumed = DecodeUtf8(&uc, (byte*)text, length)) != 0U)
        {
            count += EncodeUtf16(uc, wide + count);
            text += consumed;
            length -= consumed;
        }
        // The terminator goes right after the last unit written, which may be short of the
        // allocated size.
        wide[count] = 0;
        free(*(int*)self);
        *(int*)self = (int)wide;
    }


   /// <summary>
   /// Copies the text the source points to. A source holding null leaves self empty.
   /// </summary>
   internal static unsafe void CopyWideString(WideString* self, WideString* source)
    {
        AssignWideString(self, (char*)(*(int*)source));
    }


   internal static unsafe string Utf8ToString(sbyte* text)
    {
        return System.Runtime.InteropServices.Marshal.PtrToStringUTF8((nint)text);
    }


   /// <summary>
   /// Whole-text equality; ignoreCase folds the ASCII letters.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool TextEquals(sbyte* text, sbyte* other, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool ignoreCase)
    {
        for (; ; text++, other++)
        {
            int a = *text;
            int b = *other;
            if (ignoreCase)
            {
                // Bytes 65 to 90 are 'A' to 'Z', and adding 32 gives the lower-case letter. All
                // other bytes, non-ASCII ones included, are compared unchanged.
                a = (a >= 65 && a <= 90) ? a + 32 : a;
                b = (b >= 65 && b <= 90) ? b + 32 : b;
            }
            if (a != b)
            {
                return false;
            }
            // Reaching here means a equals b, so a zero means both texts ended together. A shorter
            // text fails earlier: "ab" against "abc" compares 0 with 'c'.
            if (a == 0)
            {
                return true;
            }
        }
    }


   /// <summary>
   /// A node from the list's heap holding the first len characters of text (uint.MaxValue: all of
   /// it), NUL-terminated. The heap at +0 holds the newest block, and each block starts with a
   /// link to the one before; the node follows (+0 next, +4 length, +8 text).
   /// </summary>
   internal static unsafe NODE* AllocateNode(container.StringList* self, sbyte* text, uint len)
    {
        // uint.MaxValue asks for the whole text; any other len copies exactly that many bytes,
        // even past a terminator in text.
        if (len == uint.MaxValue)
        {
            len = TextLength(text);
        }
        // Block size is a 4-byte heap link, 4-byte next, 4-byte length, the text and 1 terminator.
        // For "abc" that is 3 + 13 = 16 bytes.
        int block = (int)malloc(len + 13U);
        *(int*)block = *(int*)self;
        *(int*)self = block;
        NODE* node = (NODE*)(block + 4);
        *(int*)node = 0;
        *(int*)((nint)node + 4) = (int)len;
        memmove((void*)((nint)node + 8), text, len);
        *(sbyte*)((nint)node + 8 + len) = 0;
        // The node belongs to the heap but is not yet in the list. Callers hand it to AppendNode
        // or splice it in themselves.
        return node;
    }


   /// <summary>
   /// Appends node after the tail (+88) and counts it (+92).
   /// </summary>
   internal static unsafe void AppendNode(container.NodeList* self, NODE* node)
    {
        int tail = *(int*)((nint)self + 88);
        // An empty list has no tail, so the first node also becomes the head at +84.
        if (tail != 0)
        {
            *(int*)tail = (int)node;
        }
        else
        {
            *(int*)((nint)self + 84) = (int)node;
        }
        *(int*)((nint)self + 88) = (int)node;
        *(int*)((nint)self + 92) = *(int*)((nint)self + 92) + 1;
    }


   /// <summary>
   /// Frees every block the heap handed out.
   /// </summary>
   internal static unsafe void FreeHeapBlocks(CMyHeapLocal* self)
    {
        int block = *(int*)self;
        while (block != 0)
        {
            // The link to the previous block is read before the block is freed, because it lives
            // inside that block.
            int previous = *(int*)block;
            free(block);
            block = previous;
        }
        *(int*)self = 0;
    }


   /// <summary>
   /// Releases every node and leaves an empty list that takes new ones.
   /// </summary>
   internal static unsafe void RemoveAllNodes(container.NodeList* self)
    {
        // Every node lives inside a heap block, so freeing the blocks releases them all. Zeroing
        // head, tail and count then leaves no pointers into freed memory.
        FreeHeapBlocks((CMyHeapLocal*)self);
        *(int*)((nint)self + 84) = 0;
        *(int*)((nint)self + 88) = 0;
        *(int*)((nint)self + 92) = 0;
    }


   /// <summary>
   /// Clearing uses the same steps as destroying; the list stays usable afterwards.
   /// </summary>
   internal static unsafe void ClearStringList(container.StringList* self)
    {
        DestroyStringList(self);
    }


   /// <summary>
   /// Reads the whole open file and adds its lines, empty ones left out. Returns how many it added.
   /// </summary>
   internal static unsafe uint AddFileLines(container.StringList* self, void* handle)
    {
        // The high part pointer is null, so only the low 32 bits of the size are read.
        uint size = GetFileSize(handle, null);
        sbyte* buffer = (sbyte*)malloc(size + 1U);
        uint read = 0U;
        ReadFile(handle, buffer, size, &read, null);
        // The terminator goes after the bytes actually read, so a short read still yields valid
        // text.
        buffer[read] = 0;
        uint added;
        // CR and LF each split, so CRLF, LF and CR line ends all work. The empty piece between CR
        // and LF is never stored, because consecutive delimiters add nothing.
        fixed (byte* delimiters = "\r\n"u8)
        {
            // No trim characters are given, and a line that begins with a quote follows AddTokens'
            // quoting rules.
            added = AddTokens(self, buffer, (sbyte*)delimiters, null, true);
        }
        free(buffer);
        return added;
    }


   /// <summary>
   /// The store is a list of name=value entries. Returns the value of the first entry named pName,
   /// or null when there is none.
   /// </summary>
   internal static unsafe sbyte* GetParameter(guardxlib.CParameterStore* self, sbyte* pName)
    {
        for (NODE* node = (NODE*)(*(int*)((nint)self + 84)); node != null; node = (NODE*)(*(int*)node))
        {
            sbyte* text = (sbyte*)((nint)node + 8);
            sbyte* name = pName;
            // Compares the name byte for byte as a prefix. A match needs '=' (61) right after the
            // name, so "ab" does not match "abc=1". The comparison is case-sensitive.
            while (*name != 0 && *text == *name)
            {
                text++;
                name++;
            }
            if (*name == 0 && *text == 61)
            {
                // The returned value points into the node's own text and stays valid only while
                // the node's heap block does.
                return text + 1;
            }
        }
        return null;
    }


   /// <summary>
   /// Sets the entry pName to 1 or 0: a node holding the new entry takes the old entry's place in
   /// the list, or is appended when there is none.
   /// </summary>
   internal static unsafe void SetBoolSetting(guardxlib.CSettingsStore* self, sbyte* pName, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool value)
    {
        uint length = TextLength(pName);
        // Builds name=1 or name=0 without a terminator, since AllocateNode adds one: "x" with true
        // gives "x=1".
        sbyte* entry = stackalloc sbyte[(int)length + 2];
        memmove(entry, pName, length);
        entry[length] = 61;
        entry[length + 1U] = (sbyte)(value ? 49 : 48);
        // The new node is not yet in the list, so the lookup that follows cannot find it.
        NODE* node = AllocateNode((container.StringList*)self, entry, length + 2U);
        sbyte* old = GetParameter((guardxlib.CParameterStore*)self, pName);
        if (old == null)
        {
            AppendNode((container.NodeList*)self, node);
            return;
        }
        // The old value lies at node + 8 + length + 1 (the name and '='), so the node is at value
        // - length - 9. For a name of 1 byte, the node starts 10 bytes before the value.
        int oldNode = (int)(old - length - 9);
        // Walks the link fields, starting with the head field, until one points at the old node.
        // This way replacing the head and replacing an inner node take the same steps.
        int* link = (int*)((nint)self + 84);
        while (*link != oldNode)
        {
            link = (int*)(*link);
        }
        *(int*)node = *(int*)oldNode;
        *link = (int)node;
        // If the old node was the tail, the new node takes its place so AppendNode keeps linking
        // correctly. The count is unchanged, and the old node's block stays in the heap until the
        // list is cleared.
        if (*(int*)((nint)self + 88) == oldNode)
        {
            *(int*)((nint)self + 88) = (int)node;
        }
    }


   /// <summary>
   /// The key of the session setting that LoginExecute and CheckClientPasswordExecute set.
   /// </summary>
   internal static readonly unsafe sbyte* AuthenticatedKey = (sbyte*)System.Runtime.InteropServices.Marshal.StringToCoTaskMemUTF8("dan");


   /// <summary>
   /// Loads the string table, the file mguardxlib.strings beside the assembly, into a new list
   /// (+0); +4 is the text that GetLanguageString last returned.
   /// </summary>
   internal static unsafe LanguageManager* ConstructLanguageManager(LanguageManager* self)
    {
        // 96 zeroed bytes make an empty list: heap, head (+84), tail (+88) and count (+92) are all
        // 0.
        void* table = malloc(96U);
        System.Runtime.CompilerServices.Unsafe.InitBlock(table, 0, 96U);
        string directory = System.IO.Path.GetDirectoryName(typeof(Module1).Assembly.Location);
        nint path = System.Runtime.InteropServices.Marshal.StringToCoTaskMemUTF8(System.IO.Path.Combine(directory, "mguardxlib.strings"));
        // If the file cannot be opened, nothing is added and the table stays empty, so every
        // lookup yields the empty string.
        AddFileLines((container.StringList*)table, (sbyte*)path);
        // Freeing the path is safe here because the list nodes keep their own copies of the text.
        System.Runtime.InteropServices.Marshal.FreeCoTaskMem(path);
        *(int*)self = (int)table;
        *(int*)((nint)self + 4) = 0;
        return self;
    }


   /// <summary>
   /// The text of the table's entry named by the id's decimal number, "" when there is none. It
   /// stays valid until the next call.
   /// </summary>
   internal static unsafe char* GetLanguageString(LanguageManager* self, LangSup.StringId uId)
    {
        // The key is the id's decimal form: id 1200 becomes "1200" and matches a line "1200=...".
        nint key = System.Runtime.InteropServices.Marshal.StringToCoTaskMemUTF8(((uint)uId).ToString());
        sbyte* text = GetParameter((guardxlib.CParameterStore*)(*(int*)self), (sbyte*)key);
        System.Runtime.InteropServices.Marshal.FreeCoTaskMem(key);
        sbyte empty = 0;
        // The text is converted into the buffer at +4, which frees the previous result. That is
        // why a returned pointer lasts only until the next call.
        AssignUtf8ToWideString((WideString*)((nint)self + 4), (text != null) ? text : &empty);
        return (char*)(*(int*)((nint)self + 4));
    }


   /// <summary>
   /// Frees the table's nodes, then the 96-byte table itself, then the last text returned.
   /// </summary>
   internal static unsafe void DestroyLanguageManager(LanguageManager* self)
    {
        RemoveAllNodes((container.NodeList*)(*(int*)self));
        free(*(int*)self);
        free(*(int*)((nint)self + 4));
    }


   /// <summary>
   /// Appends count bytes to the stream (+0 data, +4 size, +8 capacity), growing its buffer.
   /// </summary>
   private static unsafe void WriteStream(CMyStream* stream, void* data, uint count)
    {
        uint size = (uint)(*(int*)((nint)stream + 4)) + count;
        // When the data no longer fits, the buffer grows to twice the needed size. A size of 10
        // with capacity 8 reallocates to 20 bytes.
        if (size > (uint)(*(int*)((nint)stream + 8)))
        {
            *(int*)stream = (int)realloc(*(int*)stream, size * 2U);
            *(int*)((nint)stream + 8) = (int)(size * 2U);
        }
        // New bytes go at the old end, which is the new size minus count.
        memmove((byte*)(*(int*)stream) + size - count, data, count);
        *(int*)((nint)stream + 4) = (int)size;
    }


   /// <summary>
   /// Reads count bytes at the read position (+12); false, reading nothing, when fewer remain.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   private static unsafe bool ReadStream(CMyStream* stream, void* data, uint count)
    {
        uint position = (uint)(*(int*)((nint)stream + 12));
        // Comparing the remaining bytes with count avoids forming position + count. For a size of
        // 10 at position 8, a 4-byte read fails.
        if ((uint)(*(int*)((nint)stream + 4)) - position < count)
        {
            return false;
        }
        memmove(data, (byte*)(*(int*)stream) + position, count);
        *(int*)((nint)stream + 12) = (int)(position + count);
        return true;
    }


   /// <summary>
   /// Writes the request: id, status, then the size and bytes of the binary param when there is one.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool WritePipeCommand(guardxlib.commands.internal_.CGuardxPipeCommand* self, GuardxPipe* @out)
    {
        // Each pipe's stream sits at +28.
        CMyStream* stream = (CMyStream*)((nint)@out + 28);
        WriteStream(stream, (void*)((nint)self + 4), 4U);
        WriteStream(stream, (void*)((nint)self + 24), 4U);
        int param = *(int*)((nint)self + 8);
        if (param != 0)
        {
            WriteStream(stream, (void*)(param + 16), 4U);
            // The param's buffer is at +12 and its size at +16. The size is written first, so the
            // reader knows how many bytes follow.
            WriteStream(stream, (void*)(*(int*)(param + 12)), (uint)(*(int*)(param + 16)));
        }
        return true;
    }


   /// <summary>
   /// Reads a request that WritePipeCommand wrote.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool ReadPipeCommand(guardxlib.commands.internal_.CGuardxPipeCommand* self, GuardxPipe* @in)
    {
        CMyStream* stream = (CMyStream*)((nint)@in + 28);
        // The reads run in wire order and stop at the first failure. Bytes already read stay
        // consumed from the stream.
        return ReadStream(stream, (void*)((nint)self + 4), 4U) && ReadStream(stream, (void*)((nint)self + 24), 4U) && ReadPipeCommandData(self, @in);
    }


   /// <summary>
   /// Reads the answer's status into +24.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool ReadPipeCommandResult(guardxlib.commands.internal_.CGuardxPipeCommand* self, GuardxPipe* @in)
    {
        // Only the 4-byte status is read; data, if any, is read separately by ReadPipeCommandData.
        return ReadStream((CMyStream*)((nint)@in + 28), (void*)((nint)self + 24), 4U);
    }


   /// <summary>
   /// Reads the size and bytes of the binary param, when the command has one, into the param.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool ReadPipeCommandData(guardxlib.commands.internal_.CGuardxPipeCommand* self, GuardxPipe* @in)
    {
        CMyStream* stream = (CMyStream*)((nint)@in + 28);
        int param = *(int*)((nint)self + 8);
        uint size;
        // With no param, nothing was written after the header, so there is nothing to read.
        if (param == 0)
        {
            return true;
        }
        if (!ReadStream(stream, &size, 4U))
        {
            return false;
        }
        *(int*)(param + 12) = (int)realloc(*(int*)(param + 12), size);
        if (!ReadStream(stream, (void*)(*(int*)(param + 12)), size))
        {
            return false;
        }
        *(int*)(param + 16) = (int)size;
        return true;
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool ReadCommandData(guardxlib.commands.internal_.CGuardxPipeCommand* self, GuardxPipe* @in)
    {
        // Reads only the param data, the same way ReadPipeCommandData does.
        return ReadPipeCommandData(self, @in);
    }


   /// <summary>
   /// Reads a count and that many NUL-terminated strings into list; false when they are cut short.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool ReadStringList(CMyStream* self, container.StringList* list)
    {
        uint count;
        if (!ReadStream(self, &count, 4U))
        {
            return false;
        }
        for (; count != 0U; count--)
        {
            uint position = (uint)(*(int*)((nint)self + 12));
            uint left = (uint)(*(int*)((nint)self + 4)) - position;
            sbyte* text = (sbyte*)(*(int*)self) + position;
            uint length = 0U;
            // Scans only the unread bytes. Reaching the end without a terminator makes the call
            // fail.
            while (length < left && text[length] != 0)
            {
                length++;
            }
            if (length == left)
            {
                return false;
            }
            // length excludes the terminator, and the position moves past it too: "ab" followed by
            // its zero advances 3 bytes. Strings read before a failure stay in the list.
            AppendNode((container.NodeList*)list, AllocateNode(list, text, length));
            *(int*)((nint)self + 12) = (int)(position + length + 1U);
        }
        return true;
    }


   /// <summary>
   /// The command only points at the param; it does not take ownership of it.
   /// </summary>
   internal static unsafe void SetBinaryParam(guardxlib.commands.internal_.CGuardxPipeCommand* self, guardxlib.commands.CBinaryParam* param)
    {
        *(int*)((nint)self + 8) = (int)param;
    }


   /// <summary>
   /// Appends the pair (value, id) to the array of 8-byte pairs. A zeroed array has no grow step,
   /// so it grows by one.
   /// </summary>
   internal static unsafe void AddReturnMessage(guardxlib.commands.CReturnMessages* self, guardxlib.commands.StdReturnValue value, guardxlib.i18n.StringId id)
    {
        if ((uint)(*(int*)((nint)self + 4)) >= (uint)(*(int*)((nint)self + 8)))
        {
            GrowUInt64Array((UInt64Array*)self, 1U);
        }
        // Each pair takes 8 bytes, so with count 2 the new pair goes 16 bytes into the buffer.
        int* pair = (int*)(*(int*)self + *(int*)((nint)self + 4) * 8);
        pair[0] = (int)value;
        pair[1] = (int)id;
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 1;
    }


   /// <summary>
   /// Sends the request without waiting for an answer.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool SendPipeCommand(guardxlib.commands.internal_.CGuardxPipeCommand* self, GuardxPipe* @in, GuardxPipe* @out, guardxlib.CGuardxSessionContext* context)
    {
        // Only @out is used; @in and context are ignored.
        return WritePipeCommand(self, @out);
    }


   /// <summary>
   /// Sends the request, then reads the answer's status and data from @in.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool ExecutePipeCommand(guardxlib.commands.internal_.CGuardxPipeCommand* self, GuardxPipe* @in, GuardxPipe* @out, guardxlib.CGuardxSessionContext* context)
    {
        // The steps run in wire order, and a failed step stops the rest.
        return WritePipeCommand(self, @out) && ReadPipeCommandResult(self, @in) && ReadPipeCommandData(self, @in);
    }


   /// <summary>
   /// Shared source of new command ids. Interlocked increments keep ids distinct across threads,
   /// and since it starts at 0 the first id is 1.
   /// </summary>
   private static int lastCommandId;


   /// <summary>
   /// Copies a pipe command of size bytes. The copy gets its own return-message array (+52), a
   /// binary param that lies inside the source is re-pointed into the copy, and fGenerateNewId
   /// gives it a new id.
   /// </summary>
   private static unsafe void* CopyPipeCommand(void* self, void* source, uint size, bool fGenerateNewId)
    {
        memmove(self, source, size);
        // The source's message count is at +56. The copy's capacity at +60 is set to that same
        // count.
        uint count = (uint)(*(int*)((nint)source + 56));
        void* messages = null;
        if (count != 0U)
        {
            // Each message pair takes 8 bytes, so 3 messages copy 24 bytes. With no messages the
            // copy holds a null array.
            messages = memmove(malloc(count * 8U), (void*)(*(int*)((nint)source + 52)), count * 8U);
        }
        *(int*)((nint)self + 52) = (int)messages;
        *(int*)((nint)self + 60) = (int)count;
        int param = *(int*)((nint)source + 8);
        // One unsigned compare tests both bounds: a param below source wraps to a large value and
        // fails. A null param, or one outside the source, keeps the copied pointer.
        if ((uint)(param - (int)source) < size)
        {
            *(int*)((nint)self + 8) = param - (int)source + (int)self;
        }
        // Without a new id, the copy keeps the source's id from the byte copy.
        if (fGenerateNewId)
        {
            *(int*)((nint)self + 4) = System.Threading.Interlocked.Increment(ref lastCommandId);
        }
        return self;
    }


   /// <summary>
   /// Each copy function below passes its command's byte size, which must match the size its clone
   /// function allocates, for example 504 here.
   /// </summary>
   internal static unsafe guardxlib.commands.guardx.CAutoUpdateMessageCommand2* CopyAutoUpdateMessageCommand(guardxlib.commands.guardx.CAutoUpdateMessageCommand2* self, guardxlib.commands.guardx.CAutoUpdateMessageCommand2* source, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fGenerateNewId)
    {
        return (guardxlib.commands.guardx.CAutoUpdateMessageCommand2*)CopyPipeCommand(self, source, 504U, fGenerateNewId);
    }


   internal static unsafe guardxlib.commands.kickoff.CStatusChangedCommand* CopyStatusChangedCommand(guardxlib.commands.kickoff.CStatusChangedCommand* self, guardxlib.commands.kickoff.CStatusChangedCommand* source, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fGenerateNewId)
    {
        return (guardxlib.commands.kickoff.CStatusChangedCommand*)CopyPipeCommand(self, source, 456U, fGenerateNewId);
    }


   internal static unsafe guardxlib.commands.guardx.CAddLicenseCommand2* CopyAddLicenseCommand(guardxlib.commands.guardx.CAddLicenseCommand2* self, guardxlib.commands.guardx.CAddLicenseCommand2* source, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fGenerateNewId)
    {
        return (guardxlib.commands.guardx.CAddLicenseCommand2*)CopyPipeCommand(self, source, 608U, fGenerateNewId);
    }


   internal static unsafe guardxlib.commands.guardx.CStartScanCommand2* CopyStartScanCommand(guardxlib.commands.guardx.CStartScanCommand2* self, guardxlib.commands.guardx.CStartScanCommand2* source, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fGenerateNewId)
    {
        return (guardxlib.commands.guardx.CStartScanCommand2*)CopyPipeCommand(self, source, 596U, fGenerateNewId);
    }


   internal static unsafe guardxlib.commands.guardx.CCleanBadlistCommand* CopyCleanBadlistCommand(guardxlib.commands.guardx.CCleanBadlistCommand* self, guardxlib.commands.guardx.CCleanBadlistCommand* source, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fGenerateNewId)
    {
        return (guardxlib.commands.guardx.CCleanBadlistCommand*)CopyPipeCommand(self, source, 452U, fGenerateNewId);
    }


   internal static unsafe guardxlib.commands.guardx.CCleanSystemCommand* CopyCleanSystemCommand(guardxlib.commands.guardx.CCleanSystemCommand* self, guardxlib.commands.guardx.CCleanSystemCommand* source, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fGenerateNewId)
    {
        return (guardxlib.commands.guardx.CCleanSystemCommand*)CopyPipeCommand(self, source, 456U, fGenerateNewId);
    }


   internal static unsafe guardxlib.commands.ismx.admin.CChangedEvent* CopyChangedEvent(guardxlib.commands.ismx.admin.CChangedEvent* self, guardxlib.commands.ismx.admin.CChangedEvent* source, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fGenerateNewId)
    {
        return (guardxlib.commands.ismx.admin.CChangedEvent*)CopyPipeCommand(self, source, 480U, fGenerateNewId);
    }


   internal static unsafe guardxlib.commands.ismx.admin.CClientUnreachableEvent* CopyClientUnreachableEvent(guardxlib.commands.ismx.admin.CClientUnreachableEvent* self, guardxlib.commands.ismx.admin.CClientUnreachableEvent* source, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fGenerateNewId)
    {
        return (guardxlib.commands.ismx.admin.CClientUnreachableEvent*)CopyPipeCommand(self, source, 612U, fGenerateNewId);
    }


   /// <summary>
   /// The return-message array at +52 is released; no other part of the command is touched here.
   /// </summary>
   internal static unsafe void ReleaseAutoUpdateMessageCommand(guardxlib.commands.guardx.CAutoUpdateMessageCommand2* self)
    {
        RemoveAllUInt64s((UInt64Array*)((nint)self + 52));
    }


   /// <summary>
   /// Same step as ReleaseAutoUpdateMessageCommand, for this event type.
   /// </summary>
   internal static unsafe void ReleaseClientUnreachableEvent(guardxlib.commands.ismx.admin.CClientUnreachableEvent* self)
    {
        RemoveAllUInt64s((UInt64Array*)((nint)self + 52));
    }


   /// <summary>
   /// Runs the command synchronously, with fAsync false.
   /// </summary>
   internal static unsafe void ExecuteCommCommand(guardxlib.commands.comm.CGuardxPipeCommT* self, guardxlib.commands.internal_.CGuardxPipeCommand* cmd, int value, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fForceConnection, guardxlib.comm.CConnectionFailureHandler* h)
    {
        ExecuteCommCommand(self, cmd, value, false, fForceConnection, h);
    }


   /// <summary>
   /// Sends cmd over the comm's pipes (+0 to the server, +4 from it, 0 when closed). A closed comm
   /// is opened only with fForceConnection. fAsync sends without reading an answer. Where the comm
   /// stays closed or the answer cannot be read, the status becomes 3 and h counts the failure.
   /// </summary>
   internal static unsafe void ExecuteCommCommand(guardxlib.commands.comm.CGuardxPipeCommT* self, guardxlib.commands.internal_.CGuardxPipeCommand* cmd, int value, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fAsync, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fForceConnection, guardxlib.comm.CConnectionFailureHandler* h)
    {
        // A comm counts as closed when the pipe at +4 is 0. Forcing the connection allocates two
        // zeroed 44-byte pipes and stores them at +0 and +4.
        if (*(int*)((nint)self + 4) == 0 && fForceConnection)
        {
            for (int offset = 0; offset <= 4; offset += 4)
            {
                void* pipe = malloc(44U);
                System.Runtime.CompilerServices.Unsafe.InitBlock(pipe, 0, 44U);
                *(int*)((nint)self + offset) = (int)pipe;
            }
        }
        GuardxPipe* toServer = (GuardxPipe*)(*(int*)self);
        GuardxPipe* fromServer = (GuardxPipe*)(*(int*)((nint)self + 4));
        // The pipe from the server is passed as @in, and the pipe to the server as @out.
        if (fromServer != null && (fAsync ? SendPipeCommand(cmd, fromServer, toServer, null) : ExecutePipeCommand(cmd, fromServer, toServer, null)))
        {
            return;
        }
        *(int*)((nint)cmd + 24) = 3;
        // h points at an int that counts failures; a null h skips the count.
        if (h != null)
        {
            *(int*)h = *(int*)h + 1;
        }
    }


   /// <summary>
   /// Closes the comm, freeing both pipes.
   /// </summary>
   internal static unsafe void CloseComm(guardxlib.commands.comm.CGuardxPipeCommT* self)
    {
        // Frees each pipe's stream buffer at +28 first, then the pipe itself. Each field is
        // zeroed, so closing twice does nothing more.
        for (int offset = 0; offset <= 4; offset += 4)
        {
            int pipe = *(int*)((nint)self + offset);
            if (pipe != 0)
            {
                free(*(int*)(pipe + 28));
                free(pipe);
                *(int*)((nint)self + offset) = 0;
            }
        }
    }


}
