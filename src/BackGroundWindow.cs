/// <summary>
/// The background window; switchBackGround loads texture/backGround/NAME into its background
/// texture.
/// </summary>
public class BackGroundWindow : WindowBase
{
    public UITexture background;

    public void switchBackGround(string name)
    {
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/backGround/" + name, background);
    }
}
