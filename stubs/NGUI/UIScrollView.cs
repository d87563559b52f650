// Stand-in for NGUI (not available here): a scroll view the host drags with DragTo.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public delegate void OnDragNotification();

    public OnDragNotification onDragStarted;
    public OnDragNotification onStoppedMoving;

    public UIPanel panel
    {
        get { return GetComponent<UIPanel>(); }
    }

    /// <summary>
    /// Host call: drags the view to a local position and lets it stop there, firing both notifications.
    /// </summary>
    public void DragTo(Vector3 localPosition)
    {
        if (onDragStarted != null)
        {
            onDragStarted();
        }
        transform.localPosition = localPosition;
        if (panel != null)
        {
            panel.clipOffset = new Vector2(-localPosition.x, -localPosition.y);
        }
        if (onStoppedMoving != null)
        {
            onStoppedMoving();
        }
    }
}
