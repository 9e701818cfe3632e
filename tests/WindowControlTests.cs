/*
 * Tests the 3D window wrapper without an attached control. A handler that marks a keyboard message
 * as handled must send that flag back through the sink's ref argument. BackColor and Text set
 * before attachment must still read back.
 */
using System.Drawing;
using AxTerraExplorerX;
using Xunit;

namespace ThreeDML.Tests
{
    public class WindowControlTests
    {
        [Fact]
        public void KeyboardHandlerMarksTheKeyHandledForTheControl()
        {
            AxTE3DWindow window = new AxTE3DWindow();
            object sender = null;
            window.OnKeyboardMessage += (s, e) => { sender = s; e.pbHandled = true; };
            object handled = false;

            // The sink passes handled by ref and copies the handler's pbHandled back into it, so
            // the control sees true.
            new AxTE3DWindowEventMulticaster(window).OnKeyboardMessage(0x100, 13, 0, ref handled);

            Assert.Same(window, sender);
            Assert.Equal(true, handled);
        }

        [Fact]
        public void BackColorAndTextSetBeforeAttachAreKept()
        {
            // Values set before the control attaches are kept by the wrapper itself.
            AxTE3DWindow window = new AxTE3DWindow { BackColor = Color.Navy, Text = "Harbour" };

            Assert.Equal(Color.Navy, window.BackColor);
            Assert.Equal("Harbour", window.Text);
        }
    }
}
