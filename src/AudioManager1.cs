/*
 * Keeps a single audio controller. The first instance claims the static slot, adds a looping
 * background source and an effect source, and any later instance destroys its own GameObject. A
 * mute flag in PlayerPrefs under "currentAudioState" (1 muted, 0 sound on, created as 0 when
 * absent) is applied in Start and flipped by AudioButton, and each change also swaps the button
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;


public class AudioManager1 : MonoBehaviour
{
    /// <summary>
    /// Set only by the first Awake; crop scripts play their effects through it.
    /// </summary>
    public static AudioManager1 m_Intance;

    public AudioClip m_bgClip;   //背景音频剪辑
    public AudioClip m_goleClip;
    public AudioClip m_downClip;
    AudioSource m_bgAudioSource; //背景音频音源  
    AudioSource m_effAudioSource;  //音效音源

    public Button buttons;
    public Sprite[] sprites;

    public int currentAudioState;


    private void Awake()
    {
        if (m_Intance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            m_Intance = this;
            // Both sources are created in Awake, so they exist before Start applies the saved mute
            // state to them.
            m_bgAudioSource = gameObject.AddComponent<AudioSource>();
            m_effAudioSource = gameObject.AddComponent<AudioSource>();
            BgAudio();
        }
    }

    void Start()
    {
        if (CurrentAudioState() == 1)
        {
            StopAudio();
        }
        else
        {
            PlayAudio();
        }
        
    }

    private void BgAudio()
    {
        m_bgAudioSource.clip = m_bgClip;
        m_bgAudioSource.loop = true;
        m_bgAudioSource.Play();
    }
    public void EffAudio(AudioClip clip)
    {
        m_effAudioSource.PlayOneShot(clip);
        Debug.Log(55);
    }

    public void StopAudio()
    {
        // sprites needs at least two entries: index 0 is shown while muted, index 1 while sound is
        // on.
        buttons.image.sprite = sprites[0];
        // Muting rather than stopping keeps the looping background clip running, so unmuting
        // resumes it without another Play call.
        m_bgAudioSource.mute = true;
        m_effAudioSource.mute = true;
        PlayerPrefs.SetInt("currentAudioState", 1);
    }

    public void PlayAudio()
    {
        
        buttons.image.sprite = sprites[1];
        m_bgAudioSource.mute = false;
        m_effAudioSource.mute = false;
        PlayerPrefs.SetInt("currentAudioState", 0);
    }

    public void AudioButton()
    {   
        if (CurrentAudioState() == 0)
        {
            StopAudio();
          
        }
        else
        {
           
            PlayAudio();
        }
    }

    public int CurrentAudioState() 
    {
        if (PlayerPrefs.HasKey("currentAudioState"))
        {
            // The value is cached in the public field as well as returned.
            currentAudioState = PlayerPrefs.GetInt("currentAudioState");
        }
        else
        {
            // On first run this writes 0, so the default is sound on and the key exists
            // afterwards.
            PlayerPrefs.SetInt("currentAudioState", 0);
            currentAudioState = PlayerPrefs.GetInt("currentAudioState");
        }
        return currentAudioState;
    }
}
