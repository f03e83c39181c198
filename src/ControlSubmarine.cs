/*
 * Moves the submarine up and down with the arrow keys while the game is active, keeping its height
 * between -3.25 and 5 and tilting it as it moves. Update calls OnPress while either arrow is held;
 * otherwise it eases the tilt back to level. The tilt is kept in rotateZ and reapplied to the
 * transform.
 */
using UnityEngine;

public class ControlSubmarine : MonoBehaviour {

    private float speed = 5;
    private float move;
    private float rotateZ;

    private int count;


    public Touch touch;
    public Vector2 touchStart;
    public Vector2 touchMove;
    public Vector2 touchEnd;
    private bool flagMove;
    private bool flagTuchEnd = true;
    private float timer;


    void OnPress()
    {
        //Движения в зависимости от нажатий (ВЕРТИКАЛЬНОЕ)
        if (Input.GetKey(KeyCode.UpArrow))
        {

            // Speed 5 at 60 fps gives about 0.083 units per frame. Holding both keys runs both
            // blocks, so the moves cancel.
            move = speed * Time.deltaTime;
            // Tilt grows 0.5 degrees per frame and reaches the cap of 10 after 20 frames from
            // level.
            if (rotateZ < 10)
            {

                if (this.transform.position.y < 5)
                {
                    rotateZ += 0.5f;
                    this.transform.rotation = Quaternion.Euler(this.transform.rotation.x, this.transform.rotation.y, rotateZ);
                }
            }

            if (this.transform.position.y < 5)
            {
                // Clamps to the top: at y 4.95 with move 0.083 the sum passes 5, so the else
                // branch adds exactly 0.05.
                if (this.transform.position.y + move < 5)
                {
                    this.transform.position += new Vector3(0, move, 0);
                } else if (this.transform.position.y >= 0)
                {
                    this.transform.position += new Vector3(0, 5 - this.transform.position.y, 0);
                } else
                {
                    this.transform.position += new Vector3(0, -(5 - this.transform.position.y), 0);
                }
            }
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            move = speed * Time.deltaTime;
            // Downward tilt stops at -9, reached after 18 steps of 0.5.
            if (rotateZ > -9)
            {

                if (this.transform.position.y > -3.25)
                {
                    rotateZ -= 0.5f;
                    this.transform.rotation = Quaternion.Euler(this.transform.rotation.x, this.transform.rotation.y, rotateZ);
                }
            }


            if (this.transform.position.y > -3.25)
            {
                // Same clamp for the bottom edge; both else branches put the submarine exactly on
                // -3.25.
                if (this.transform.position.y - move > -3.25)
                {
                    this.transform.position -= new Vector3(0, move, 0);
                }
                else if (this.transform.position.y >= 0)
                {
                    this.transform.position += new Vector3(0, -3.25f - this.transform.position.y, 0);
                }
                else
                {
                    this.transform.position += new Vector3(0, -3.25f - this.transform.position.y, 0);
                }
            }
        }
    }


    void Update () {

        if (Parametrs.activeGame == true)
        {

            if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.DownArrow))
            {
                OnPress();
            }
            else
            {

                //Выравнивание подлодки (чтобы она не стояла криво)
                if (rotateZ > 0)
                {
                    // Leveling works per frame, not per second: from 0.5 the tilt goes to 0.3,
                    // then to 0.1, which is under 0.2 and snaps to 0.
                    rotateZ -= 0.2f;
                    if (rotateZ < 0.2)
                    {
                        rotateZ = 0;
                    }
                }
                else if (rotateZ < 0)
                {
                    rotateZ += 0.2f;
                    if (rotateZ > -0.2)
                    {
                        rotateZ = 0;
                    }
                }
                this.transform.rotation = Quaternion.Euler(this.transform.rotation.x, this.transform.rotation.y, rotateZ);
            }
        }
    }
}
