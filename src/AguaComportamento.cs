/*
 * Reacts to colliders crossing this water trigger: one whose name contains Pedra launches the boia
 * upward with two sounds, and the boia leaving marks it out and ends its invincibility in
 * PlayerStat.
 */
using UnityEngine;

public class AguaComportamento : MonoBehaviour
{
    public GameObject boia;
    public AudioSource boiaUp;
    public AudioSource waterSplash;
    public GameObject wave;

    Rigidbody2D rb;
    
    // Start is called before the first frame update
    void Start()
    {
        rb = boia.GetComponent<Rigidbody2D>();    
    }

    private void OnTriggerEnter2D(Collider2D c)
    {
        if (c.name.Contains("Pedra"))
        {
            // Resets the wave to x = -1, keeping its height and depth.
            wave.transform.position = new Vector3(-1, wave.transform.position.y, wave.transform.position.z);
            rb.AddForce(new Vector2(0, 1300));
            boiaUp.Play();
            waterSplash.Play();

            // Turns on the colliding object's gravity and zeroes its velocity, so it falls from
            // rest.
            c.GetComponent<Rigidbody2D>().gravityScale = 1;
            c.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        }
    }

    private void OnTriggerExit2D(Collider2D c)
    {
        if(c.name == "Boia")
        {
            PlayerStat.instance.boiaSaiu = true;
            PlayerStat.instance.invencible = false;
        }
    }

}
