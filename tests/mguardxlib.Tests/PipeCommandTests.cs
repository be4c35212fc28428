/*
 * Exercises Module1's command functions on raw unmanaged blocks: Command allocates a block, fields
 * are read and written at fixed byte offsets through Int, and pipes preloaded with Wire feed
 * answers while Written exposes what was sent. Offsets 4 and 24 hold the id and status, offset 8
 * points at the binary parameter, and offsets 52 and 56 hold the return-message array and its
 * count. Messages reads that array back as pairs of ints, which clone and init tests compare
 * directly.
 */
using System;
using guardxlib.commands;
using guardxlib.commands.internal_;
using guardxlib.commands.ismx.admin;
using guardxlib.i18n;
using Xunit;
using static mguardxlib.Tests.Native;

namespace mguardxlib.Tests
{
    public unsafe class PipeCommandTests
    {
        /// <summary>
        /// Allocates size bytes (432 by default, the smallest block used here) and sets the id at
        /// offset 4 and status at offset 24; larger sizes leave room for command-specific fields
        /// past 432.
        /// </summary>
        private static byte* Command(int id, int status, uint size = 432U)
        {
            byte* command = Block(size);
            Int(command, 4) = id;
            Int(command, 24) = status;
            return command;
        }

        /// <summary>
        /// Takes the array pointer at offset 52 and the count at offset 56, reading count times two
        /// ints, so one message comes back as a pair such as {400, 1}.
        /// </summary>
        private static int[] Messages(byte* command) => new Span<int>((void*)Int(command, 52), Int(command, 56) * 2).ToArray();

        [Fact]
        public void LoginSetsTheSessionSettingFromTheAnswer()
        {
            container.StringList* context = List("user=me");
            // The same context is reused across both answers, so the 440 pass must overwrite the
            // dan=1 entry left by the 200 pass.
            foreach ((int status, string setting) in new[] { (200, "dan=1"), (440, "dan=0") })
            {
                byte* command = Command(9, 1);
                GuardxPipe* @out = Pipe();
                // The request written to @out keeps the original id and status (9, 1), while the
                // command's own status is replaced by the one read from the input pipe.
                Module1.LoginExecute((CLoginCommand*)command, Pipe(Wire(status)), @out, (guardxlib.CGuardxSessionContext*)context);
                Assert.Equal(status, Int(command, 24));
                Assert.Equal(Wire(9, 1), Written(@out));
                // The entry is replaced where it stands, not added again.
                Assert.Equal(new[] { "user=me", setting }, Lines(context));
            }
            // A 100 answer leaves the existing dan=0 entry in place, and a 440 check-password
            // answer also ends at dan=0 with no second entry.
            Module1.LoginExecute((CLoginCommand*)Command(9, 1), Pipe(Wire(100)), Pipe(), (guardxlib.CGuardxSessionContext*)context);
            Module1.CheckClientPasswordExecute((CCheckClientPasswordCommand*)Command(10, 1), Pipe(Wire(440)), Pipe(), (guardxlib.CGuardxSessionContext*)context);
            Assert.Equal(new[] { "user=me", "dan=0" }, Lines(context));
        }

        [Fact]
        public void LicenceStatusRequestRoundTripsAndReadsItsResult()
        {
            GuardxPipe* pipe = Pipe();
            // The written request is read back into a zeroed block, which must recover id 31 and
            // status 1; the next read fails because the pipe held only one request.
            Assert.True(Module1.GetLicenseStatusWrite((CGetLicenseStatusCommand*)Command(31, 1), pipe));
            byte* received = Command(0, 0);
            Assert.True(Module1.GetLicenseStatusRead((CGetLicenseStatusCommand*)received, pipe));
            Assert.Equal(new[] { 31, 1 }, new[] { Int(received, 4), Int(received, 24) });
            Assert.False(Module1.GetLicenseStatusRead((CGetLicenseStatusCommand*)received, pipe));
            GuardxPipe* answer = Pipe(Wire(200));
            // An answer is read in two calls, ReadResult then ReadData, and the 200 lands in the
            // status at offset 24.
            Assert.True(Module1.GetLicenseStatusReadResult((CGetLicenseStatusCommand*)received, answer));
            Assert.True(Module1.GetLicenseStatusReadData((CGetLicenseStatusCommand*)received, answer));
            Assert.Equal(200, Int(received, 24));
            // Two bytes are too few for a result, so the read fails and the status keeps the 200
            // from the previous answer.
            Assert.False(Module1.GetLicenseStatusReadResult((CGetLicenseStatusCommand*)received, Pipe(new byte[] { 1, 2 })));
            Assert.Equal(200, Int(received, 24));
        }

        [Fact]
        public void ConfigFileAnswerReplacesTheCommandsList()
        {
            byte* command = Command(3, 0, 444U);
            container.StringList* list = List("stale");
            // The target list pointer lives at offset 440, which is why this block is 444 bytes.
            Int(command, 440) = (int)list;
            var config = (guardxlib.commands.guardx.CGetConfigFileCommand*)command;
            // An answer with count 2 and two strings replaces the list, so stale is dropped rather
            // than kept ahead of them.
            Assert.True(Module1.GetConfigFileReadData(config, Pipe(Wire(2, "a=1", "b=2"))));
            Assert.Equal(new[] { "a=1", "b=2" }, Lines(list));
            // The remaining answers fail: a count of 3 with only two strings, a count of 1
            // followed by a raw byte block, and an empty pipe.
            Assert.False(Module1.GetConfigFileReadData(config, Pipe(Wire(3, "c", "d"))));
            Assert.False(Module1.GetConfigFileReadData(config, Pipe(Wire(1, new byte[] { 120 }))));
            Assert.False(Module1.GetConfigFileReadData(config, Pipe()));
        }

        [Fact]
        public void PipeValueCommandsCopyTheValueAndSend()
        {
            byte* command = Command(5, 0, 436U);
            GuardxPipe* @in = Pipe(Wire(200));
            GuardxPipe* @out = Pipe();
            // The value at the input pipe's offset 16 is what both calls copy into the command's
            // offset 432.
            Int(@in, 16) = 1234;
            // Sending only writes the request, so the status stays 0; executing also reads the 200
            // answer, which is why only the second call changes it.
            Module1.SendEsCommand((es*)command, @in, @out, null);
            Assert.Equal(new[] { 1234, 0 }, new[] { Int(command, 432), Int(command, 24) });
            Int(@in, 16) = 99;
            Module1.ExecuteEsCommand((es*)command, @in, @out, null);
            Assert.Equal(new[] { 99, 200 }, new[] { Int(command, 432), Int(command, 24) });
            // Each call wrote id 5 and status 0, so the output holds two requests back to back.
            Assert.Equal(Wire(5, 0, 5, 0), Written(@out));
            Assert.Equal(StdReturnValue.Succeeded, Module1.NopCommandExecute(null, null));
        }

        [Fact]
        public void ClonesHaveTheSourcesBytesTheirOwnMessagesAndANewIdOnlyWhenAsked()
        {
            // Each entry pairs a command type's block size with its clone function, called with
            // the source address and whether to assign a new id.
            var clones = new (uint size, Func<nint, bool, nint> clone)[]
            {
                (504U, (s, n) => (nint)Module1.CloneAutoUpdateMessageCommand((guardxlib.commands.guardx.CAutoUpdateMessageCommand2*)s, n)),
                (456U, (s, n) => (nint)Module1.CloneStatusChangedCommand((guardxlib.commands.kickoff.CStatusChangedCommand*)s, n)),
                (608U, (s, n) => (nint)Module1.CloneAddLicenseCommand((guardxlib.commands.guardx.CAddLicenseCommand2*)s, n)),
                (596U, (s, n) => (nint)Module1.CloneStartScanCommand((guardxlib.commands.guardx.CStartScanCommand2*)s, n)),
                (452U, (s, n) => (nint)Module1.CloneCleanBadlistCommand((guardxlib.commands.guardx.CCleanBadlistCommand*)s, n)),
                (456U, (s, n) => (nint)Module1.CloneCleanSystemCommand((guardxlib.commands.guardx.CCleanSystemCommand*)s, n)),
                (480U, (s, n) => (nint)Module1.CloneChangedEvent((CChangedEvent*)s, n)),
                (612U, (s, n) => (nint)Module1.CloneClientUnreachableEvent((CClientUnreachableEvent*)s, n)),
            };
            foreach ((uint size, Func<nint, bool, nint> clone) in clones)
            {
                byte* source = Command(77, 2, size);
                // Bytes from offset 64 on get the low byte of their index so any uncopied byte
                // shows; the first 64 bytes hold the id and pointers, checked separately.
                for (int i = 64; i < size; i++)
                {
                    source[i] = (byte)i;
                }
                // The parameter sits at offset 432 inside the block and one message is added, so a
                // clone must point at its own copy and own its message array.
                Module1.SetBinaryParam((CGuardxPipeCommand*)source, (CBinaryParam*)(source + 432));
                Module1.AddReturnMessage((CReturnMessages*)(source + 52), StdReturnValue.InvalidParameter, StringId.IDS_COMMAND_UPLOAD_VIRUS_ERROR_INVALID_VIRUS_FILE);
                byte* same = (byte*)clone((nint)source, false);
                byte* renewed = (byte*)clone((nint)source, true);
                Assert.Equal(new Span<byte>(source + 64, (int)size - 64).ToArray(), new Span<byte>(same + 64, (int)size - 64).ToArray());
                // The plain clone keeps id 77 and status 2, and its offset 8 refers to its own
                // offset 432 instead of the source's.
                Assert.Equal(new[] { 77, 2, (int)(same + 432) }, new[] { Int(same, 4), Int(same, 24), Int(same, 8) });
                Assert.NotEqual(77, Int(renewed, 4));
                Assert.NotEqual(Int(source, 52), Int(same, 52));
                Assert.Equal(new[] { 400, 1 }, Messages(same));
                // Destroying the source and the plain clone clears their message fields, yet the
                // renewed clone still reads its pair, so no two blocks share the array.
                Module1.DestroyAutoUpdateMessageCommand((mguardxlib.CAutoUpdateMessageCommand2*)source);
                Module1.DestroyClientUnreachableEvent((CClientUnreachableEvent*)same);
                Assert.Equal(new[] { 0, 0 }, new[] { Int(source, 52), Int(same, 56) });
                Assert.Equal(new[] { 400, 1 }, Messages(renewed));
            }
        }

        [Fact]
        public void UploadSendsItsParamAndASupportFileAnswerFillsIt()
        {
            byte* upload = Command(6, 0, 468U);
            // Initialization points offset 8 at offset 448 and adds two return messages.
            Module1.InitUploadVirusCommand((CUploadVirusCommand*)upload);
            Assert.Equal((int)(upload + 448), Int(upload, 8));
            Assert.Equal(new[] { 400, 1, 401, 2 }, Messages(upload));
            // The data pointer at offset 460 and length at 464 are sent after the id and status,
            // here five bytes.
            Int(upload, 460) = (int)Text("EICAR");
            Int(upload, 464) = 5;
            GuardxPipe* @out = Pipe();
            Module1.SendPipeCommand((CGuardxPipeCommand*)upload, null, @out, null);
            Assert.Equal(Wire(6, 0, 5, new byte[] { 69, 73, 67, 65, 82 }), Written(@out));

            byte* support = Command(7, 0, 452U);
            // The parameter sits at offset 432, with the received data pointer at 444 and its
            // length at 448.
            Module1.InitGetSupportfileCommand((guardxlib.commands.guardxservice.CGetSupportfileCommand*)support);
            Assert.Equal((int)(support + 432), Int(support, 8));
            Assert.Equal(new[] { 100, 3, 100, 4 }, Messages(support));
            Assert.True(Module1.ExecutePipeCommand((CGuardxPipeCommand*)support, Pipe(Wire(200, 3, new byte[] { 1, 2, 3 })), Pipe(), null));
            Assert.Equal(new byte[] { 1, 2, 3 }, new Span<byte>((void*)Int(support, 444), Int(support, 448)).ToArray());
            // This answer declares 4 bytes but carries 1, so it fails and the earlier length of 3
            // is kept.
            Assert.False(Module1.ExecutePipeCommand((CGuardxPipeCommand*)support, Pipe(Wire(200, 4, new byte[] { 1 })), Pipe(), null));
            Assert.Equal(3, Int(support, 448));
        }
    }
}
