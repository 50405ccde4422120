/*
 * Settings panel: on enter it ticks the avatar toggle saved under avatar_selected and sets the
 * sound and music sliders from the mute flags. UI callbacks save the avatar choice, broadcast
 * CHANGE_AVATAR and write slider values back as mute flags. Closing only plays the Close
 * animation, and the view hides when that animation ends.
 */
using Ixlenia;
using UI;
using UnityEngine;
using UnityEngine.UI;

public class SettingView : AnimateView
{
    [SerializeField] private ToggleGroup avatarToggleGroup;
    [SerializeField] private Slider soundSlider;
    [SerializeField] private Slider musicSlider;
    public Button closeBtn;
    private int currentAvatar;
    private int currentSound;
    private int currentMusic;
    private int currentNotifications;

    protected override void OnInit()
    {
        base.OnInit();
        closeBtn.onClick.AddListener(() => OnExit(null));
    }

    public override void OnEnter(BaseContext context)
    {
        base.OnEnter(context);
        SetActive(true);
        SetAnimatorState(context, "Open");
        int selectedAvatarIndex = PlayerPrefs.GetInt("avatar_selected");
        Toggle[] avatarToggles = avatarToggleGroup.GetComponentsInChildren<Toggle>();
        // Toggles are matched by child order: index 0 is the girl and 1 the boy, as the select
        // handlers save them. An unsaved value reads as 0.
        for (int i = 0; i < avatarToggles.Length; i++)
        {
            avatarToggles[i].isOn = (i == selectedAvatarIndex);
        }

        soundSlider.value = AudioManager.IsSoundMuted ? 0 : 1;
        musicSlider.value = AudioManager.IsMusicMuted ? 0 : 1;
        
    }

    public override void OnExit(BaseContext context)
    {
        SetAnimatorState(context, "Close");
    }

    protected override void OnExitAnimateEnd(BaseContext context)
    {
        base.OnExitAnimateEnd(context);
        SetActive(false);
    }

    public void OnGirlAvatarSelected()
    {
        currentAvatar = 0;
        PrefsManager.SetValue("avatar_selected", currentAvatar) ;
        Message.Send(MsgType.CHANGE_AVATAR, MsgSubType.AvatarGirl);
    }

    public void OnBoyAvatarSelected()
    {
        currentAvatar = 1;
        PrefsManager.SetValue("avatar_selected", currentAvatar);
        Message.Send(MsgType.CHANGE_AVATAR, MsgSubType.AvatarBoy);
    }

    public void OnSoundSliderValueChanged()
    {
        // The cast truncates, so a value such as 0.9 gives 0 and mutes.
        currentSound = (int)soundSlider.value;
        AudioManager.IsSoundMuted = currentSound switch
        {
            0 => true,
            _ => false,
        };
    }
    
    public void OnMusicSliderValueChanged()
    {
        currentMusic = (int)musicSlider.value; 
        AudioManager.IsMusicMuted = currentMusic switch
        {
            0 => true,
            _ => false,
        };
    }
}
