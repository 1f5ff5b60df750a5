/*
 * Bullet logic run on its first trigger contact. Outside level 7 an opponent hit destroys that
 * opponent and lowers the shared car count; on level 7 hits drain the static monster health and
 * finish the level once it is spent. The bullet destroys itself on that contact whatever it hit.
 */
using UnityEngine;

public class flyingCarBullet : MonoBehaviour {
    public GameObject explosion;
	// Use this for initialization
	bool hit;
	void Start () {
        hit = false;	
	}
	void Update ()
    {
	}
    void dstry()
    {
    }
    void OnTriggerEnter(Collider other)
    {
        // Destroy only takes effect at the end of the frame, so this flag keeps a second trigger
        // before then from being handled.
        if(!hit)
        {
            if (other.gameObject.tag == "opponentCollider" && MenuController.levelNo != 7)
            {
                Instantiate(explosion, transform.position, Quaternion.identity);
                Destroy(other.gameObject.transform.parent.gameObject);
                print("flyingCar");
                gamePlayController.noOfCars -= 1;
                if (gamePlayController.noOfCars <= 0)
                {
                    gamePlayController.isLevelComplete = true;
                }
                hit = true;
            }
            // On level 7 each hit on the monster takes 20 from the shared health, so 100 falls
            // through 80, 60, 40 and 20 to 0 in five hits.
            if(MenuController.levelNo == 7 && other.gameObject.tag == "opponentCollider")
            {
                if (monsterHealth.health > 0)
                {
                    monsterHealth.health -= 20;
                    hit = true;
                }
                else
                {
                    // With health already at 0, the next hit, the sixth from 100, blows up and
                    // removes the monster.
                    Instantiate(explosion, transform.position, Quaternion.identity);
                    if (other.gameObject.tag == "opponentCollider")
                    {
                        hit = true;
                        Destroy(other.gameObject.transform.parent.gameObject);
                        gamePlayController.isLevelComplete = true;
                    }
                }
            }
            
            Destroy(gameObject);
            
        }
        
    }
}
