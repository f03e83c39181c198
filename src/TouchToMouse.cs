using UnityEngine;

public class TouchToMouse : MonoBehaviour {

    void Update ()
    {
        //Тач для вебгл, смысла в этом нет, просто пусть будет
        foreach (Touch tc in Input.touches)
        {
            Ray rayMousePos = Camera.main.ScreenPointToRay(tc.position);
            RaycastHit _raycastHit;
            if (Physics.Raycast(rayMousePos, out _raycastHit) == false)
                continue;
            switch (tc.phase)
            {
                // Only the first frame of a touch sends OnMouseDown, so a held touch fires once.
                case TouchPhase.Began:
                    _raycastHit.transform.gameObject.SendMessage("OnMouseDown");
                    break;
            }
        }
    }
}
