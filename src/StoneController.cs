/*
 * Controls a stone that stays kinematic until Space or a new single touch drops it; after it
 * leaves the view it waits 0.2 seconds, asks Spawner for a new stone and destroys itself. It also
 * restarts on R while the lose screen is shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StoneController : MonoBehaviour
{
    Rigidbody2D rb;
    public GameObject boia;
    Rigidbody2D boiaRb;
    bool touch;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        boiaRb = boia.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        Drop();
        RestartR();

        if (Input.GetKeyDown(KeyCode.P))
        {
            Debug.Log("P");
            boiaRb.velocity = new Vector2(0, 20);
        }
    }

    void Drop()
    {
        // A touch counts only with exactly one finger in its Began phase, so held or multi-finger
        // touches don't drop the stone.
        if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began) touch = true;
        else touch = false;

        if (Input.GetKeyDown(KeyCode.Space) || touch)
        {
            rb.isKinematic = false;
        }
    }

    void RestartR()
    {
        if(Input.GetKeyDown(KeyCode.R) && GameManager.instance.loseScreen.activeSelf)
        {
            GameManager.instance.restartButton.RestartGame();
        }
    }

    private void OnBecameInvisible()
    {
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.2f);
        Spawner.instance.PushStone();
        Destroy(gameObject);
    }
}
