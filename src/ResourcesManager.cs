/*
 * Loads a texture from Resources at path and assigns it to the given UITexture.
 */
using UnityEngine;

public class ResourcesManager
{
    public static ResourcesManager Instance = new ResourcesManager();

    public void LoadAssetBundleTexture(string path, UITexture texture)
    {
        texture.mainTexture = Resources.Load<Texture>(path);
    }
}
