using UnityEngine;

public class WaterMovementation : MonoBehaviour
{
    public float velocity;
    float senx;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (senx == 1) senx = 0;

        // Each frame moves velocity units along the direction given by the sine and cosine of
        // senx, in radians.
        transform.position = new Vector3(transform.position.x + velocity * Mathf.Sin(senx), transform.position.y + velocity * Mathf.Cos(senx), transform.position.z);
        senx += Time.deltaTime;
    }
}
