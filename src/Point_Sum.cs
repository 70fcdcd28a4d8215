/*
 * Scores targets by height. Each frame, any target still tagged point_no whose y position has
 * dropped to its threshold adds its group's points and is retagged point_yes, so it scores once.
 * bestSum (the total for all targets) and pointSum are static so shoot can grade the round.
 */
using UnityEngine;
using UnityEngine.UI;

public class Point_Sum : MonoBehaviour
{
    public static int bestSum;          // 最高分
    /// <summary>
    /// Static, so shoot reads it for the result; Start clears it, so each round begins at 0.
    /// </summary>
    public static int pointSum = 0;     // 目標物得分(包含外加aawards)
    private bool clearTag;              // 全破達成的標記

    public GameObject[] God;          // 上掛得分目標標籤
    public GameObject[] Master;
    public GameObject[] Common;
    public int point_God = 1000;
    public int point_Master = 600;
    public int point_Common = 200;
    public float point_standar_y = 4.8f;   // 靶中心(得分標準線-y座標)
    public GameObject txt_point;      // 獲得分數文字方塊



    // Start is called before the first frame update
    void Start()
    {
        // Example with 2 God, 3 Master and 5 Common targets at the default values: 2×1000 + 3×600
        // + 5×200 = 4800.
        bestSum = (God.Length * point_God + Master.Length * point_Master + Common.Length * point_Common); // 求出最高分
        pointSum = 0;                   // 新的一局從0分開始
  
        // 初始化目標物之得分TAG(預設為沒得分過)
        for (int i=0; i<God.Length; i++)
        {
            // The scored state lives in each target's tag, so it is reset here; the tags point_no
            // and point_yes must be defined in the project or assigning them throws.
            God[i].tag = "point_no";
        }
        for (int i = 0; i < Master.Length; i++)
        {
            Master[i].tag = "point_no";
        }
        for (int i = 0; i < Common.Length; i++)
        {
            Common[i].tag = "point_no";
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        txt_point.GetComponent<Text>().text = (pointSum + "");   // 分數求出，C#轉型為String
        
        

        // 目標物
        for (int i = 0; i < God.Length; i++)
        {
            if (God[i].CompareTag("point_no"))    // 若TAG是尚未得分
            {
                if (God[i].transform.position.y <= point_standar_y)  
                {
                    pointSum += point_God;                // 則得分
                    God[i].tag = "point_yes";
                    Debug.Log("Your point now:" + pointSum);
                }
            }
        }
        for (int i = 0; i < Master.Length; i++)
        {
            if (Master[i].CompareTag("point_no"))    
            {
                // Master and Common targets use a fixed height of 4 rather than point_standar_y,
                // so changing that field affects only God targets.
                if (Master[i].transform.position.y <= 4f)   
                {
                    pointSum += point_Master;                
                    Master[i].tag = "point_yes";   
                    Debug.Log("Your point now:" + pointSum);
                }
            }
        }
        for (int i = 0; i < Common.Length; i++)
        {
            if (Common[i].CompareTag("point_no"))    
            {
                if (Common[i].transform.position.y <= 4f)   
                {
                    pointSum += point_Common;               
                    Common[i].tag = "point_yes";   
                    Debug.Log("Your point now:" + pointSum);
                }
            }
        }

        // Each target scores at most once, so pointSum reaches bestSum only after every target has
        // fallen.
        if((pointSum >= bestSum) && (!clearTag))
        {
            Debug.Log("CLEAR!!!");
            clearTag = true;
        }

    }


}
