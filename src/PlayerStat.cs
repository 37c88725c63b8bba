/*
 * Singleton holding time, score and flags; each frame it drains playerTime, reports death below
 * zero, caps it at 1 and sends both values to the UI.
 */
using UnityEngine;

public class PlayerStat : MonoBehaviour
{
    public static PlayerStat instance;

    public float playerTime;
    public float decreaseVelocity;
    public bool boiaSaiu;
    public bool invencible;
    public int score;

    // Start is called before the first frame update
    void Start()
    {
        if(instance == null) instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        DecreaseTime();
        if(playerTime < 0)
        {
            GameManager.instance.OnDead();
        }

        if (playerTime > 1)
            playerTime = 1;

        UiManager.instance.ChangeScore(score);
    }

    void DecreaseTime()
    {
        // With decreaseVelocity 10, time falls 0.1 per second, so a full 1 lasts 10 seconds.
        playerTime = playerTime - (decreaseVelocity * Time.deltaTime) / 100;
        UiManager.instance.ChangeTimeBar(playerTime);
    }

}
