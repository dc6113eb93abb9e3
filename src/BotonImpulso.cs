/*
 * Tracks whether the on-screen thrust button is held: pressing sets Pressed, releasing clears it,
 * and ControlMovimiento reads it each frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BotonImpulso : MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    [HideInInspector]
    public bool Pressed;

    void Start()
    {
        
    }

     void Update()
     { 
        
     }

    public void OnPointerDown(PointerEventData eventData)
    {
        Pressed = true;   
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Pressed = false;  
    }
    

}
