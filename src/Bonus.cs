/*
 * Pickup that starts the GameManager bonus and hides itself when the boia touches it.
 */
using UnityEngine;

public class Bonus : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D c)
    {
        if(c.name == "Boia")
        {
            GameManager.instance.OnBonus();
            gameObject.SetActive(false);
        }
    }

}
