/*
 * Settings panel that shows the loaded WeChat avatar texture and nickname and opens the privacy
 * and user agreement pages at paths under TestWeb's serverUrl.
 */
using static ThirdInnerSdk.WeiXinSDK;
using UnityEngine;
using UnityEngine.UI;

public class SetWin : MonoBehaviour
{
    public RawImage rawImage;
    public RawImage rawImage1;
    public Text text;
    public Button PrivacyagreementBtn;
    public Button UseragreementBtn;
    private void Update()
    {
        // Polled every frame: the texture and nickname are copied once rawImage1 has one, and
        // alpha 0 hides rawImage until then.
        if (rawImage1.texture != null)
        {
            rawImage.texture = rawImage1.texture;
            rawImage.color = new Color(1, 1, 1, 1);
            text.text = WXUser.nickname;
        }
        else
        {
            rawImage.color = new Color(1, 1, 1, 0);
        }
    }

    private void Start()
    {
        PrivacyagreementBtn.onClick.AddListener(Privacyagreement);
        UseragreementBtn.onClick.AddListener(Useragreement);
    }
    
    public void Privacyagreement()
    {
        // TestWeb is found through the named scene object on each click, not cached.
        Application.OpenURL(GameObject.Find("脚本载体").GetComponent<TestWeb>().serverUrl + "home/yszc");
    }
    
    public void Useragreement()
    {
        Application.OpenURL(GameObject.Find("脚本载体").GetComponent<TestWeb>().serverUrl + "home/yhxy");
    }

}
