/// <summary>
/// A GuiPad with nothing added; Build puts it on BreakButton.
/// </summary>
public class GuiButton : GuiPad
{
}
