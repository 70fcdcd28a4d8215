using UnityEngine;

public class LightAmount : MonoBehaviour
{
    public GameObject[] mainLight;  // 選轉光效果
    public GameObject[] DireLight;  // 平行照射
    public GameObject[] spotLight;  // 聚光燈，打中靶
            

    // Start is called before the first frame update
    void Start()
    {
        // Every listed light is switched on at start, whatever state it was saved in.
        for(int i=0;i<=mainLight.Length - 1; i++)
        {
            mainLight[i].SetActive(true);
        }
        for (int i = 0; i <= DireLight.Length - 1; i++)
        {
            DireLight[i].SetActive(true);
        }
        for (int i = 0; i <= spotLight.Length - 1; i++)
        {
            spotLight[i].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
