/*
 * Starts a TalkingData analytics session on awake and stops it on destroy.
 */
using UnityEngine;
public class Dian : MonoBehaviour {
	void Awake()
	{
		TalkingDataPlugin.SessionStarted("YOUR_TALKINGDATA_APP_ID","android");
	}
	void Start()
	{
	}
	void OnDestroy()
	{
		TalkingDataPlugin.SessionStoped();
	}
}
