/*
 * Loads the title scene by name and zeroes the static shot count, which a scene load does not
 * reset.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 按bot時回到標題畫面
/// </summary>
public class button_title : MonoBehaviour
{
    public string name_titleScene;

    // 回到標題畫面   
    public void Button_title()
    {
        SceneManager.LoadScene(name_titleScene);
        shoot.check_fin = 0;         // 發數歸零
    }
}
