// Stand-in for Unity's pointer events: the host calls a button's handlers when it is pressed or released.
namespace UnityEngine.EventSystems;

public class PointerEventData
{
}

public interface IPointerDownHandler
{
    void OnPointerDown(PointerEventData eventData);
}

public interface IPointerUpHandler
{
    void OnPointerUp(PointerEventData eventData);
}
