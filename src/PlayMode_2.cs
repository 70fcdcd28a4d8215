/*
 * Ordered mode: key 1 plays the next clip, and key 2 or a stopped clip while not paused plays the
 * previous one, both wrapping over PlayMode_S's static nowIndex and Size.
 */
using UnityEngine;


public class PlayMode_2 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))  // 按1則前往下一首歌
        {
            // 播下一首
            GetComponent<AudioSource>().clip = GetComponent<PlayMode_S>().audios[++PlayMode_S.nowIndex % PlayMode_S.Size];
            GetComponent<AudioSource>().Play();
            // The pre-increment can leave nowIndex equal to Size, so it is folded back here: with
            // Size 10, nowIndex 9 plays clip 0 and stores 0.
            PlayMode_S.nowIndex = PlayMode_S.nowIndex % PlayMode_S.Size;
            Debug.Log("BgmUP.");
        }
        // 按2則前往上一首歌 or 曲目結束，則跳上一首(按完後仍以順序播)
        if (Input.GetKeyDown(KeyCode.Alpha2) || !(GetComponent<AudioSource>().isPlaying))
        {
            if (!PlayMode_S.Pause_Mode)  // 沒有暫停時才執行
            {
                // 播上一首
                GetComponent<AudioSource>().clip = GetComponent<PlayMode_S>().audios[(--PlayMode_S.nowIndex + PlayMode_S.Size) % PlayMode_S.Size];
                GetComponent<AudioSource>().Play();
                PlayMode_S.nowIndex = (PlayMode_S.Size + PlayMode_S.nowIndex) % PlayMode_S.Size;
                Debug.Log("BgmDOWN.");
            }


        }
    }


}
