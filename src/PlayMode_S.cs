/*
 * Holds the music state: the clip array and the static index, size and pause flag that the three
 * play-mode components read and write. It starts a random clip and keeps the song-name label in
 * step with nowIndex. Key 3 cycles the modes by enabling one mode component and disabling the
 * other two. The UI button reaches that same key 3 branch by sending a key press through
 * keybd_event.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.InteropServices;   // 可加註這行來輔助

public class PlayMode_S : MonoBehaviour
{
    /// <summary>
    /// Every index is drawn below Size or taken modulo it, so audios needs at least Size clips.
    /// </summary>
    public static int Size = 10;       // 10 songs
    public AudioClip[] audios;    // audio的位置，加.wav檔
    public GameObject txt_SongName;   // 文字欄
    public static int nowIndex;   // goto index
    private int disIndex;
    /// <summary>
    /// Starting at -1 means the first key 1 redraw in random mode accepts any index.
    /// </summary>
    public static int tag_m = -1;  
    private int tag_M;
    public static bool Pause_Mode;
    public Sprite[] imgMODE;    // 音樂模式圖檔陣列


    public void MODE_switch()
    {
        // keybd_event with flag 0 presses the key and with flag 2 releases it, so the button goes
        // through the Alpha3 check in Update like a real key press.
        Keybd_event(0x33, 0, 0, 0);
        Keybd_event(0x33, 0, 0x0001, 0);
        Keybd_event(0x33, 0, 0x0002, 0);
    }
    // 宣告 按3
    [DllImport("user32.dll", EntryPoint = "keybd_event")]
    public static extern void Keybd_event(byte bvk, byte bScan, int dwFlags, int dwExtraInfo);


    void Start()
    {        
        // 一開始是Random的模式播放
        this.GetComponent<PlayMode_1>().enabled = true;
        this.GetComponent<PlayMode_2>().enabled = false;
        this.GetComponent<PlayMode_3>().enabled = false;

        // The int Random.Range excludes the upper bound, so the first song is any of 0 to Size-1.
        nowIndex = Random.Range(0, Size);    // 遊戲開始時，一開始隨機抽一首歌
        GetComponent<AudioSource>().clip = audios[nowIndex % Size];
        GetComponent<AudioSource>().Play();
        txt_SongName.GetComponent<Text>().text = audios[nowIndex].name;   // 秀出當前播放的歌名
        disIndex = nowIndex;
    }

    // Update is called once per frame
    void Update()
    {
        // 歌名顯示
        if(disIndex == nowIndex)
        {
            txt_SongName.GetComponent<Text>().text = audios[disIndex].name;
        }
        else
        {
            // When another component changes nowIndex, this frame only records the new index and
            // the label updates on the next frame.
            disIndex = nowIndex;
        }

        // 按3根據tag_M決定要播的模式(0->1->2)
        if (Input.GetKeyDown(KeyCode.Alpha3))  
        {
            // tag_M starts at 0, matching the random mode set in Start, so the first key 3 press
            // moves to mode 1.
            tag_M = (tag_M + 1) % 3;
            if (tag_M == 0)
            {
                this.GetComponent<PlayMode_1>().enabled = true;
                this.GetComponent<PlayMode_2>().enabled = false;
                this.GetComponent<PlayMode_3>().enabled = false;
                this.GetComponent<Image>().sprite = imgMODE[tag_M];  //綁定模式圖檔
                Debug.Log("PlayMode:Random");
            }
            if (tag_M == 1)
            {
                this.GetComponent<PlayMode_1>().enabled = false;
                this.GetComponent<PlayMode_2>().enabled = true;
                this.GetComponent<PlayMode_3>().enabled = false;
                this.GetComponent<Image>().sprite = imgMODE[tag_M];  //綁定模式圖檔
                Debug.Log("PlayMode:Loop");
            }
            if (tag_M == 2)
            {
                this.GetComponent<PlayMode_1>().enabled = false;
                this.GetComponent<PlayMode_2>().enabled = false;
                this.GetComponent<PlayMode_3>().enabled = true;
                this.GetComponent<Image>().sprite = imgMODE[tag_M];  //綁定模式圖檔
                Debug.Log("PlayMode:Only");
            }
        }
    }



}
