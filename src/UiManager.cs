/*
 * Singleton through which PlayerStat updates the score text and the time bar each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UiManager : MonoBehaviour
{
    public static UiManager instance;
    public GameObject timeBar;
    public Text score;
    // Start is called before the first frame update
    void Start()
    {
        if(instance == null)
        {
            instance = this;
        }
    }

    public void ChangeScore(int value)
    {
        score.text = value.ToString();
    }

    public void ChangeTimeBar(float newValue)
    {
        // Image fillAmount uses the 0 to 1 range, the same scale as playerTime.
        timeBar.GetComponent<Image>().fillAmount = newValue;
    }

}
