/*
 * Restart button: it reloads the named game scene and resets the time scale and the static shot
 * counter and clear flag, since static fields survive a scene load.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;    // 掛SampleScene會用到(SampleScene是遊戲頁面)(包含GameManager)

/// <summary>
/// 按bot時to同一個畫面，重玩遊戲
/// </summary>
public class button_reborn : MonoBehaviour
{
    public string name_Gaming;

    // 重新載入遊戲畫面   
    public void Button_reborn()
    {
        SceneManager.LoadScene(name_Gaming);
        Time.timeScale = 1f;   // 重啟計時時間
        shoot.check_fin = 0;       
        shoot.check_tag = true;    
    }
}
