/*
 * UI drag handler that moves the object to the mouse during a drag and exposes it in the static
 * itemBeingDragged until the drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class dragObject : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private Vector3 startPosition;
    private Transform startParent;
    /// <summary>
    /// Shared by all instances; set at drag start and cleared at drag end.
    /// </summary>
    public static GameObject itemBeingDragged;

    public void OnBeginDrag(PointerEventData eventData)
    {
        itemBeingDragged = gameObject;
        startPosition = transform.position;
        startParent = transform.parent;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // Input.mousePosition is in screen pixels.
        transform.position = Input.mousePosition;
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        itemBeingDragged = null;
    }
}
