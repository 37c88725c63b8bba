using UnityEngine;

public class MovimentacaoPlataforma : MonoBehaviour
{
    public float velocidade;
    public float x;
    Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Zero speed leaves the body's velocity alone; Spawner assigns speeds of 3, 4 or 5.
        if (velocidade != 0)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(velocidade, 0);
        }
    }

    private void OnBecameInvisible()
    {
        // Wraps to x once off screen, keeping height, so the platform loops.
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
    }

}
