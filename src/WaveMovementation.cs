using UnityEngine;

public class WaveMovementation : MonoBehaviour
{
    public float velocity;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves along x at velocity units per second; AguaComportamento resets x to -1 on each
        // splash.
        transform.position = new Vector3(transform.position.x + velocity * Time.deltaTime, transform.position.y, transform.position.z);
    }
}
