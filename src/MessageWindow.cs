/*
 * A dialog with one or two buttons. initWindow sets the texts and shows button2 only when buttons
 * is 2. A click closes the window first, unlocks the UI unless dialogCloseUnlockUI is false, then
 * calls back with 1 for button1 and 2 for any other button.
 */
using UnityEngine;

public class MessageWindow : WindowBase
{
    public ButtonBase button1;
    public ButtonBase button2;
    public UILabel messageLabel;
    public bool dialogCloseUnlockUI = true;
    CallBack<MessageHandle> callback;

    public void initWindow(int buttons, string text1, string text2, string message, CallBack<MessageHandle> callback)
    {
        button1.textLabel.text = text1;
        button2.textLabel.text = text2;
        button2.gameObject.SetActive(buttons == 2);
        messageLabel.text = message;
        this.callback = callback;
    }

    public override void buttonEventBase(GameObject gameObj)
    {
        finishWindow();
        if (dialogCloseUnlockUI)
        {
            MaskWindow.UnlockUI();
        }
        callback(new MessageHandle { buttonID = gameObj.name == "button1" ? 1 : 2 });
    }
}
