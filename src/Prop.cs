/// <summary>
/// A prop's sid and count; the icon and quality are read again from the prop table row on every
/// call.
/// </summary>
public class Prop
{
    public int sid;
    public int num;

    public Prop(int sid, int num)
    {
        this.sid = sid;
        this.num = num;
    }

    public int getIconId()
    {
        return PropSampleManager.Instance.getPropSampleBySid(sid).iconId;
    }

    public int getQualityId()
    {
        return PropSampleManager.Instance.getPropSampleBySid(sid).qualityId;
    }
}
