/*
 * Random play mode. When key 2 is pressed or the AudioSource stops, it draws a random index
 * different from the current one and plays that clip. Each index chosen this way is pushed onto a
 * stack, and key 1 pops back through that stack. It shares the static nowIndex, tag_m, Size and
 * Pause_Mode with PlayMode_S and reads clips from the PlayMode_S component on the same object, so
 * both components and an AudioSource must sit on one GameObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayMode_1 : MonoBehaviour
{
    System.Collections.Stack Songs = new System.Collections.Stack();    //used to store songs before previous one 	


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // 按2(鍵盤) or 曲目結束，則跳下一首(隨機)(不會跳到正在播的歌曲)
        if (Input.GetKeyDown(KeyCode.Alpha2) || (!GetComponent<AudioSource>().isPlaying))  
        {
            // Pausing also makes isPlaying false, so without this check a paused player would
            // switch to a new song every frame.
            if (!PlayMode_S.Pause_Mode)  // 沒有暫停時才執行
            {
                // Redraws until the pick differs from nowIndex; with Size 10 each draw repeats
                // with chance 1 in 10, and Size must be at least 2 or the loop never ends.
                while(true)
                {
                    PlayMode_S.tag_m = Random.Range(0, PlayMode_S.Size);   // 試抽
                    if (PlayMode_S.tag_m != PlayMode_S.nowIndex)
                    {
                        PlayMode_S.nowIndex = PlayMode_S.tag_m;                        
                        break;
                    }
                }
                // 播下一首
                GetComponent<AudioSource>().clip = GetComponent<PlayMode_S>().audios[PlayMode_S.nowIndex];
                GetComponent<AudioSource>().Play();
                Debug.Log("BgmGO.");
                // The pushed index is the song now playing, so the top of the stack equals tag_m,
                // which is why the pop loop for key 1 skips entries equal to tag_m.
                Songs.Push(PlayMode_S.nowIndex);   // 將剛才播放的曲號丟到Stack裡
            }
        }
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            // With an empty stack, key 1 acts as a forward random pick, redrawing until nowIndex
            // differs from tag_m, the last index this mode recorded.
            if (Songs.Count == 0)   // 如果在(上一個 Stack)空的狀態下按1，那就跳下一首
            {
                while(true)
                {
                    // As with key 2, the picks are 0 to Size-1.
                    PlayMode_S.nowIndex = Random.Range(0, PlayMode_S.Size);    // 想要一個和現在不一樣的隨機數
                    if (PlayMode_S.nowIndex != PlayMode_S.tag_m)                       
                    {
                        break;
                    }
                }
                // 播下一首
                GetComponent<AudioSource>().clip = GetComponent<PlayMode_S>().audios[PlayMode_S.nowIndex];
                GetComponent<AudioSource>().Play();
                Debug.Log("BgmGO.");
                PlayMode_S.tag_m = PlayMode_S.nowIndex;
            }
            else                  // 否則Stack是有東西的，pop出來!      
            {
                // Pops until an index other than tag_m turns up: a stack holding 4 then 7, with 7
                // on top and tag_m 7, pops 7 and then 4, plays 4 and leaves the stack empty. If
                // the stack empties first, the last popped value is played even when it equals
                // tag_m.
                while (Songs.Count > 0)
                {
                    PlayMode_S.nowIndex = (int)Songs.Pop();    // pop讓它跳回來上曲(不會跳到他正在播放的)
                    if (PlayMode_S.nowIndex != PlayMode_S.tag_m)
                    {
                        break;
                    }
                }
                // 播上一首
                GetComponent<AudioSource>().clip = GetComponent<PlayMode_S>().audios[PlayMode_S.nowIndex];
                GetComponent<AudioSource>().Play();  
                Debug.Log("BgmReturn.");                
                // Recording the popped index in tag_m lets the next key 1 press skip it if it
                // appears again on the stack.
                PlayMode_S.tag_m = PlayMode_S.nowIndex;
                // 按2後，不能按1跳回來，因為本來就(播放隨機歌單)下一首是何歌曲是不知道的
            }
        }

    }


}
