/*
 * Trigger on this object that ends the level: the player reaching it completes the level, except
 * on level 5 where all rings must be passed first, and an opponent reaching it before the level is
 * complete ends the game.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;

public class leveCompleteTrigger : MonoBehaviour {

    // Use this for initialization
    AeroplaneController ac;
	void Start () 
    {
       
        ac = GetComponent<AeroplaneController>();
      
    }
	
	// Update is called once per frame
	void Update () 
    {

	}

    void OnTriggerEnter(Collider other)
    {
      
       
            if (other.gameObject.tag == "Player" && !gamePlayController.isGameOver)
            {
                print("isLevelComplete ");
                if (MenuController.levelNo != 5)
                    gamePlayController.isLevelComplete = true;
                else if (MenuController.levelNo == 5 && gamePlayController.totalRingsToPass <= 0)
                    gamePlayController.isLevelComplete = true;
                else
                {
                    // Arriving on level 5 with rings still left counts as failure, not completion.
                    gamePlayController.isGameOver = true;
                    gamePlayController.isTaskComplete = false; 
                }


            }
            else if (other.gameObject.tag == "opponentCollider" && !gamePlayController.isLevelComplete)
            {

                print("isGameOver");
                gamePlayController.isGameOver = true;
            }
        
    }
}
