using UnityEngine.UI;
using UnityEngine;

public class PlayerMove1 : MonoBehaviour
{
    /// <summary>
    /// Each key moves two lanes, so only lanes 0, 2 and 4 are reached, at x = -2, 0 and 2.
    /// </summary>
    private int currentLane = 2; //Lane actual
    Rigidbody rb;
    Vector3 verticalTargetPosition; //Donde quiero estar para cambiar de lane
    public int health = 1;
    public float laneSpeed;
    bool jumping = false;
    float jumpStart;
    bool jumpTop = false;
    public float jumpHeight;
    public float jumpSpeed;
    float jumpY;
    public GameObject cv;
    bool leftDown, rightDown, upDown;

    // Start is called before the first frame update
    void Start()
    {
        // The CV panel must be active at start, since FindGameObjectWithTag skips inactive
        // objects. It stays hidden until health runs out.
        cv = GameObject.FindGameObjectWithTag("CV");
        cv.SetActive(false);
        jumpY = 0;
        jumpTop = false;
        rb = GetComponent<Rigidbody>();
        verticalTargetPosition = transform.position;
    }

    // Keys are read each frame and used once by the next physics step, which may not come every frame.
    void Update()
    {
        leftDown |= Input.GetKeyDown(KeyCode.LeftArrow);
        rightDown |= Input.GetKeyDown(KeyCode.RightArrow);
        upDown |= Input.GetKeyDown(KeyCode.UpArrow);
    }

    void FixedUpdate()
    {
            if(health <= 0) {
                cv.SetActive(true);
                Destroy(this.gameObject);
                Time.timeScale = 0;
            }

        if(leftDown){
            ChangeLane(2);
        }
        else if(rightDown){ 

            ChangeLane(-2);         
        }
        else if (upDown && !jumping)
        {
               jumping = true;
        }
        leftDown = rightDown = upDown = false;

        // This move also pulls y toward 0, so the jump code below must run after it to set the
        // height.
        Vector3 targetPosition = new Vector3(verticalTargetPosition.x , verticalTargetPosition.y , transform.position.z); // Calcula cual seria la posicion a la que debo de llegar horizontalmente

        //Esta es la funcion que mueve el personajal cambiar de pista
        transform.position = Vector3.MoveTowards(transform.position, targetPosition, laneSpeed * Time.deltaTime);  

        //Este if se ejecuta si el player salto   
       if(jumping)
       {
           //Este if es para que suba
           if(!jumpTop)
           {
                // With jumpSpeed 0.5 and jumpHeight 3, the rise takes 6 steps. The fall continues
                // until jumpY drops below 0.
                jumpY += jumpSpeed;
                transform.position = new Vector3(transform.position.x, jumpY , transform.position.z); //Nueva posicion
                if(jumpY >= jumpHeight)
                {
                    jumpTop = true;
                }
            }   
            else //Este else es para que baje
            {
                jumpY -= jumpSpeed;
                transform.position = new Vector3(transform.position.x, jumpY , transform.position.z);
                if (jumpY < 0)
                {
                    jumpTop = false;
                    jumping = false;
                }
                
            }     
       }
    }
    
    private void ChangeLane(int direction)
    {
        int targetLane = currentLane + direction;
        // Moves past lane 0 or 4 are ignored.
        if (targetLane<0 || targetLane > 4)
        return;
        else
        {
            currentLane = targetLane;
            verticalTargetPosition = new Vector3((currentLane - 2) , 0 , 0);
        }
    }
}
