/*
 * Pause dialog: entering broadcasts GAME_PAUSE, shows the current and best score and plays the
 * enter animation. The end of its exit animation broadcasts GAME_RESUME and hides it. Continue and
 * restart each show an interstitial ad first and close the dialog only in the ad callback. Home
 * closes it and pushes the exit confirmation.
 */
using Ixlenia;
using UI;
using UnityEngine.UI;

public class PauseView : AnimateView
{
    public Button restartBtn;
    public Button continueBtn;
    public Button homeBtn;
    public Text scoreTxt;
    public Text scoreHightTxt;

    protected override void OnInit()
    {
        base.OnInit();
        restartBtn.onClick.AddListener(OnRestartClick);
        continueBtn.onClick.AddListener(OnContinueClick);
        homeBtn.onClick.AddListener(OnHomeClick);
    }

    public override void OnEnter(BaseContext context)
    {
        base.OnEnter(context);
        // context must be a PauseContext; any other type leaves curContext null, and the score
        // lines then throw.
        var curContext = context as PauseContext;
        SetActive(true);
        PlayAnimation("OnEnter", -1);
        Message.Send(MsgType.GAME_PLAY_STATE, MsgSubType.GAME_PAUSE);
        scoreTxt.text = curContext.score.ToString();
        scoreHightTxt.text = curContext.highScore.ToString();
        // Pads the shorter label with two spaces per missing digit: score 5 against best 120 gives
        // "5" plus four spaces.
        if (scoreHightTxt.text.Length > scoreTxt.text.Length)
        {
            scoreTxt.text += new string(' ', (scoreHightTxt.text.Length - scoreTxt.text.Length) * 2);
        }
        else if (scoreHightTxt.text.Length < scoreTxt.text.Length)
        {
            scoreHightTxt.text += new string(' ', (scoreTxt.text.Length - scoreHightTxt.text.Length) * 2);
        }
    }

    protected override void OnExitAnimateEnd(BaseContext context)
    {
        base.OnExitAnimateEnd(context);
        Message.Send(MsgType.GAME_PLAY_STATE, MsgSubType.GAME_RESUME);
        SetActive(false);
    }

    void OnHomeClick()
    {
        UIPopSelf();
        DialogContext.PushExitAffirm("PAUSE_HOME",
            delegate
            {
            });
    }

    void OnContinueClick()
    {
        AdTool.inst.ShowIntAd(AdConfig.IntType.Type1, "PAUSE_CONTINUE",
            delegate
            {
                UIPopSelf();
            });
    }

    void OnRestartClick()
    {
        AdTool.inst.ShowIntAd(AdConfig.IntType.Type1, "PAUSE_RESTART",
            delegate
            {
                UIPopSelf();
                GlobalGameManager.Instance.RestartGame(source);
            });
    }
}
