/*
 * Counts the rings the plane flies through: each ring-tagged trigger lowers the shared counter,
 * turns green and loses its collider so it counts once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class aeroplaneTrigging : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "ring")
        {
            gamePlayController.totalRingsToPass--;
            // Reaching zero completes the level, except on level 5.
            if (gamePlayController.totalRingsToPass <= 0 &&MenuController.levelNo != 5)
            {
                gamePlayController.isLevelComplete = true;       
            }
            other.gameObject.GetComponent<Renderer>().material.color = Color.green;
            other.gameObject.GetComponent<Collider>().enabled = false;
        }
    }


}
