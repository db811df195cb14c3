using UnityEngine;

public class LevelMgr : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void CargarNivel(string pNombreNivel)
    {

        // Restores normal time, because timeScale stays at 0 across scene loads.
        Time.timeScale = 1;
        UnityEngine.SceneManagement.SceneManager.LoadScene(pNombreNivel);

        
    }

}
