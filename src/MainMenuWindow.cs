public class MainMenuWindow : WindowBase
{
    public enum State
    {
        FUBEN
    }

    public State state;

    // Opens the main menu on the given tab.
    public static void initTopFuben(State state)
    {
        UiManager.Instance.openWindow<MainMenuWindow>((win) =>
        {
            win.state = state;
        });
    }
}
