/*
 * Pauses game time while the device has no connection and reloads the first scene once the
 * connection returns. Update still runs at timeScale 0, so polling continues during the outage.
 * wasOffline makes the reload happen once per outage instead of on every online frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class network : MonoBehaviour
{
    bool wasOffline = false;
    // Update is called once per frame
    void Update()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("无网络");
            wasOffline = true;
            Time.timeScale = 0;
            
        }
        else
        {
            if(wasOffline == true)
            {
                Debug.Log("有网络");
                SceneManager.LoadScene(0);
                Time.timeScale = 1;
                wasOffline = false;
            }
            
        }
    }
}
