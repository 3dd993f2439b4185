/*
 * Physically blocks the player with a collision. If the player's Dogmoved flag is set, contact
 * hides the sprite and deactivates this object so the path opens. Otherwise contact shows a
 * message in leaving that a coroutine clears after four seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class obsticale : MonoBehaviour
{
    // Start is called before the first frame update
    public Text leaving;
    void Start()
    {
        
    }


    private void OnCollisionEnter2D(Collision2D collision)
    {
        
        
        if (collision.collider.gameObject.tag == "Player" && collision.collider.gameObject.GetComponent<Movment>().Dogmoved)
        {
            this.gameObject.GetComponent<SpriteRenderer>().sprite = null;
            // Once inactive, the object no longer collides, so the block is removed for good.
            this.gameObject.SetActive(false);
        }
       
        // This is the case before the dog has been met, so the player stays blocked and sees the
        // message.
        if (collision.collider.gameObject.tag == "Player" && collision.collider.gameObject.GetComponent<Movment>().Dogmoved == false)
        {
         
            leaving.text = "Now that you have left, do you think annyone will miss you? soon you will be a distant memory to everyone!";
            StartCoroutine(HideAfter(4f));




        }
    }
    IEnumerator HideAfter(float sec)
    {
        yield return new WaitForSeconds(sec);
        leaving.text = "";
    }
    // Update is called once per frame

    void Update()
    {

    }
}
