/*
 * Hides its own sprite at start and reveals it when the player enters its trigger, but only after
 * the player's Movment.Dogmoved flag is set. On reveal it writes a line into the assigned Text and
 * clears it four seconds later through a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Bork : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }
    public Text BORK;
    private void OnTriggerEnter2D(Collider2D collision)
    {   


        // Both checks must pass, so touching this before meeting the dog does nothing and the
        // sprite stays hidden.
        if (collision.gameObject.tag == "Player" && collision.gameObject.GetComponent<Movment>().Dogmoved)
        {
            this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            BORK.text = "There will always be someone waiting for you when you come home again, I'll scare the shadow away";
            StartCoroutine(HideAfter(4f));
           

        }

    }
    /// <summary>
    /// Waits the given seconds and then empties the text.
    /// </summary>
    IEnumerator HideAfter(float sec)
    {
        yield return new WaitForSeconds(sec);
        BORK.text = "";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
