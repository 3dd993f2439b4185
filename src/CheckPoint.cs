using UnityEngine;

public class CheckPoint : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public Sprite Checked;
    /// <summary>
    /// Only swaps the sprite; the respawn position itself is stored by Movment when it sees the
    /// ChekPoint tag.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            GetComponent<SpriteRenderer>().sprite = Checked;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
