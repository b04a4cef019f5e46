using UnityEngine;

public class EffectManager
{
    public static EffectManager Instance = new EffectManager();

    public void CreateEffectCtrlByCache(Transform parent, string path)
    {
        Resources.Load<GameObject>(path).transform.parent = parent;
    }
}
