using UnityEngine;
using UnityEngine.UI;         // 用於圖片用的UI.Image、文字用的UI.Text、滑桿用的UI.Slider


/// <summary>
/// Loading bar: eases the fill and a sprite marker toward the async load progress.
/// </summary>
public class progress_SD : MonoBehaviour
{
    public GameObject Yoshino_SD;   // Yoshino的圖


    private float fill_amount = 0.0f;  // 要填滿多少
    private float fill_amount_bez = 0.0f; // 樣條

    // 進度率顯示(跑酷娘)
    private float p_x_length;               // 範圍
    private float p_x_left = -52f;          // 線左方(若父物件Panel傳子物件Bar為translate1)
    private float p_x_right = 52f;          // 線右方

    // Start is called before the first frame update
    void Start()
    {
        // The marker travels 104 units, from -52 at 0% to 52 at 100%.
        p_x_length = p_x_right - p_x_left;   // 移動範圍（由1個全畫面移動到滿cv進度為止)
        
    }

    // Update is called once per frame
    void Update()
    {
        if (STARTtoGame.if_START)   // 若有按下啟動鍵，則顯示進度條(Loading內的booleam有被亮起)
        {
            // Async load progress stops at 0.9 until activation is allowed, so +0.1 lets the bar
            // reach 1.0.
            fill_amount = STARTtoGame.tag_Scene.progress + 0.1f;  // 進度條圖補正
        }

        // Advances 0.02 per frame until it passes the target, so a full bar takes about 50 frames.
        if (fill_amount_bez <= fill_amount)
        {
            fill_amount_bez += 0.02f;      // 每一偵推0.02
                                           // 跑酷娘動態連結(SD)
            Yoshino_SD.transform.localPosition = new Vector3(p_x_left + (p_x_length * fill_amount_bez), 0f, 0f);
            
            // 進度條動態連結
            this.GetComponent<Image>().fillAmount = fill_amount_bez;
            
        }
    }
}
