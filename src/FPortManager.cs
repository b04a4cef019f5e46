using System;

// Hands out the ports that talk to the server, by type or by class name.
public class FPortManager
{
    public static FPortManager Instance = new FPortManager();

    public T getFPort<T>() where T : new()
    {
        return new T();
    }

    public object getFPort(string name)
    {
        return Activator.CreateInstance(Type.GetType(name));
    }
}
