/*
 * Close button for the help overlay: it hides the overlay and its white backdrop and puts time
 * back to normal speed.
 */
using UnityEngine;

public class button_return : MonoBehaviour
{
    public GameObject Img_helpUI;   // 教學圖片
    public GameObject BG_white;     // 白色

    // 回到遊戲主畫面   
    public void Button_return()
    {
        Img_helpUI.SetActive(false);
        Time.timeScale = 1f;  // 恢復
        BG_white.SetActive(false);
    }
}
