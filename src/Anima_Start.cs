using UnityEngine;

/// <summary>
/// Plays the entrance animation only until the object has travelled along z to anima_end, then
/// freezes it in place.
/// </summary>
public class Anima_Start : MonoBehaviour
{
    public float anima_end = 10f;   // 進入時間

    // Start is called before the first frame update
    void Start()
    {
        this.GetComponent<Animator>().enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Once the Animator is disabled, this check is skipped, so the object stays where the
        // animation left it.
        if (this.GetComponent<Animator>().enabled)
        {
            if(this.transform.position.z <= anima_end)
            {
                // Disabling the Animator, rather than stopping the clip, leaves the transform at
                // its last animated position.
                this.GetComponent<Animator>().enabled = false;
            }
        }
    }
}
