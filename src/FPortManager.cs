// Hands out the ports that talk to the server, by type.
public class FPortManager
{
    public static FPortManager Instance = new FPortManager();

    public T getFPort<T>() where T : new()
    {
        return new T();
    }
}
