/*
 * Singleton that GameManager calls to create the next platform pattern and StoneController calls
 * to replace a stone.
 */
using UnityEngine;

public class Spawner : MonoBehaviour
{
    public static Spawner instance;
    public GameObject[] patternList;
    public GameObject pedra;

    // Start is called before the first frame update
    void Start()
    {
        if (instance == null) instance = this;
    }

    public void PushPattern()
    {
        // Index 0 is placed at x = -4 and index 1 at x = -8, each at a random height between 0.5
        // and 3.
        int rdn = Random.Range(0, patternList.Length);
        GameObject pattern = null;
        if(rdn == 0)
         pattern = Instantiate(patternList[rdn], new Vector3(-4.0f, Random.Range(0.5f, 3.0f), 0), Quaternion.identity);
        else if(rdn == 1)
        {
            pattern = Instantiate(patternList[rdn], new Vector3(-8, Random.Range(0.5f, 3.0f), 0), Quaternion.identity);
        }

        MovimentacaoPlataforma[] mp = pattern.GetComponentsInChildren<MovimentacaoPlataforma>();
        foreach(MovimentacaoPlataforma mpObj in mp)
            mpObj.velocidade = Random.Range(3, 6);

        GameManager.instance.plataforma = pattern;
    }

    public void PushStone()
    {
        GameObject stone = Instantiate(pedra, new Vector3(-1.74f, 0, 0), Quaternion.identity);
        // Kinematic holds the new stone in place until StoneController's Drop releases it.
        stone.GetComponent<Rigidbody2D>().isKinematic = true;
    }

    
}
