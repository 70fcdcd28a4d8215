/*
 * Runs a shooting round. Holding Space charges the static speed up to bestSpeed, and releasing it
 * spawns a bullet whose velocity mixes that charge with a random wind drawn once per shot. A press
 * counter ends the round: once it passes check_fin_best, this grades Point_Sum.pointSum and shows
 * a win, clear or lose board with a random sprite and voice. After a delay it sends an Escape key
 * press and hides the board. check_fin and check_tag are static so the restart and title buttons
 * can reset them.
 */
using UnityEngine;
using UnityEngine.UI;     // 顯示圖縣之用
using System.Runtime.InteropServices;   // 可加註這行來輔助

public class shoot : MonoBehaviour
{
    public GameObject bullet;             // 發射物
    public GameObject ImgPower;           // 圖片本身物件
    public Sprite[] ImgPowers;            // 要換的陣列圖片
    public GameObject fill_Power;         // 蓄力條
    public GameObject wind_point_core;    // 風向圓中間代表物(顯示今天風速變數)
    public GameObject wind_txt;           // 風向文字
    public GameObject UI_CGaward;         // 通關CG播放器
    public Sprite[] UI_clearCG;           // 通關CGs
    /// <summary>
    /// Charge grows by 0.5 per frame, not per second, so the time to full power depends on frame
    /// rate: 100 takes 200 frames, about 3.3 seconds at 60 frames per second.
    /// </summary>
    public static float speed; //射出前蓄力的力量;由於風向是隨著時間更新而不是按"讀取時間"偷看，因此把射出大小給暫存住方便處理(一次讀取)
    private float windSpeed;
    private float windAngle_xz;
    private float windAngle_y;
    private float windSpeed_x;
    private float windSpeed_y;
    private float windSpeed_z;

    /// <summary>
    /// Counts Space presses, and grading runs on the frame after the count reaches check_fin_best +
    /// 1; with 5, that is after the sixth press.
    /// </summary>
    public static int check_fin;          // 檢查目前發數 
    public static int check_fin_best;     // 檢查足發數
    public static bool check_tag;         // 是否清關
    public GameObject UI_win;             // 若清關，將會出現的紙板(得知用哪一組判斷結果紙板)
    public GameObject BG_white;           // win背景白
    public GameObject UI_CLEAR;           // CLEAR CG播放器
    public Sprite[] UI_wintag;            // 清關圖檔
    public Sprite[] UI_losetag;           // 失敗圖檔
    private float clock_Esc;              // 延遲顯示
    private float clock_Esc_fin = 5f;     // 延遲值
    private bool CG_tag;                  // CG播放用;防止再clear則延遲5秒清除CG，然距下個CG又會立刻消失現象 
    // 失敗及win相關音訊
    public AudioClip[] loseVoice;         // 失敗相關音訊集
    public AudioClip[] winVoice;          // win相關集
    public GameObject VoicePlay;          // 播放器

    private bool tag_s = true;            // 針對滿力量只秀出一次
    /// <summary>
    /// Full power is detected with ==, which works because 0.5 steps add up exactly in float;
    /// bestSpeed must stay a multiple of 0.5 to ever match.
    /// </summary>
    public static float bestSpeed = 100f; // 最大值;在還有蓄力之前暫時假設為100(從遊戲內測極限)
    private bool tag_wind = true;         // 用於風向更新判斷


    // 遊戲重啟配套
    [DllImport("user32.dll", EntryPoint = "keybd_event")]
    public static extern void Keybd_event(byte bvk, byte bScan, int dwFlags, int dwExtraInfo);
    // 按Esc
    private void input_Esc()
    {
        // keybd_event presses Escape and then, with flag 2, releases it, as if the player had
        // pressed it.
        Keybd_event(0x1B, 0, 0, 0);
        Keybd_event(0x1B, 0, 0x0001, 0);
        Keybd_event(0x1B, 0, 0x0002, 0);
    }

    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1f;          // 恢復
        check_tag = true;                // 清關判斷功能開啟
        check_fin = 0;                // 發數歸零
        check_fin_best = 5;           // 最大發數
        ImgPower.GetComponent<Image>().sprite = ImgPowers[0];
        ImgPower.GetComponent<Animator>().speed = 0f;  // 模型動畫初始靜止
        fill_Power.GetComponent<Image>().fillAmount = 0f;    // 蓄力條歸零
        wind_point_core.transform.Rotate(0f, 0f, 0f);
        UI_CLEAR.SetActive(false);  // CLEAR CG 初始關閉
        UI_win.SetActive(false);      // clear結果紙板初始關閉
        BG_white.SetActive(false);		// win背景初始關閉
        UI_CGaward.SetActive(false); // CG頁面初始關閉
        CG_tag = true;                // CG播放功能開啟
    }

    // Update is called once per frame
    void Update()
    {
        // 模擬按Esc
        if ( (clock_Esc >= clock_Esc_fin) && (UI_win.activeInHierarchy) )
        {           
            // Runs once the delay has passed while the board is up; resetting clock_Esc to 0 stops
            // the timer below.
            input_Esc();
            UI_win.SetActive(false);
            clock_Esc = 0f;
        }

        // 若清關...
        if ((check_fin == check_fin_best+1)&&(check_tag))
        {
            // Clearing check_tag keeps grading to a single pass, and Img_Pract also reacts to it
            // going false. A score from 5000 up to just below bestSum gets a win board; bestSum or
            // more also shows the clear CG; anything else gets a lose board. With a bestSum of
            // 4800, the first case cannot occur and a score of 4800 clears.
            check_tag = false;
            // 給分數
            if ((Point_Sum.pointSum >= 5000) && (Point_Sum.pointSum < Point_Sum.bestSum))   // 及格，但沒到最高分
            {
                // 顯示結果紙板
                UI_win.GetComponent<Image>().sprite = UI_wintag[Random.Range(0, UI_wintag.Length)];
                VoicePlay.GetComponent<AudioSource>().clip = winVoice[Random.Range(0, winVoice.Length)];   // 隨機撥放輔助音效						
                VoicePlay.GetComponent<AudioSource>().Play();

                BG_white.SetActive(true);
                UI_win.SetActive(true);
            }
            else if (Point_Sum.pointSum >= Point_Sum.bestSum)    // 破關條件
            {
                // 顯示結果紙板
                UI_win.GetComponent<Image>().sprite = UI_wintag[Random.Range(0, UI_wintag.Length)];
                VoicePlay.GetComponent<AudioSource>().clip = winVoice[Random.Range(0, winVoice.Length)];   // 隨機撥放輔助音效						
                VoicePlay.GetComponent<AudioSource>().Play();

                BG_white.SetActive(true);
                UI_win.SetActive(true);
                UI_CLEAR.SetActive(true);    // 顯示通關用的圖片
                UI_CGaward.GetComponent<Image>().sprite = UI_clearCG[Random.Range(0, UI_clearCG.Length)];	// 隨機化通關CG
                // Once CG_tag is false, the CG is not shown again until Start runs after a scene
                // reload.
                if((!UI_CGaward.activeInHierarchy)&&(CG_tag))
                {
                    CG_tag = false;    // 防止重複顯示
                    UI_CGaward.SetActive(true);
                }	
            }
            else
            {				
                // 顯示結果紙板
                UI_win.GetComponent<Image>().sprite = UI_losetag[Random.Range(0, UI_losetag.Length)];
                VoicePlay.GetComponent<AudioSource>().clip = loseVoice[Random.Range(0, loseVoice.Length)];   // 隨機撥放輔助音效						
                VoicePlay.GetComponent<AudioSource>().Play();

                BG_white.SetActive(true);
                UI_win.SetActive(true);
            }

            // The tiny step only lifts clock_Esc above 0, so the block below starts adding
            // deltaTime in this same frame.
            clock_Esc += 0.00001f;   // 開始計數
        }
           
        // 默認清關變數=false，當啟動timeScence=1後，clock隨時間遞加
        if (clock_Esc > 0)
        {
            // deltaTime is 0 while timeScale is 0, so an open help overlay holds the delay.
            clock_Esc += 1f * Time.deltaTime;
        }

        // 根據最大值來當作圖切換的嘍件...
        if (speed == bestSpeed)
        {
            if(ImgPower.GetComponent<Image>() != ImgPowers[1])
            {
                ImgPower.GetComponent<Image>().sprite = ImgPowers[1];
                ImgPower.GetComponent<Animator>().speed = 1f;  // 模型動畫開啟	
            }            
        }
        else
        {
            if (ImgPower.GetComponent<Image>().sprite != ImgPowers[0])
            {
                ImgPower.GetComponent<Image>().sprite = ImgPowers[0];
                ImgPower.GetComponent<Animator>().speed = 0f;  // 模型動畫初始靜止
            }
        }

        // 按住跑酷娘進度條才來動(累積蓄力的過程)
        if (Input.GetKey(KeyCode.Space))
        {
            // 射出前蓄力
            fill_Power.GetComponent<Image>().fillAmount = speed / bestSpeed;  // 比例碼更新
        }
        // 跑酷娘進度條一發射就重置
        if (Input.GetKeyUp(KeyCode.Space))
        {
            fill_Power.GetComponent<Image>().fillAmount = 0f;
        }

        // 射擊擊風向更新功能
        if (tag_wind)
        {
            windSpeed = Random.Range(0, 1.5f);                          // 風速大小
            Debug.Log("The wind speed is " + windSpeed);

            // Turns the pointer back from the last wind first, so it shows only the new one.
            wind_point_core.transform.Rotate(0, 0, -windAngle_y * Mathf.Rad2Deg);
            wind_point_core.transform.Rotate(0, -windAngle_xz * Mathf.Rad2Deg, 0);
            // Both angles are in radians: windAngle_xz is the heading around y and windAngle_y the
            // angle from vertical, used below as spherical coordinates.
            windAngle_xz = Random.Range(0f, 2 * Mathf.PI);              // 風速方向
            windAngle_y = Random.Range(0f, Mathf.PI);
            wind_point_core.transform.Rotate(0, windAngle_xz * Mathf.Rad2Deg, 0);   // 方向指針偵轉(vector3前兩個顛倒沒差別)
            wind_point_core.transform.Rotate(0, 0, windAngle_y * Mathf.Rad2Deg );
            
            wind_txt.GetComponent<Text>().text = windSpeed + "";  // 風向

            // Example: windSpeed 1, windAngle_y π/2 and windAngle_xz 0 give x 1, y about 0 and z
            // 0, a purely sideways wind.
            windSpeed_x = windSpeed * Mathf.Sin(windAngle_y) * Mathf.Cos(windAngle_xz);    // 風速共有幾分量:x軸
            windSpeed_y = windSpeed * Mathf.Cos(windAngle_y);                              // y軸
            windSpeed_z = windSpeed * Mathf.Sin(windAngle_y) * Mathf.Sin(windAngle_xz);    // z軸
     
            tag_wind = false;
            Debug.Log("Wind Speed in X: " + windSpeed_x);
            Debug.Log("Wind Speed in Y: " + windSpeed_y);
            Debug.Log("Wind Speed in Z: " + windSpeed_z);
        }
        
        

        // 射擊鍵
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Counted on press, while the bullet spawns on release, so the press that ends the
            // round still fires a bullet.
            check_fin++;    // 啟動次數+1(共6次射擊機會)
        }
        // 蓄力過程
        if ((Input.GetKey(KeyCode.Space))&&(speed < bestSpeed))
        {
            speed += 0.5f;
            Debug.Log("Now the speed can be: " + speed);
        }
        if ((speed == bestSpeed)&&(tag_s))
        {
            Debug.Log("FULL POWER!");
            tag_s = false;
        }
        // 射擊動作
        if (Input.GetKeyUp(KeyCode.Space))
        {
            GameObject ins_bullet = Instantiate(bullet, transform.position, transform.rotation);
            Rigidbody rd_ins = ins_bullet.GetComponent<Rigidbody>();
            // Only z is scaled by the charge; the wind's x and y are added unscaled. Example:
            // speed 100 and windSpeed_z 0.5 give z = (-1 - 0.5) × 100 = -150.
            rd_ins.velocity = new Vector3(windSpeed_x, windSpeed_y, (-1f - windSpeed_z) * speed);
            Debug.Log("Shooting speed(ignore the wind): " + speed);
            speed = 0.0f;
            Debug.Log("Reset speed to(ignore the wind): " + speed);
            tag_s = true;
            // A new wind is drawn on the next frame, so the wind shown after a shot is the one the
            // next shot will use.
            tag_wind = true;
        }
        
    }
}
