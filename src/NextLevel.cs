/*
 * Trigger that, when the boia enters, sets invincibility, levels up through GameManager and
 * destroys its parent object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextLevel : MonoBehaviour
{
    MovimentacaoPlataforma mv;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D c)
    {
        if(c.name == "Boia")
        {
            PlayerStat.instance.invencible = true;
            GameManager.instance.LevelUp();
            Destroy(transform.parent.gameObject);
        }
    }
}
