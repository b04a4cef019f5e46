// Stand-in for the NGUI kit: not NGUI, only the widgets and members that this project calls, as
// plain MonoBehaviours that keep their values so that the host can print them.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}

public class UIGrid : MonoBehaviour
{
    public float cellWidth;
}

public class TweenPosition : MonoBehaviour
{
    public float duration = 1;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    void OnEnable()
    {
        StartCoroutine(play());
    }

    IEnumerator play()
    {
        yield return new WaitForSeconds(duration);
        EventDelegate.Execute(onFinished);
    }
}

public class EventDelegate
{
    public delegate void Callback();
    Callback callback;

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        list.Add(new EventDelegate { callback = callback });
    }

    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate item in list.ToArray())
        {
            item.callback();
        }
    }
}
