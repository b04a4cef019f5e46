// Drives the host's scene on the tests' save, as the commands typed into the host do.
public static class Host
{
    // A new scene, logged in from the save, then the commands.
    public static void start(params string[] commands)
    {
        Program.start("save.txt");
        run(commands);
    }

    public static void run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.execute(command);
        }
    }

    public static InlayCardBookWindow book()
    {
        return UiManager.Instance.getWindow<InlayCardBookWindow>();
    }

    public static Card card(string uid)
    {
        return StorageManagerment.Instance.getRole(uid);
    }

    public static string message()
    {
        return UiManager.Instance.getWindow<MessageLineWindow>().messageLabel.text;
    }
}
