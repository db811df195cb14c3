using UnityEngine;

public class Pause : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Update()
    {
        if(Input.GetKeyDown("space")) 
        {
            // Freezes the game. Among these scripts, only CargarNivel restores timeScale.
            Time.timeScale = 0;
        }
        
    }
}
