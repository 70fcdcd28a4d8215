using UnityEngine;
using System.Runtime.InteropServices;   // 可加註這行來輔助

/// <summary>
/// The button does not switch songs itself; it fakes a press of the 1 key so the active PlayMode
/// script handles it the same way as the keyboard.
/// </summary>
public class button_lastS : MonoBehaviour
{
    // 上一首按鍵
    public void button_lastSong()
    {
        // Key-down then key-up events, so GetKeyDown on Alpha1 fires once.
        Keybd_event(0x31, 0, 0, 0);
        Keybd_event(0x31, 0, 0x0001, 0);
        Keybd_event(0x31, 0, 0x0002, 0);
    }
    // 宣告 按1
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
