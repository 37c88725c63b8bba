/*
 * Hides the lose screen and reloads the scene named Principal to start over.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{

    public void RestartGame()
    {
        GameManager.instance.loseScreen.SetActive(false);
        SceneManager.LoadScene("Principal");
    }

}
