public class PropManagerment
{
    public static PropManagerment Instance = new PropManagerment();

    public Prop createProp(int sid)
    {
        return new Prop(sid, 0);
    }

    // Asks the server, takes the pills it used out of storage, and calls back with their number.
    public void useProp(Prop prop, int num, string cardUid, CallBack<int> callback)
    {
        int used = GameServer.useProp(prop.sid, num, cardUid);
        prop.num -= used;
        callback(used);
    }
}
