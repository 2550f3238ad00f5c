/// <summary>
/// A GuiPad with nothing added; Build puts it on RightPad.
/// </summary>
public class GuiPadHorizontale : GuiPad
{
}
