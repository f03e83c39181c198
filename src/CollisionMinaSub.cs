/*
 * When the submarine's trigger touches an object tagged "mine", it spawns the explosion and plays
 * its sound if sound is on. It then removes the submarine, stops the game through the static flag
 * and shows the final score.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollisionMinaSub : MonoBehaviour {

    public GameObject Explosive;

    public AudioClip soundExplossion;
    void OnTriggerEnter(Collider myTrigger)
    { 
        if(myTrigger.gameObject.tag == "mine")
        {
            Instantiate(Explosive, this.transform.position, this.transform.rotation);
            if (Parametrs.activeSound)
            {
                AudioSource.PlayClipAtPoint(soundExplossion, this.transform.position);
            }
            // Destroy takes effect at the end of the frame, so the lines below still run.
            Destroy(this.gameObject);
            Parametrs.activeGame = false;
            GameObject.Find("Parametrs").GetComponent<Parametrs>().totalScorePanel.SetActive(true);
            GameObject.Find("Score").SetActive(false);
            GameObject.Find("Parametrs").GetComponent<Parametrs>().totalScoreText.GetComponent<Text>().text = TextScore.count.ToString();
        }
    }
}
