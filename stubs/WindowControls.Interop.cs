// Stand-in for the 3D window control's type library: the interfaces that the 3D window, 3D window
// Ex and information window wrappers cast the controls to and sink their events with, holding only
// the members the wrappers call. Colours are OLE colours (uint). The controls themselves are
// ActiveX hosts that do not exist here (no COM under Mono), so nothing implements these.
namespace TerraExplorerX
{
    public interface ITE3DWindow
    {
        int TakeControlOfKeyboardAccelerators { get; set; }
        uint BackColor { get; set; }
        int BorderStyle { get; set; }
        uint ForeColor { get; set; }
        string Text { get; set; }
        string Caption { get; set; }
    }

    public interface _ITE3DWindowEvents
    {
        void OnKeyboardMessage(int message, int keyCode, int keyData, ref object pbHandled);
    }

    public interface ITE3DWindowEx
    {
        uint BackColor { get; set; }
        int BorderStyle { get; set; }
        string Text { get; set; }
        string Caption { get; set; }
        object CreateInstance(string progID);
    }

    public interface _ITE3DWindowExEvents
    {
    }

    public interface ITEInformationWindow
    {
        uint BackColor { get; set; }
        int BorderStyle { get; set; }
        uint ForeColor { get; set; }
        string Text { get; set; }
    }
}
