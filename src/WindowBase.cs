using System.Collections.Generic;
using UnityEngine;

public class WindowBase : MonoBehaviour
{
    void OnEnable()
    {
        DoEnable();
        begin();
    }

    protected virtual void DoEnable()
    {
    }

    protected virtual void begin()
    {
        MaskWindow.UnlockUI();
    }

    public virtual void buttonEventBase(GameObject gameObj)
    {
    }

    // Closes this window; the window beneath it on the stack shows again.
    public void finishWindow()
    {
        List<WindowBase> windows = UiManager.Instance.windows;
        windows.Remove(this);
        gameObject.SetActive(false);
        if (windows.Count > 0)
        {
            windows[windows.Count - 1].gameObject.SetActive(true);
        }
    }

    public string Language(string key)
    {
        return LanguageConfigManager.Instance.getLanguage(key);
    }
}
