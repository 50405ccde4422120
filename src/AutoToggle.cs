/*
 * Drives a button that flips one on/off setting, picked by type, and shows either the open or the
 * closed object to match. A click inverts IsMuted and then refreshes both objects. Start and
 * OnEnable refresh them too, so the display follows changes made elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoToggle : MonoBehaviour
{
    public bool value;
    public Button btn;
    public GameObject openGo;
    public GameObject closeGo;
    public Type type;

    void Reset()
    {
        // Reset runs in the editor when the component is added, filling btn from the same
        // GameObject.
        btn = GetComponent<Button>();
    }
    void Start()
    {
        btn.onClick.AddListener(OnEvent);
        Init();
    }
    private void OnEvent()
    {
        IsMuted = !IsMuted;
        Init();
    }
    void OnEnable()
    {
        Init();
    }
    public void Init()
    {
        // Exactly one object is active: openGo when unmuted, closeGo when muted.
        openGo.SetActive(!IsMuted);
        closeGo.SetActive(IsMuted);
    }
    public bool IsMuted
    {
        get
        {
            switch (type)
            {
                case Type.SoundEffect:
                    return Ixlenia.AudioManager.IsSoundMuted;
                case Type.Music:
                    return Ixlenia.AudioManager.IsMusicMuted;
                case Type.Shock:
                case Type.Push:
                    // Shock and Push share the stored "enable_push" value; muted is its opposite.
                    return !PrefsManager.GetValue("enable_push", true);
            }
            // Any type not listed reads as muted.
            return true;
        }
        set
        {
            switch (type)
            {
                case Type.SoundEffect:
                    Ixlenia.AudioManager.IsSoundMuted = value;
                    break;
                case Type.Music:
                    Ixlenia.AudioManager.IsMusicMuted = value;
                    break;
                case Type.Push:
                    // The stored value is the inverse, so muting Push writes false.
                    PrefsManager.SetValue("enable_push", !value);
                    break;
                case Type.Shock:
                    // Shock takes no writes, so clicking it leaves both the stored value and the
                    // display unchanged.
                    break;
            }
        }
    }
    public enum Type
    {
        SoundEffect,
        Music,
        Shock,
        Push
    }
}
