// Stand-in for the logger control's type library: the interfaces that AxSLLogger casts the
// control to and sinks its events with, holding only the members the wrapper calls. The control
// itself is an ActiveX host that does not exist here (no COM under Mono), so nothing implements
// _DSLLogger.
namespace SLLogger
{
    public interface _DSLLogger
    {
        uint NumErrors { get; set; }
        uint NumWarnings { get; set; }
        uint NumMessages { get; set; }
        void AboutBox();
        void ChangeSeverity(int iSeverity);
        void ChangeLogId(long iId);
        void OnShowVisualizer();
        void ShowMessages(int bShow);
        void ShowErrors(int bShow);
        void ShowWarnings(int bShow);
        void ClearLog();
        void StopLogging();
        void StartLogging();
    }

    public interface _DSLLoggerEvents
    {
        void OnNotify(string im_sMsg);
    }
}
