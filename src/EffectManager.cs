/*
 * Loads the object at path from Resources and parents it under the given transform.
 */
using UnityEngine;

public class EffectManager
{
    public static EffectManager Instance = new EffectManager();

    public GameObject CreateEffectCtrlByCache(Transform parent, string path)
    {
        GameObject effect = Resources.Load<GameObject>(path);
        effect.transform.parent = parent;
        return effect;
    }
}
