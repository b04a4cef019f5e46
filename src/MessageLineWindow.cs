using System.Collections;
using UnityEngine;

// A line of text that closes itself after 2 s.
public class MessageLineWindow : WindowBase
{
    public UILabel messageLabel;

    public void Initialize(string text)
    {
        messageLabel.text = text;
        StartCoroutine(close());
    }

    IEnumerator close()
    {
        yield return new WaitForSeconds(2);
        finishWindow();
    }
}
