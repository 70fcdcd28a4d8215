using UnityEngine;
using UnityEngine.SceneManagement;    // 預載遊戲畫面用

/// <summary>
/// Title START button: preloads the game scene and holds it until LoadingFinish lets it open, so
/// the loading bar can run first.
/// </summary>
public class STARTtoGame : MonoBehaviour
{
    public string name_Gaming;                 // 遊戲畫面名稱
    public static AsyncOperation tag_Scene;    // 預載中的遊戲畫面(progress_SD讀進度)
    public static bool if_START;               // 是否按下START

    // 按下START
    public void Button_START()
    {
        tag_Scene = SceneManager.LoadSceneAsync(name_Gaming);
        // Activation waits for LoadingFinish.loadingFinish at the end of the loading animation.
        tag_Scene.allowSceneActivation = false;   // 先不切換畫面
        if_START = true;
    }

    // Start is called before the first frame update
    void Start()
    {
        // The flag is static, so a return to the title would otherwise show the old load.
        if_START = false;
    }
}
