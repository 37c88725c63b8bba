/*
 * Singleton that other scripts reach through instance to play sounds, show the lose screen, run
 * the timed score multiplier and advance levels. LevelUp adds time and multiplied score to
 * PlayerStat and asks Spawner for the next pattern.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public AudioSource bonusAudio;
    public AudioSource nextLevelAudio;
    public AudioSource loseAudio;

    public GameObject b;
    public GameObject loseScreen;
    public Restart restartButton;
    public GameObject plataforma;
    public GameObject star;
 
    Rigidbody2D rb;
    public int onBonus = 1;
    bool plataformaDown;

    // Start is called before the first frame update
    void Start()
    {
        if (instance == null)
        {
            instance = this;
        }
        rb = plataforma.GetComponent<Rigidbody2D>();
    }

    public void OnBonus()
    {
        bonusAudio.Play();
        onBonus = 3;
        b.SetActive(true);
        // Stops a running BonusTime, so a second pickup restarts the full 10 seconds instead of
        // ending at the first timer.
        StopAllCoroutines();
        StartCoroutine(BonusTime());
    }

    public void OnDead()
    {
        if (!loseScreen.activeSelf)
        {
            loseAudio.Play();
            loseScreen.SetActive(true);
        }
    }

    public void LevelUp()
    {
        nextLevelAudio.Play();
        // Range(0, 100) yields 0 to 99, so values 81 to 99 show the star, about 19 in 100
        // level-ups.
        if(Random.Range(0, 100) > 80)
        {
            if (!star.activeSelf) 
                star.SetActive(true);
        }
        PlayerStat.instance.playerTime += 0.25f;
        PlayerStat.instance.score += 1 * onBonus;
        Spawner.instance.PushPattern();
    }

    IEnumerator BonusTime()
    {
        yield return new WaitForSeconds(10);
        b.SetActive(false);
        onBonus = 1;
    }
}
