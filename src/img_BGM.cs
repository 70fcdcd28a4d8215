/*
 * Mute button: it saves and zeroes the BGM slider, or restores the saved value, using 0.4 when the
 * saved value was 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class img_BGM : MonoBehaviour
{
    public GameObject slider_BGM;
    private float now_volumn; // 留著給開BGM看回原始之前的音量用

    public void button_BGM()
    {
        if (Gam_BGM_vol.BGMvolumn != 0)
        {
            now_volumn = slider_BGM.GetComponent<Slider>().value;
            slider_BGM.GetComponent<Slider>().value = 0;
        }

        // BGMvolumn is copied from the slider only in Gam_BGM_vol.Update, so muting above does not
        // make this branch run in the same call.
        if (Gam_BGM_vol.BGMvolumn == 0)
        {
            if(now_volumn != 0)
            {
                slider_BGM.GetComponent<Slider>().value = now_volumn;
            }
            else
            {
                slider_BGM.GetComponent<Slider>().value = 0.4f;
            }
            
        }
    }

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
