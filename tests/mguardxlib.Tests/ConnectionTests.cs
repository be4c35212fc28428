/*
 * Drives ExecuteIsmxCommand and the shutdown functions over blocks laid out by hand. An outer
 * block holds a window handle and, 164 bytes in, a comm with request and answer pipes. Each call
 * sends the command's id and current result and reads the answer into the result. Messages posted
 * to the window are read back from Module1.PostedMessages. The tests cover an open comm, the
 * overload that does not read, a closed comm with and without a forced connection, and shutdown.
 */
using System.Linq;
using guardxlib.commands.internal_;
using Xunit;
using static mguardxlib.Tests.Native;

namespace mguardxlib.Tests
{
    public unsafe class ConnectionTests
    {
        /// <summary>
        /// The object that NotifyCommandState and ShutdownIsmxComm take: the window at +936, and
        /// 164 bytes in, the comm that ExecuteIsmxCommand takes, with its pipes at +0 (to the
        /// server) and +4 (the server's answer) when answer is given.
        /// </summary>
        private static byte* Outer(uint window, byte[] answer)
        {
            byte* outer = Block(944U);
            Int(outer, 936) = (int)window;
            if (answer != null)
            {
                Int(outer, 164) = (int)Pipe();
                Int(outer, 168) = (int)Pipe(answer);
            }
            return outer;
        }

        private static ismx.comm.CIsmxComm* Comm(byte* outer) => (ismx.comm.CIsmxComm*)(outer + 164);

        private static (uint msg, uint wParam, int lParam)[] Posted(uint window) =>
            Module1.PostedMessages.Where(m => m.hwnd == window).Select(m => (m.msg, m.wParam, m.lParam)).ToArray();

        [Fact]
        public void AnOpenCommTakesTheAnswerAndTellsTheWindow()
        {
            // Each of the four calls reads one answer int, so the result runs 2, 3, 5 and ends at
            // 7, while each request carries the result before that call.
            byte* outer = Outer(0x501U, Wire(2, 3, 5, 7));
            CGuardxPipeCommand* command = (CGuardxPipeCommand*)Block(432U);
            Int(command, 4) = 42;
            for (int i = 0; i < 4; i++)
            {
                Module1.ExecuteIsmxCommand(Comm(outer), command, false, null);
            }
            Assert.Equal(7, Int(command, 24));
            Assert.Equal(Wire(42, 0, 42, 2, 42, 3, 42, 5), Written((GuardxPipe*)Int(outer, 164)));
            Assert.Equal(new[] { (1283U, 0U, 0), (1283U, 0U, 0), (1287U, 0U, 42) }, Posted(0x501U));
            // A window handle of 0 gets no messages, though the answer is still read.
            Module1.ExecuteIsmxCommand(Comm(Outer(0U, Wire(2))), command, false, null);
            Assert.Equal(2, Int(command, 24));
            Assert.Empty(Posted(0U));
        }

        [Fact]
        public void TheAsyncOverloadSendsWithoutReadingAnAnswer()
        {
            byte* outer = Outer(0x502U, Wire(2));
            CGuardxPipeCommand* command = (CGuardxPipeCommand*)Block(432U);
            // The extra true selects the form that writes the request and reads nothing: the
            // answer pipe's int at +40 stays 0 and the result stays 0.
            Module1.ExecuteIsmxCommand(Comm(outer), command, true, false, null);
            Assert.Equal(0, Int(command, 24));
            Assert.Equal(Wire(0, 0), Written((GuardxPipe*)Int(outer, 164)));
            Assert.Equal(0, Int((void*)Int(outer, 168), 40));
            Assert.Empty(Posted(0x502U));
        }

        [Fact]
        public void AClosedCommFailsUnlessAConnectionIsForced()
        {
            byte* outer = Outer(0x503U, null);
            CGuardxPipeCommand* command = (CGuardxPipeCommand*)Block(432U);
            var handler = (guardxlib.comm.CConnectionFailureHandler*)Block(4U);
            Module1.ExecuteIsmxCommand(Comm(outer), command, false, handler);
            // With no pipes the result becomes 3, the handler's count goes to 1, and no pipe is
            // created.
            Assert.Equal(new[] { 3, 1, 0, 0 }, new[] { Int(command, 24), Int(handler, 0), Int(outer, 164), Int(outer, 168) });
            Assert.Equal(new[] { (1283U, 0U, 0) }, Posted(0x503U));
            // Forced, the comm opens and the request goes out; no answer comes on the new pipe.
            Int(command, 24) = 0;
            // The added true forces a connection: new pipes appear, but the fresh answer pipe is
            // empty, so the result is 3 again and the handler counts a second failure.
            Module1.ExecuteIsmxCommand(Comm(outer), command, false, true, handler);
            Assert.Equal(Wire(0, 0), Written((GuardxPipe*)Int(outer, 164)));
            Assert.NotEqual(0, Int(outer, 168));
            Assert.Equal(new[] { 3, 2 }, new[] { Int(command, 24), Int(handler, 0) });
        }

        [Fact]
        public void AfterShutdownNothingIsSentButTheWindowIsTold()
        {
            byte* outer = Outer(0x504U, Wire(2));
            CGuardxPipeCommand* command = (CGuardxPipeCommand*)Block(432U);
            Int(command, 4) = 8;
            Int(command, 24) = 5;
            // The comm's pipes, 164 bytes in, are closed; a closed comm that sent would fail with 3.
            Module1.ShutdownIsmxComm((ismx.comm.CIsmxComm*)outer);
            Assert.Equal(new[] { 0, 0 }, new[] { Int(outer, 164), Int(outer, 168) });
            Module1.ExecuteIsmxCommand(Comm(outer), command, false, null);
            // The result stays 5 because nothing was sent, but the window still gets a message
            // carrying the command's id 8.
            Assert.Equal(5, Int(command, 24));
            Assert.Equal(new[] { (1287U, 0U, 8) }, Posted(0x504U));
            outer = Outer(0x505U, Wire(2));
            Module1.ShutdownTcpPipeComm((guardxlib.commands.comm.CGuardxTcpPipeComm*)Comm(outer));
            Assert.Equal(new[] { 0, 0 }, new[] { Int(outer, 164), Int(outer, 168) });
        }
    }
}
