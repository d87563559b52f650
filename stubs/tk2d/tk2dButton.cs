// Stand-in for 2D Toolkit (not available here): a button that fires ButtonDownEvent when the host taps it with OnClick.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
    public delegate void ButtonHandlerDelegate(tk2dButton source);

    public event ButtonHandlerDelegate ButtonDownEvent;

    void OnClick()
    {
        if (ButtonDownEvent != null)
        {
            ButtonDownEvent(this);
        }
    }
}
