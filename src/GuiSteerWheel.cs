/// <summary>
/// A GuiPad with nothing added; Build puts it on SteerPad.
/// </summary>
public class GuiSteerWheel : GuiPad
{
}
