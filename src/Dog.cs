/*
 * Sets the player's Dogmoved flag when the player enters this trigger, which unlocks the Bork
 * reveal and obstacle removal. It also shows a message in bestFrind that a coroutine clears after
 * four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Dog : MonoBehaviour
{
    public Text bestFrind;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // The flag stays set on the player, so its effects last after leaving the trigger.
            collision.gameObject.GetComponent<Movment>().Dogmoved = true;
            bestFrind.text = "I will Always remember you, I am Dog, I wait for you to come home";
            StartCoroutine(HideAfter(4f));
        }
    }
    IEnumerator HideAfter(float sec)
    {
        yield return new WaitForSeconds(sec);
        bestFrind.text = "";
    }
    void Update()
    {
        
    }
}
