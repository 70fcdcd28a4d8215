using UnityEngine;
using UnityEngine.UI;

public class Img_Pract : MonoBehaviour
{
    /// <summary>
    /// Toggles pause of the practice animation by zeroing the Animator speed, instead of disabling
    /// it, so the pose is held.
    /// </summary>
    public void Img_Prac_Anima()
    {
        if(this.GetComponent<Animator>().speed != 0)
        {
            this.GetComponent<Animator>().speed = 0.0f;      
        }
        else
        {
            this.GetComponent<Animator>().speed = 1f;
        }
    }


    // Start is called before the first frame update
    void Start()
    {
        this.GetComponent<Animator>().enabled = false;
        this.GetComponent<Image>().enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Appears once, after shoot has cleared check_tag on the result; the Image check keeps it
        // from restarting.
        if ((!shoot.check_tag)&&(!(this.GetComponent<Image>().enabled)))
        {
            this.GetComponent<Animator>().enabled = true;  //進場表演
            this.GetComponent<Image>().enabled = true;
        }
    }
}
