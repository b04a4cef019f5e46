using UnityEngine;

public class ButtonBase : MonoBehaviour
{
    public UILabel textLabel;

    // The click, as NGUI sends it: ignored while the UI is locked, else it locks the UI and hands the
    // button to its window.
    public void OnClick()
    {
        if (MaskWindow.locked)
        {
            return;
        }
        MaskWindow.LockUI();
        GetComponentInParent<WindowBase>().buttonEventBase(gameObject);
    }
}
