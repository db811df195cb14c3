using UnityEngine;
using UnityEngine.UI;


public class ContadorPuntos : MonoBehaviour
{
    public Text countText;
    int count;

    // Start is called before the first frame update
    void Start()
    {
        count = 0;
        // The label shows 0 before any pickup.
        SetCountText();                
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Deactivating the pickup stops it from triggering, so it counts once.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Puntos") )
        {
            other.gameObject.SetActive(false);
            count += 1;
            SetCountText();                    
        }        
    }

    void SetCountText()
    {
        countText.text = " " + count.ToString();
    }
}
