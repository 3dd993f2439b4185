/*
 * Ends the stage when the player enters this trigger. It shows the player's Movment.Death count,
 * then after four seconds clears the label and loads the "meny" scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


using UnityEngine.UI;

public class Goal : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public Text endLable;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Death is the counter that Movment raises on each spike hit.
            endLable.text = ("Congratulations on completing stage one! You died " + collision.gameObject.GetComponent<Movment>().Death + " time(s)");
            StartCoroutine(HideAfter(4f));

        }

    }
    IEnumerator HideAfter(float sec)
    {
        yield return new WaitForSeconds(sec);
        endLable.text = ""; 
        // The scene load is delayed until after the message has stayed up for the full wait.
        SceneManager.LoadScene("meny");
    }
    void Update()
    {
        
    }
}
