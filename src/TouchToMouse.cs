/*
 * Turns each new touch into an OnMouseDown message on whatever the main camera's ray hits first;
 * touches that hit nothing are skipped.
 */
using UnityEngine;

public class TouchToMouse : MonoBehaviour {

    void Update ()
    {
        //Тач для вебгл, смысла в этом нет, просто пусть будет
        foreach (Touch tc in Input.touches)
        {
            Ray rayTouchPos = Camera.main.ScreenPointToRay(tc.position);
            RaycastHit raycastHit;
            if (Physics.Raycast(rayTouchPos, out raycastHit) == false)
                continue;
            switch (tc.phase)
            {
                case TouchPhase.Began:
                    // SendMessage requires a receiver by default, so a hit object without
                    // OnMouseDown logs an error.
                    raycastHit.transform.gameObject.SendMessage("OnMouseDown");
                    break;
            }
        }
    }
}
