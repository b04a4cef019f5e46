using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Sits on the UI root; every window is one of its children. windows is the stack of open windows.
public class UiManager : MonoBehaviour
{
    public static UiManager Instance;
    public BackGroundWindow backGroundWindow;
    public List<WindowBase> windows = new List<WindowBase>();

    void Awake()
    {
        Instance = this;
    }

    // Hides the open windows, then shows T.
    public void openWindow<T>(CallBack<T> callback) where T : WindowBase
    {
        foreach (WindowBase window in windows)
        {
            window.gameObject.SetActive(false);
        }
        openDialogWindow(callback);
    }

    // Shows T over the open windows.
    public void openDialogWindow<T>(CallBack<T> callback) where T : WindowBase
    {
        T window = GetComponentInChildren<T>(true);
        windows.Remove(window);
        windows.Add(window);
        window.gameObject.SetActive(true);
        if (callback != null)
        {
            callback(window);
        }
    }

    public T getWindow<T>() where T : WindowBase
    {
        return windows.OfType<T>().FirstOrDefault();
    }

    public void BackToWindow<T>() where T : WindowBase
    {
        while (!(windows[windows.Count - 1] is T))
        {
            windows[windows.Count - 1].finishWindow();
        }
    }

    public void createMessageLintWindow(string text)
    {
        openDialogWindow<MessageLineWindow>((win) =>
        {
            win.Initialize(text);
        });
    }
}
