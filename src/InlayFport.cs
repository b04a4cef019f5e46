// Puts a card into a main card's inlay slot, or with uid "0" empties it; calls back with the server's answer.
public class InlayFport
{
    public void access(string mainCardUid, string inlayCardUid, int index, CallBack<bool> callback)
    {
        callback(GameServer.inlay(mainCardUid, inlayCardUid, index));
    }
}
