/*
 * Play and pause button: it pauses or resumes the AudioSource on SourcePlayer and publishes the
 * state through PlayMode_S.Pause_Mode, which the play modes check before treating a stopped clip
 * as finished.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayOrNot : MonoBehaviour
{
    public GameObject SourcePlayer;
    public Sprite[] ImgPlayOrNot;    // 換物件圖檔    

    public void PLAYorPAUSE()
    {
        if (SourcePlayer.GetComponent<AudioSource>().isPlaying)  // 若現在正在播放，那就按下按鈕可暫停
        {
            SourcePlayer.GetComponent<AudioSource>().Pause();   // isPlaying == false
            // Without this flag the play modes would read isPlaying as false after Pause and start
            // another clip.
            PlayMode_S.Pause_Mode = true;   // 把狀態丟出去給其他人用
            this.GetComponent<Image>().sprite = ImgPlayOrNot[0];
        }
        else                                                     // 若現在是暫停狀態，那就按下按鈕可繼續播下去
        {
            SourcePlayer.GetComponent<AudioSource>().Play();    // isPlaying == true
            PlayMode_S.Pause_Mode = false;
            this.GetComponent<Image>().sprite = ImgPlayOrNot[1];
        }
    }
    void Start()
    {
        this.GetComponent<Image>().sprite = ImgPlayOrNot[1];   // 遊戲開始就是播放狀態
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
