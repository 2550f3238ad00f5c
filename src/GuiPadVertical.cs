/// <summary>
/// A GuiPad with nothing added; Build puts it on LeftPad.
/// </summary>
public class GuiPadVertical : GuiPad
{
}
