/*
 * Each frame while Player_Stat.GameOn is set, it moves the object in its parent's right/up plane
 * by joystick input. It keeps the object inside a square and a fixed depth ahead of the parent,
 * and tilts it with horizontal input.
 */
using UnityEngine;

public class PlayerExample : MonoBehaviour
{

    public float moveSpeed;
    public float Sensibility;
    public Joystick joystick;
    Vector3 CP;
    Vector3 moveVector;
    Quaternion Rotat;
    float MX;
    float MY;
    
    /// <summary>
    /// Half-width of the square in normal mode; hard mode widens it by 10 to 13.2.
    /// </summary>
    float area = 3.2f;



    void Update()
        {
            if (Camera.main.GetComponent<Player_Stat>().GameOn){
    
    
                // Because the vector is normalized, any nonzero deflection moves at full speed,
                // and only the direction comes from the stick.
                moveVector = (transform.parent.right * joystick.Horizontal + transform.parent.up * joystick.Vertical).normalized;
                float HR = joystick.Horizontal;
                float VR = joystick.Vertical;
    
                // Full right input (HR = 1) sets a -20° roll around z, and no input sets it back
                // to level.
                Rotat = Quaternion.Euler(0, 0, -HR * 20);
    
                
    
                if (Camera.main.GetComponent<Player_Stat>().hardmode)
                {
                    // moveSpeed is overwritten every frame, and the step is per frame, not scaled
                    // by frame time.
                    moveSpeed = 0.25f;
                    transform.Translate(moveVector.x * moveSpeed, moveVector.y * moveSpeed, 0);
                    CP = transform.position;
                    CP.x = Mathf.Clamp(transform.position.x, -(area+10), area+10);
                    CP.y = Mathf.Clamp(transform.position.y, -(area+10), area+10);
                }
                else
                {
                    moveSpeed = 0.05f;
                    transform.Translate(moveVector.x * moveSpeed, moveVector.y * moveSpeed, 0);
                    CP = transform.position;
                    CP.x = Mathf.Clamp(transform.position.x, -area, area);
                    CP.y = Mathf.Clamp(transform.position.y, -area, area);
                }
                
                // Keeps the player 10 units in front of the parent on z, whatever the translation
                // did.
                CP.z = transform.parent.position.z + 10;
                transform.position = CP;
    
                transform.rotation = Rotat;
                
            }
        }
}
