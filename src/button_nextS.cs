using UnityEngine;
using System.Runtime.InteropServices;   // 可加註這行來輔助

/// <summary>
/// The button fakes a press of the 2 key, so the active PlayMode script handles it the same way as
/// the keyboard.
/// </summary>
public class button_nextS : MonoBehaviour
{

    public Sprite[] imgMODE;    // 音樂模式圖檔陣列

    // 下一首按鍵
    public void button_nextSong()
    {
        // Key-down then key-up events, so GetKeyDown on Alpha2 fires once.
        Keybd_event(0x32, 0, 0, 0);
        Keybd_event(0x32, 0, 0x0001, 0);
        Keybd_event(0x32, 0, 0x0002, 0);
    }
    // 宣告 按2
    [DllImport("user32.dll", EntryPoint = "keybd_event")]
    public static extern void Keybd_event(byte bvk, byte bScan, int dwFlags, int dwExtraInfo);


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
