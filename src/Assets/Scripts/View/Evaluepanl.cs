/*
 * Closes the bonus-word panel when a mouse press both starts and ends away from this object, so a
 * tap outside dismisses it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Evaluepanl : MonoBehaviour
{
    public Epanl e;
    private bool pressedOnPanel = false;

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Remembers where the press began, so that a drag starting on the panel and released
            // outside does not close it.
            pressedOnPanel = IsPointerOverGameObject(Input.mousePosition);
        }
        if (Input.GetMouseButtonUp(0))
        {
            if (!IsPointerOverGameObject(Input.mousePosition) && !pressedOnPanel)
            {
                e.dianji(false);
            }             
        }
    }
    //触摸点是否在UI元素上
    public bool IsPointerOverGameObject(Vector2 screenPosition)
    {
        //创建一个点击事件    
        PointerEventData eventDataCurrentPosition = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        //将点击位置的屏幕坐标赋值给点击事件    
        eventDataCurrentPosition.position = new Vector2(screenPosition.x, screenPosition.y); List<RaycastResult> results = new List<RaycastResult>();
        //向点击处发射射线    
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        // Only a hit on this exact GameObject counts; a result that is a child object does not
        // match.
        for (int i = 0; i < results.Count; i++)
        {
            if (results[i].gameObject == this.gameObject)
                return true;
        }
        return false;
    }
}
