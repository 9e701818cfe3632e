/*
 * Tests the logger wrapper without an attached control. A notification fed to the event sink must
 * reach OnNotify handlers with the wrapper as sender. Calling a control member before attachment
 * must throw InvalidActiveXStateException.
 */
using System.Windows.Forms;
using AxSLLogger;
using Xunit;
using Logger = AxSLLogger.AxSLLogger;

namespace ThreeDML.Tests
{
    // The control never attaches under Mono, so its events come in through the sink.
    public class LoggerControlTests
    {
        [Fact]
        public void NotificationReachesOnNotifyWithTheWrapperAsSender()
        {
            Logger logger = new Logger();
            object sender = null;
            string message = null;
            logger.OnNotify += (s, e) => { sender = s; message = e.im_sMsg; };

            // Calls the sink directly, the way the control would report a message.
            new AxSLLoggerEventMulticaster(logger).OnNotify("tile 12 written");

            Assert.Same(logger, sender);
            Assert.Equal("tile 12 written", message);
        }

        [Fact]
        public void MemberBeforeAttachThrows()
        {
            Assert.Throws<AxHost.InvalidActiveXStateException>(() => new Logger().StartLogging());
        }
    }
}
