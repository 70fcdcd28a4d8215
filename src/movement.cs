/*
 * Moves the object each frame from the Horizontal and Vertical input axes, scaled by speed and
 * deltaTime, while local x lies between -20 and 20 and local y between 5 and 20. Beyond those
 * limits input is ignored and the object moves in a fixed direction at adjustSpeed.
 */
using UnityEngine;

public class movement : MonoBehaviour
{
    public int speed = 30;   // 速度
    public int adjustSpeed = 50;   // 調整速度
    public float PI = 3.1415927f;   // 圓週率


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        float x;    // 宣告x
        float y;    // 宣告y
        x = Input.GetAxis("Horizontal");   
        y = Input.GetAxis("Vertical");
        

        // 左右移動
        if (transform.localPosition.x < -20)
        {
            transform.Translate(new Vector3(-1, 0, 0) * Time.deltaTime * adjustSpeed);
        }
        else if (transform.localPosition.x > -20 && transform.localPosition.x < 20)
        {
            // A local x of exactly -20 or 20 matches none of the three branches, so there is no
            // horizontal move that frame; the same holds for y at exactly 5 or 20.
            transform.Translate(new Vector3(x, 0, 0) * Time.deltaTime * speed);
        }
        else if (transform.localPosition.x > 20)
        {
            transform.Translate(new Vector3(1f, 0, 0) * Time.deltaTime * adjustSpeed);
        }

        // 上下移動
        if (transform.localPosition.y < 5)
        {
            transform.Translate(new Vector3(0, 1, 0) * Time.deltaTime * adjustSpeed);
        }
        else if (transform.localPosition.y > 5 && transform.localPosition.y < 20)
        {
            transform.Translate(new Vector3(0, y, 0) * Time.deltaTime * speed);
        }
        else if (transform.localPosition.y > 20)
        {
            transform.Translate(new Vector3(0, -1, 0) * Time.deltaTime * adjustSpeed);
        }


    }
}
