/*
 * Spawns a mine under the game object every endTimer seconds while the game is active, and
 * shortens that interval every 30 seconds.
 */
using UnityEngine;

public class CreateMine : MonoBehaviour {

    public GameObject game;

    public GameObject mine;

    private float minePositionY;
    private float timer;

    public float createSpeed;
    public float tempTimer;

    public float endTimer = 4;

	void Update () {
        if(Parametrs.activeGame == true)
        {
            timer += Time.deltaTime;

            if(timer >= endTimer)
            {
                GameObject mine = Instantiate(this.mine);
                mine.transform.parent = game.transform;
                //Задаем позицию для спауна
                minePositionY = UnityEngine.Random.Range(-3f, 5);
                mine.transform.position = new Vector3(this.transform.position.x, minePositionY, this.transform.position.z);
                timer = 0;
            }

            // The interval drops by one second per 30 seconds, from 4 to 3 to 2 to 1, then by
            // 0.15, from 1 to 0.85 to 0.70, where the 0.71 check stops it.
            if (endTimer > 1)
            {
                tempTimer += Time.deltaTime;

                if (tempTimer >= 30)
                {
                    endTimer--;
                    tempTimer = 0;
                }
            } else
            {
                tempTimer += Time.deltaTime;

                if (tempTimer >= 30 && endTimer >= 0.71)
                {
                    endTimer -= 0.15f;
                    tempTimer = 0;
                }
            }

        }
    }
}
