internal partial class Module1
{
   /// <summary>
   /// Stores the parameter name and unsigned default and sets the byte at offset 4. The name
   /// pointer is stored, not copied, so it must outlive this object.
   /// </summary>
   internal static unsafe guardxlib.commands.br* dow(guardxlib.commands.br* self, sbyte* pName, uint defaultValue)
    {
        *(int*)((nint)self + 8) = (int)pName;
        *(int*)((nint)self + 20) = (int)defaultValue;
        *(sbyte*)((nint)self + 4) = 1;
        return self;
    }


   /// <summary>
   /// Same as dow with a bool default stored at offset 17.
   /// </summary>
   internal static unsafe guardxlib.commands.bt* dox(guardxlib.commands.bt* self, sbyte* pName, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool defaultValue)
    {
        *(int*)((nint)self + 8) = (int)pName;
        *(bool*)((nint)self + 17) = defaultValue;
        *(sbyte*)((nint)self + 4) = 1;
        return self;
    }


   internal static unsafe container.fl* doz(container.fl* self)
    {
        *(int*)self = 0;
        return self;
    }


   internal static unsafe void dpg(container.fj* self) { }


   internal static unsafe void dph(container.fk* self)
    {
        dpg((container.fj*)((nint)self + 4));
    }


   internal static unsafe void dpi(container.fl* self) { }


   internal static unsafe void dpk(container.fm* self)
    {
        dpj((CMyHeapLocal*)self);
    }


   internal static unsafe void dpm(container.dq* self)
    {
        dpl((container.fn*)self);
    }


   internal static unsafe void delete(void* block, void* size) { }


   internal static unsafe void dpr(guardxlib.commands.comm.host.fs* self)
    {
        dpv((guardxlib.commands.comm.host.fv*)self);
    }


   /// <summary>
   /// Destroys each element at an 8-byte stride, then frees the block. Count and capacity are reset
   /// even when no block was allocated.
   /// </summary>
   internal static unsafe void dqh(gk* self)
    {
        if (*(int*)self != 0)
        {
            for (uint index = 0U; index < (uint)(*(int*)((nint)self + 4)); index++)
            {
                dqg((int)(index * 8U) + *(int*)self);
            }
            free(*(int*)self);
            *(int*)self = 0;
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool dqn(fa* self, uint nStartCount, uint _nGrowCount)
    {
        // Existing contents are released first, so any earlier block is not kept. The grow count
        // is forced to at least 1 so growth always makes room.
        dqr(self);
        if (_nGrowCount > 1U)
        {
            *(int*)((nint)self + 12) = (int)_nGrowCount;
        }
        else
        {
            *(int*)((nint)self + 12) = 1;
        }
        *(int*)((nint)self + 8) = (int)nStartCount;
        // A start count of 0 allocates nothing and still succeeds. The first append then grows the
        // list.
        if (nStartCount != 0)
        {
            void* ptr = malloc(nStartCount << 2);
            *(int*)self = (int)ptr;
            // On allocation failure, capacity and count are zeroed so the list reads as empty. The
            // null pointer is already stored.
            if (ptr == null)
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 4) = 0;
                return false;
            }
        }
        return true;
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool dqo(go* self, uint nStartCount, uint _nGrowCount)
    {
        dqt(self);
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
            void* ptr = malloc(nStartCount << 2);
            *(int*)self = (int)ptr;
            if (ptr == null)
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 4) = 0;
                return false;
            }
        }
        return true;
    }


   internal static unsafe void dqs(fc* self)
    {
        dqr((fa*)self);
    }


   internal static unsafe void dqu(gq* self)
    {
        dqt((go*)self);
    }


   internal static unsafe void dqv(fd* self)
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


   internal static unsafe void dqw(fd* self)
    {
        dqv(self);
    }


   internal static unsafe guardxlib.commands.StdReturnValue drc(guardxlib.commands.CNopCommand* self, guardxlib.CGuardxSessionContext* context)
    {
        return guardxlib.commands.StdReturnValue.Succeeded;
    }


   /// <summary>
   /// Copies at most n - 1 characters and always terminates dest, so with n = 4 and "hello" dest
   /// becomes "hel". With n = 0 nothing is written and null is returned. With n = 1 dest becomes
   /// empty.
   /// </summary>
   internal static unsafe sbyte* safe_strncpy(sbyte* dest, sbyte* src, uint n)
    {
        if (n != 0)
        {
            uint num = 0U;
            // n - 1 is unsigned, so this test exists to keep n = 1 from copying anything.
            if (num < n - 1U)
            {
                while (src[num] != 0)
                {
                    num++;
                    if (num >= n - 1U)
                    {
                        break;
                    }
                }
            }
            // memmove allows dest and src to overlap.
            memmove(dest, src, num);
            dest[num] = 0;
            return dest;
        }
        return null;
    }


   internal static unsafe guardxlib.commands.guardx.CAutoUpdateMessageCommand2* drw(guardxlib.commands.guardx.CAutoUpdateMessageCommand2* self, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fGenerateNewId)
    {
        // Allocates the copy and builds it with drv. The finally block frees the memory only if
        // the build threw. Otherwise the caller owns the result.
        guardxlib.commands.guardx.CAutoUpdateMessageCommand2* ptr = (guardxlib.commands.guardx.CAutoUpdateMessageCommand2*)@new(504U);
        bool flag = false;
        guardxlib.commands.guardx.CAutoUpdateMessageCommand2* result;
        try
        {
            if (ptr != null)
            {
                result = drv(ptr, self, fGenerateNewId);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete(ptr, (void*)504U);
            }
        }
        return result;
    }


   internal static unsafe guardxlib.commands.kickoff.CStatusChangedCommand* dsg(guardxlib.commands.kickoff.CStatusChangedCommand* self, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool fGenerateNewId)
    {
        // Same pattern as drw, for a 456-byte command.
        guardxlib.commands.kickoff.CStatusChangedCommand* ptr = (guardxlib.commands.kickoff.CStatusChangedCommand*)@new(456U);
        bool flag = false;
        guardxlib.commands.kickoff.CStatusChangedCommand* result;
        try
        {
            if (ptr != null)
            {
                result = dsf(ptr, self, fGenerateNewId);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete(ptr, (void*)456U);
            }
        }
        return result;
    }


   /// <summary>
   /// Parses an optional + or - followed only by decimal digits, so "-42" gives -42. An empty
   /// string, a lone sign or any other character gives false, and then dest is not written.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool dsk(sbyte* text, int* dest)
    {
        bool negative = false;
        sbyte b = *text;
        switch (b)
        {
            case 45:
                text++;
                negative = true;
                break;
            case 43:
                text++;
                break;
        }
        b = *text;
        // At least one digit must follow the sign.
        if (b < 48 || b > 57)
        {
            return false;
        }
        int num = 0;
        while (b != 0)
        {
            if (b < 48 || b > 57)
            {
                return false;
            }
            // Each step shifts the value one decimal place, so "123" builds 1, then 12, then 123.
            num = b + num * 10 - 48;
            text++;
            b = *text;
        }
        if (negative)
        {
            num = -num;
        }
        *dest = num;
        return true;
    }


   /// <summary>
   /// Same as dow with a signed default.
   /// </summary>
   internal static unsafe guardxlib.commands.bq* dsq(guardxlib.commands.bq* self, sbyte* pName, int defaultValue)
    {
        *(int*)((nint)self + 8) = (int)pName;
        *(int*)((nint)self + 20) = defaultValue;
        *(sbyte*)((nint)self + 4) = 1;
        return self;
    }


   /// <summary>
   /// Walks the linked list from its head, so the cost grows with nIndex. An index at or past the
   /// count at offset 92 gives null.
   /// </summary>
   internal static unsafe NODE* dss(container.dq* self, uint nIndex)
    {
        if (nIndex >= (uint)(*(int*)((nint)self + 92)))
        {
            return null;
        }
        NODE* ptr = (NODE*)(*(int*)((nint)self + 84));
        if (nIndex > 0)
        {
            uint num = nIndex;
            do
            {
                num--;
                ptr = (NODE*)(*(int*)ptr);
            }
            while (num > 0);
        }
        return ptr;
    }


   /// <summary>
   /// Opens the file for reading only, lets others keep reading or writing it, and fails if it does
   /// not exist. An open failure returns 0 and adds nothing.
   /// </summary>
   internal static unsafe uint dst(container.dq* self, sbyte* lpszFile)
    {
        int result = 0;
        void* handle = CreateFileA(lpszFile, 2147483648u, 3u, null, 3u, 0u, 0);
        if ((nint)handle != -1)
        {
            // The handle is closed on every path once the open has succeeded.
            result = (int)dst(self, handle);
            CloseHandle(handle);
        }
        return (uint)result;
    }


   internal static unsafe void dsu(gw* self)
    {
        fce(*(int*)self);
    }


   internal static unsafe void dsw(hc* self)
    {
        dtf(self);
    }


   internal static unsafe void dsx(ha* self)
    {
        dte(self);
    }


   /// <summary>
   /// Splits buffer into tokens and appends each as a new node to this list. It returns how many
   /// nodes the call added, not the list's total count. For example, a,"x,y",,b with delimiter ","
   /// and ignoreempty set gives three tokens: a, x,y and b.
   /// </summary>
   internal static unsafe uint dta(container.dq* self, sbyte* buffer, sbyte* delimiters, sbyte* trimchars, [System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )] bool ignoreempty)
    {
        // The count is taken before parsing so the return value is the number of tokens this call
        // added.
        uint startCount = (uint)(*(int*)((nint)self + 92));
        uint inToken = 0U;
        uint quoteState = 0U;
        sbyte* tokenStart = null;
        sbyte b = *buffer;
        if (b != 0)
        {
            // previous always trails buffer by one character, so it marks the last character of a
            // token when a delimiter or closing quote is reached.
            sbyte* previous = buffer - 1;
            do
            {
                // quoteState values: 0 is outside quotes, 1 is an opening quote just seen, 2 is
                // inside quotes, 3 is inside quotes after a doubled quote. Delimiters and trim
                // characters are not applied while it is non-zero.
                if (quoteState != 0U)
                {
                    // The quoted token starts at the character after the opening quote. That
                    // character is then examined in this same pass, so "" closes at once as an
                    // empty token.
                    if (quoteState == 1U)
                    {
                        tokenStart = buffer;
                        quoteState = 2U;
                    }
                    if (b == 34)
                    {
                        // A doubled quote stays in the text and the scan skips its second half.
                        // State 3 marks the token for collapsing once it is stored.
                        if (*(buffer + 1) == 34)
                        {
                            quoteState = 3U;
                            buffer++;
                            previous++;
                        }
                        else
                        {
                            if (tokenStart != null)
                            {
                                // A quoted token is never trimmed. An empty pair "" gives a
                                // zero-length token, which is kept only when ignoreempty is false.
                                if (tokenStart <= previous || !ignoreempty)
                                {
                                    dpn((container.fn*)self, dpo(self, tokenStart, (uint)(previous - tokenStart + 1)));
                                    // The node at offset 88 is taken as the one just added. Each
                                    // doubled quote in it collapses in place to one, so "a""b" is
                                    // stored as a"b.
                                    if (quoteState == 3U)
                                    {
                                        int lastNode = *(int*)((nint)self + 88);
                                        sbyte* text = (lastNode != 0) ? (sbyte*)(lastNode + 8) : null;
                                        sbyte* source = text;
                                        sbyte* target = text;
                                        if (*text != 0)
                                        {
                                            do
                                            {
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
                                tokenStart = null;
                            }
                            inToken = 0U;
                            quoteState = 0U;
                        }
                    }
                }
                else
                {
                    // Every delimiter character is checked, so any one of them ends a token.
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
                        // A delimiter outside a token adds nothing. Consecutive delimiters
                        // therefore never produce an empty token, even when ignoreempty is false.
                        if (inToken != 0U)
                        {
                            if (tokenStart != null)
                            {
                                sbyte* tokenEnd = previous;
                                // Trimming moves both ends inward. A token made only of trim
                                // characters ends with tokenStart past tokenEnd and counts as
                                // empty.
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
                                // When ignoreempty is false, a token trimmed to nothing is still
                                // added with length zero.
                                if (tokenStart <= tokenEnd || !ignoreempty)
                                {
                                    dpn((container.fn*)self, dpo(self, tokenStart, (uint)(tokenEnd - tokenStart + 1)));
                                }
                                tokenStart = null;
                            }
                            inToken = 0U;
                        }
                    }
                    else if (inToken == 0U)
                    {
                        // A quote is special only as the first character of a token. In a"b, the
                        // quote is kept as ordinary text.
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
            // The text ends without a final delimiter or closing quote. If a quote was never
            // closed, the rest is taken as a plain token: it is trimmed, and doubled quotes are
            // not collapsed.
            if (tokenStart != null)
            {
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
                    dpn((container.fn*)self, dpo(self, tokenStart, (uint)(tokenEnd - tokenStart + 1)));
                }
            }
        }
        return (uint)(*(int*)((nint)self + 92)) - startCount;
    }


   /// <summary>
   /// Returns the first node whose text matches lpszString according to dtj, or null if none does.
   /// </summary>
   internal static unsafe NODE* dtb(container.dq* self, sbyte* lpszString)
    {
        bool flag = true;
        NODE* ptr = (NODE*)(*(int*)((nint)self + 84));
        while (ptr != null)
        {
            if (dtj((sbyte*)((nint)ptr + 8), lpszString, false) == flag)
            {
                break;
            }
            ptr = (NODE*)(*(int*)ptr);
        }
        return ptr;
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool dtp(ip* self, uint nGrow)
    {
        if (nGrow == 0)
        {
            // With nGrow 0, growth is a quarter of the current count or the stored grow count,
            // whichever is larger. A count of 40 with grow count 8 grows by 10.
            uint num = (uint)(*(int*)((nint)self + 4)) >> 2;
            uint num2 = (uint)(*(int*)((nint)self + 12));
            nGrow = ((!(num2 > num)) ? num : num2);
        }
        // Addition binds tighter than shift, so the byte size is (capacity + nGrow) * 4. If
        // realloc fails, the old block and capacity are left unchanged.
        SingleChartData** ptr = (SingleChartData**)realloc(*(int*)self, (uint)(*(int*)((nint)self + 8)) + nGrow << 2);
        if (ptr == null)
        {
            return false;
        }
        *(int*)self = (int)ptr;
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + (int)nGrow;
        return true;
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool dtx(guardxlib.commands.hg* self, guardxlib.CParameterStore* @params)
    {
        ChartType* ptr = (ChartType*)(*(int*)((nint)self + 12));
        sbyte* ptr2 = (sbyte*)(*(int*)((nint)self + 8));
        ChartType chartType = (ChartType)(*(int*)((nint)self + 20));
        sbyte* ptr3 = dsj(@params, ptr2);
        if (ptr3 != null)
        {
            // When parsing fails, the target keeps whatever it held before, since dsk writes only
            // on success.
            return dsk(ptr3, (int*)ptr);
        }
        *(int*)ptr = (int)chartType;
        return false;
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool duf(guardxlib.commands.hf* self, guardxlib.CParameterStore* @params)
    {
        ChartTarget* ptr = (ChartTarget*)(*(int*)((nint)self + 12));
        sbyte* ptr2 = (sbyte*)(*(int*)((nint)self + 8));
        ChartTarget chartTarget = (ChartTarget)(*(int*)((nint)self + 20));
        sbyte* ptr3 = dsj(@params, ptr2);
        if (ptr3 != null)
        {
            return dsk(ptr3, (int*)ptr);
        }
        *(int*)ptr = (int)chartTarget;
        return false;
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool dun(guardxlib.commands.he* self, guardxlib.CParameterStore* @params)
    {
        ChartOrder* ptr = (ChartOrder*)(*(int*)((nint)self + 12));
        sbyte* ptr2 = (sbyte*)(*(int*)((nint)self + 8));
        ChartOrder chartOrder = (ChartOrder)(*(int*)((nint)self + 20));
        sbyte* ptr3 = dsj(@params, ptr2);
        if (ptr3 != null)
        {
            return dsk(ptr3, (int*)ptr);
        }
        *(int*)ptr = (int)chartOrder;
        return false;
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool dus(ip* self, uint nStartCount, uint _nGrowCount)
    {
        duv(self);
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
            void* ptr = malloc(nStartCount << 2);
            *(int*)self = (int)ptr;
            if (ptr == null)
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 4) = 0;
                return false;
            }
        }
        return true;
    }


   /// <summary>
   /// A null slot is skipped. Otherwise the element is destroyed and its 12-byte block is freed.
   /// </summary>
   internal static unsafe void duu(SingleChartData** pa)
    {
        SingleChartData* ptr = (SingleChartData*)(*(int*)pa);
        if (ptr != null)
        {
            dut(ptr);
            delete(ptr, (void*)12U);
        }
    }


   internal static unsafe void duv(ip* self)
    {
        if (*(int*)self != 0)
        {
            for (uint index = 0U; index < (uint)(*(int*)((nint)self + 4)); index++)
            {
                duu((SingleChartData**)((int)(index * 4U) + *(int*)self));
            }
            free(*(int*)self);
            *(int*)self = 0;
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }


   internal static unsafe void duw(io* self)
    {
        duv((ip*)self);
    }


   /// <summary>
   /// Appends a copy of NewElement and returns its index. The array is grown when full.
   /// </summary>
   internal static unsafe uint dvd(iv* self, ChartOptionsStruct* NewElement)
    {
        if ((uint)(*(int*)((nint)self + 4)) >= (uint)(*(int*)((nint)self + 8)))
        {
            eeu(self, 0U);
        }
        ChartOptionsStruct** slot = (ChartOptionsStruct**)(*(int*)((nint)self + 4) * 4 + *(int*)self);
        ChartOptionsStruct* ptr2 = (ChartOptionsStruct*)@new(64U);
        bool flag = false;
        ChartOptionsStruct* result;
        try
        {
            if (ptr2 != null)
            {
                result = dvb(ptr2, NewElement);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete(ptr2, (void*)64U);
            }
        }
        *(int*)slot = (int)result;
        // The index is read before the count is raised, so it is the index of the slot just
        // filled.
        uint index = (uint)(*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = (int)index + 1;
        return index;
    }


   /// <summary>
   /// Appends a copy of NewElement like dvd, with 32-byte elements.
   /// </summary>
   internal static unsafe uint dvw(iy* self, FileShareStruct* NewElement)
    {
        if ((uint)(*(int*)((nint)self + 4)) >= (uint)(*(int*)((nint)self + 8)))
        {
            edy(self, 0U);
        }
        FileShareStruct** slot = (FileShareStruct**)(*(int*)((nint)self + 4) * 4 + *(int*)self);
        FileShareStruct* ptr2 = (FileShareStruct*)@new(32U);
        bool flag = false;
        FileShareStruct* result;
        try
        {
            if (ptr2 != null)
            {
                result = edr(ptr2, NewElement);
                flag = true;
            }
            else
            {
                result = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                delete(ptr2, (void*)32U);
            }
        }
        *(int*)slot = (int)result;
        uint index = (uint)(*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = (int)index + 1;
        return index;
    }


   /// <summary>
   /// First tries a plain delete. On access denied (error 5), the file's attributes are reset so a
   /// read-only file can be removed, and the delete is tried once more.
   /// </summary>
   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool dwp(sbyte* Path)
    {
        if (DeleteFileA(Path) == 1)
        {
            return true;
        }
        if (GetLastError() == 5 && SetFileAttributesA(Path, 0U) == 1)
        {
            return DeleteFileA(Path) == 1;
        }
        return false;
    }


   /// <summary>
   /// Always replaces the managed list. A null source leaves it empty, and otherwise its order
   /// matches the node order.
   /// </summary>
   internal static unsafe void dzr(ref System.Collections.Generic.List<string> mostFrequentViruses, container.dq* pmostFrequentViruses)
    {
        mostFrequentViruses = new System.Collections.Generic.List<string>();
        if (pmostFrequentViruses != null)
        {
            for (NODE* ptr = (NODE*)(*(int*)((nint)pmostFrequentViruses + 84)); ptr != null; ptr = (NODE*)(*(int*)ptr))
            {
                mostFrequentViruses.Add(dnq((sbyte*)((nint)ptr + 8)));
            }
        }
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool dzu(jb* self, uint nStartCount, uint _nGrowCount)
    {
        dzw(self);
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
            void* ptr = malloc(nStartCount << 2);
            *(int*)self = (int)ptr;
            if (ptr == null)
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 4) = 0;
                return false;
            }
        }
        return true;
    }


   /// <summary>
   /// Fields are zeroed before dzu, because dzu releases existing contents first and must see an
   /// empty list. dzu then replaces the grow count set here.
   /// </summary>
   internal static unsafe jb* dzv(jb* self, uint nStartCount, uint nGrowCount)
    {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 32;
        dzu(self, nStartCount, nGrowCount);
        return self;
    }


   internal static unsafe void dzx(ja* self)
    {
        dzw((jb*)self);
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool eaa(hc* self, uint nGrow)
    {
        if (nGrow == 0)
        {
            uint num = (uint)(*(int*)((nint)self + 4)) >> 2;
            uint num2 = (uint)(*(int*)((nint)self + 12));
            nGrow = ((!(num2 > num)) ? num : num2);
        }
        // Elements here are 8 bytes each, so the size is (capacity + nGrow) * 8.
        guardxlib.commands.ismx.admin.VirusRef* ptr = (guardxlib.commands.ismx.admin.VirusRef*)realloc(*(int*)self, (uint)(*(int*)((nint)self + 8)) + nGrow << 3);
        if (ptr == null)
        {
            return false;
        }
        *(int*)self = (int)ptr;
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + (int)nGrow;
        return true;
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool eae(jd* self, uint nGrow)
    {
        if (nGrow == 0)
        {
            uint num = (uint)(*(int*)((nint)self + 4)) >> 2;
            uint num2 = (uint)(*(int*)((nint)self + 12));
            nGrow = ((!(num2 > num)) ? num : num2);
        }
        guardxlib.commands.ismx.admin.VirusRef* ptr = (guardxlib.commands.ismx.admin.VirusRef*)realloc(*(int*)self, (uint)(*(int*)((nint)self + 8)) + nGrow << 3);
        if (ptr == null)
        {
            return false;
        }
        *(int*)self = (int)ptr;
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + (int)nGrow;
        return true;
    }


   internal static unsafe void ean(jd* self)
    {
        eam(self);
    }


   internal static unsafe void eao(guardxlib.commands.ismx.admin.CUploadVirusCommand* self)
    {
        guardxlib.commands.ismx.admin.CUploadVirusCommand* ptr = (guardxlib.commands.ismx.admin.CUploadVirusCommand*)((nint)self + 52);
        fau((guardxlib.commands.CReturnMessages*)ptr, guardxlib.commands.StdReturnValue.InvalidParameter, guardxlib.i18n.StringId.IDS_COMMAND_UPLOAD_VIRUS_ERROR_INVALID_VIRUS_FILE);
        fau((guardxlib.commands.CReturnMessages*)ptr, guardxlib.commands.StdReturnValue.SomeItemsFailed, guardxlib.i18n.StringId.IDS_COMMAND_UPLOAD_VIRUS_WARNING_NO_VIRUS_FILE);
        fal((guardxlib.commands.internal_.CGuardxPipeCommand*)self, (guardxlib.commands.CBinaryParam*)((nint)self + 448));
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool eaq(jf* self, uint nGrow)
    {
        if (nGrow == 0)
        {
            uint num = (uint)(*(int*)((nint)self + 4)) >> 2;
            uint num2 = (uint)(*(int*)((nint)self + 12));
            nGrow = ((!(num2 > num)) ? num : num2);
        }
        // Elements here are 12 bytes each.
        guardxlib.commands.ismx.admin.Action* ptr = (guardxlib.commands.ismx.admin.Action*)realloc(*(int*)self, ((uint)(*(int*)((nint)self + 8)) + nGrow) * 12u);
        if (ptr == null)
        {
            return false;
        }
        *(int*)self = (int)ptr;
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + (int)nGrow;
        return true;
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool eau(ha* self, uint nGrow)
    {
        if (nGrow == 0)
        {
            uint num = (uint)(*(int*)((nint)self + 4)) >> 2;
            uint num2 = (uint)(*(int*)((nint)self + 12));
            nGrow = ((!(num2 > num)) ? num : num2);
        }
        guardxlib.commands.ismx.admin.Action* ptr = (guardxlib.commands.ismx.admin.Action*)realloc(*(int*)self, ((uint)(*(int*)((nint)self + 8)) + nGrow) * 12u);
        if (ptr == null)
        {
            return false;
        }
        *(int*)self = (int)ptr;
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + (int)nGrow;
        return true;
    }


   /// <summary>
   /// Copies NewElement into the next 12-byte slot and returns that slot's index.
   /// </summary>
   internal static unsafe uint eaw(ha* self, guardxlib.commands.ismx.admin.Action* NewElement)
    {
        if ((uint)(*(int*)((nint)self + 4)) >= (uint)(*(int*)((nint)self + 8)))
        {
            eau(self, 0U);
        }
        eav(*(int*)((nint)self + 4) * 12 + *(int*)self, NewElement);
        uint index = (uint)(*(int*)((nint)self + 4));
        *(int*)((nint)self + 4) = (int)index + 1;
        return index;
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool eco(jh* self, uint nStartCount, uint _nGrowCount)
    {
        ecr(self);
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
            void* ptr = malloc(nStartCount << 2);
            *(int*)self = (int)ptr;
            if (ptr == null)
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 4) = 0;
                return false;
            }
        }
        return true;
    }


   internal static unsafe void ecr(jh* self)
    {
        if (*(int*)self != 0)
        {
            for (uint index = 0U; index < (uint)(*(int*)((nint)self + 4)); index++)
            {
                ecq((int)(index * 4U) + *(int*)self);
            }
            free(*(int*)self);
            *(int*)self = 0;
        }
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }


   internal static unsafe void ecs(jj* self)
    {
        ecr((jh*)self);
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool edp(hw* self, uint nStartCount, uint _nGrowCount)
    {
        ehl(self);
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
            void* ptr = malloc(nStartCount << 2);
            *(int*)self = (int)ptr;
            if (ptr == null)
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 4) = 0;
                return false;
            }
        }
        return true;
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool edy(iy* self, uint nGrow)
    {
        if (nGrow == 0)
        {
            uint num = (uint)(*(int*)((nint)self + 4)) >> 2;
            uint num2 = (uint)(*(int*)((nint)self + 12));
            nGrow = ((!(num2 > num)) ? num : num2);
        }
        FileShareStruct** ptr = (FileShareStruct**)realloc(*(int*)self, (uint)(*(int*)((nint)self + 8)) + nGrow << 2);
        if (ptr == null)
        {
            return false;
        }
        *(int*)self = (int)ptr;
        *(int*)((nint)self + 8) = *(int*)((nint)self + 8) + (int)nGrow;
        return true;
    }


   [return: System.Runtime.InteropServices.MarshalAs(
        System.Runtime.InteropServices.UnmanagedType.U1
    )]
   internal static unsafe bool eed(iy* self, uint nStartCount, uint _nGrowCount)
    {
        eeg(self);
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
            void* ptr = malloc(nStartCount << 2);
            *(int*)self = (int)ptr;
            if (ptr == null)
            {
                *(int*)((nint)self + 8) = 0;
                *(int*)((nint)self + 4) = 0;
                return false;
            }
        }
        return true;
    }


   internal static unsafe void eeh(ix* self)
    {
        eeg((iy*)self);
    }


}
