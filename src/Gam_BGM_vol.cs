using UnityEngine;            // 使唤Unit引擎API
using UnityEngine.UI;         // 使用文字Text和圖像、滑桿Slider、遮罩Mask...等

/// <summary>
/// Slider-driven BGM volume; the static BGMvolumn is read by img_BGM to decide mute or unmute.
/// </summary>
public class Gam_BGM_vol : MonoBehaviour
{
    public static float BGMvolumn = 0.5f;   // 音量資料
    public Sprite BGMoff;   // 關BGM
    public Sprite BGMon;    // 開BGM
    public GameObject ImgBGM;       // （二值開關）
    public GameObject MainBGMsource;  // BGM

    // Start is called before the first frame update
    void Start()
    {
        
        this.GetComponent<Slider>().value = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // The slider is the source of truth each frame; changes made by img_BGM or Q/E take effect
        // on the next frame.
        BGMvolumn = this.GetComponent<Slider>().value;
        MainBGMsource.GetComponent<AudioSource>().volume = BGMvolumn;  // 讓遊戲中的BGM音量能改變

        // 聲音微調鍵(鍵盤功能)
        if (Input.GetKeyDown (KeyCode.Q))
        {
            // Q and E step by 0.1; the slider clamps to its own min and max, so repeated presses
            // stop at the ends.
            this.GetComponent<Slider>().value -= 0.1f;
        }
        if (Input.GetKeyDown (KeyCode.E))
        {
            this.GetComponent<Slider>().value += 0.1f;
        }
        

        // 開關BGM
        if (BGMvolumn==0)
        {
            ImgBGM.GetComponent<Image>().sprite = BGMoff;
        }
        if (BGMvolumn!=0)
        {
            ImgBGM.GetComponent<Image>().sprite = BGMon;
        }
    }
}
