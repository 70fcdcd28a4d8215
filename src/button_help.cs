/*
 * Help overlay: Tab shows a random help image while held, and Escape toggles it. While it is
 * shown, Time.timeScale is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class button_help : MonoBehaviour
{
    public GameObject Img_helpUI;   
    public GameObject BG_white;     //背景白色
    public Sprite[] Imgs_helpUI;    // 圖檔陣列

    // 顯示教學
    public void help_display()
    {
        // timeScale 0 stops physics and makes deltaTime 0, but Update keeps running, which is why
        // the keys below can still close the overlay.
        Time.timeScale = 0;  // 暫停
        // The int Random.Range excludes its upper bound, so any sprite in the array can be chosen.
        Img_helpUI.GetComponent<Image>().sprite = Imgs_helpUI[Random.Range(0, Imgs_helpUI.Length)];
        Img_helpUI.SetActive(true);
        BG_white.SetActive(true);
    }

    // Start is called before the first frame update
    void Start()
    {
        Img_helpUI.SetActive(false);
        BG_white.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyUp(KeyCode.Escape))
        {
            if(Img_helpUI.activeInHierarchy)
            {
                Img_helpUI.SetActive(false);
                BG_white.SetActive(false);
                Time.timeScale = 1f;  // 恢復
            }
            else
            {
                help_display();
            }
        }
        if (Input.GetKeyDown(KeyCode.Tab))
        {
            help_display();
        }
        if (Input.GetKeyUp(KeyCode.Tab))
        {
            Img_helpUI.SetActive(false);
            BG_white.SetActive(false);
            Time.timeScale = 1f;  // 恢復
        }
    }
}
