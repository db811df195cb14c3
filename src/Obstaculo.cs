/*
 * Subtracts damage from the health of a Player-tagged collider entering this trigger and logs the
 * result.
 */
using UnityEngine;

public class Obstaculo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public int damage = 1;

        void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            // Needs a PlayerMove1 on the player, which ends the game once health drops to zero.
            other.GetComponent<PlayerMove1>().health -= damage;  
            Debug.Log(other.GetComponent<PlayerMove1>().health);
            Debug.Log(other.name);
            Debug.Log(this.name);


        }
    }
}
