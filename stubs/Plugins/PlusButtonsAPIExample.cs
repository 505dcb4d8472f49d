// Stand-in for the cross-promotion buttons plugin: its instance always exists, and HideButtons
// hides the buttons. Not the plugin's code.
public class PlusButtonsAPIExample
{
    public static readonly PlusButtonsAPIExample mee = new PlusButtonsAPIExample();
    public bool buttonsShown = true;
    public void HideButtons() => buttonsShown = false;
}
