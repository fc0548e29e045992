/*
 * EntryStyle values are distinct powers of two, so they combine as flags; e.g. TreeConstant | Form
 * = 5.
 */
namespace TallaVel.Common.Lib
{
    public enum EntryStyle
    {
        Form = 1,
        ModalWindows = 2,
        TreeConstant = 4
    }

    public enum ClickStyle
    {
        DrillDown = 1
    }

    public enum DataMode
    {
        New = 1
    }
}
