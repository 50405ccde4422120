using ThirdInnerSdk;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class LoginWin : MonoBehaviour
{
    public Button WeChatBtn;
    public Button PrivacyagreementBtn;
    public Button UseragreementBtn;

    // Start is called before the first frame update
    void Start()
    {
        PrivacyagreementBtn.onClick.AddListener(Privacyagreement);
        UseragreementBtn.onClick.AddListener(Useragreement);
    }
    /// <summary>
    /// Runs on each enable; without a saved token the WeChat button's listener is set afresh, so
    /// one click logs in once however often the window was enabled.
    /// </summary>
    private void OnEnable()
    {
        bool isWXAppInstall = WeiXinSDK.inst.Init();
        // The window hides itself when Init reports the app installed and logs in right away;
        // otherwise it stays up and waits for the button.
        gameObject.SetActive(!isWXAppInstall);
        if (isWXAppInstall)
        {
            // The callback ignores res, so loginSucc runs whether or not the info request
            // succeeded.
            WeiXinSDK.inst.GetWxInfo((bool res) =>
            {
                loginSucc();
            });
        } else
        {
            WeChatBtn.GetComponent<Button>().onClick.RemoveAllListeners();
            WeChatBtn.GetComponent<Button>().onClick.AddListener(()=>
            {
                WeiXinSDK.inst.GetWxInfo((bool res) =>
                {
                    loginSucc();
                });
            });
        }
    }

    private void loginSucc()
    {
        Debug.Log("登录成功");
        gameObject.SetActive(false);
        // Both calls look up the object by the scene name 脚本载体; renaming that object breaks login.
        GameObject.Find("脚本载体").GetComponent<TestWeb>().GetSpriteUpdate();
        GameObject.Find("脚本载体").GetComponent<TestWeb>().Login();

    }

    public void Privacyagreement()
    {
        Application.OpenURL(GameObject.Find("脚本载体").GetComponent<TestWeb>().serverUrl + "home/yszc");
    }
    public void Useragreement()
    {
        Application.OpenURL(GameObject.Find("脚本载体").GetComponent<TestWeb>().serverUrl + "home/yhxy");
    }
}
