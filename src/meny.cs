/*
 * Button handlers that either load the "gamjam" scene or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class meny : MonoBehaviour
{
  public  void startGame()
    {
        SceneManager.LoadScene("gamjam");

    }
   public void quitGame()
    {
        Application.Quit();
    }
  
}
