/*
 * Keeps one settings button in step with a global audio flag. The audioKind field chooses whether
 * the button controls Music or Sound. OnEnable and Start copy the flag into the button sprite.
 * OnClick then treats the current sprite name as the state, flips it and writes the new value back
 * to Global.
 */
using UnityEngine;

public class MusicSet : MonoBehaviour
{
    /// <summary>
    /// Selects which Global flag and which pair of sprite names the button uses.
    /// </summary>
    public enum AudioKind
    {
        Music,
        Sound,
    }

    public AudioKind audioKind;
    public UISprite bg;

    /// <summary>
    /// Resyncs the sprite whenever the panel reappears, because the flag may have changed while it
    /// was hidden.
    /// </summary>
    void OnEnable()
    {
        if (Global.Instance == null)
        {
            return;
        }
        switch (audioKind)
        {
            case AudioKind.Music:
                if (Global.Instance.Music)
                {
                    bg.spriteName = "button_setting_up";
                }
                else
                {
                    bg.spriteName = "button_setting_down";
                }
                break;
            case AudioKind.Sound:
                if (Global.Instance.Sound)
                {
                    bg.spriteName = "button1_setting_up";
                }
                else
                {
                    bg.spriteName = "button1_setting_down";
                }
                break;
        }
    }

	/// <summary>
	/// Runs the same sync once at start-up. It is skipped if Global does not exist yet.
	/// </summary>
	void Start ()
    {
        if (Global.Instance == null)
        {
            return;
        }
        
        switch (audioKind)
        {
            case AudioKind.Music:
                if (Global.Instance.Music)
                {
                    bg.spriteName = "button_setting_up";
                }
                else
                {
                    bg.spriteName = "button_setting_down";
                }
                break;
            case AudioKind.Sound:
                if (Global.Instance.Sound)
                {
                    bg.spriteName = "button1_setting_up";
                }
                else
                {
                    bg.spriteName = "button1_setting_down";
                }
                break;
        }
	}
	
	void Update () 
    {
	
	}

    /// <summary>
    /// The sprite name is the only state read here, so these strings must match the names set in
    /// OnEnable and Start exactly.
    /// </summary>
    void OnClick()
    {
        if (audioKind == AudioKind.Music)
        {
            if (bg.spriteName == "button_setting_up")
            {
                bg.spriteName = "button_setting_down";
                Global.Instance.Music = false;
                // Turning music off or on also stops or plays the AudioSource on the AudioManager
                // singleton, so the change is heard at once.
                AudioManager.Instance.GetComponent<AudioSource>().Stop();
            }
            else
            {
                bg.spriteName = "button_setting_up";
                Global.Instance.Music = true;
                AudioManager.Instance.GetComponent<AudioSource>().Play();
            }

        }
        else if (audioKind == AudioKind.Sound)
        {
            if (bg.spriteName == "button1_setting_up")
            {
                bg.spriteName = "button1_setting_down";
                // Sound only changes the global flag. Nothing here starts or stops audio for it.
                Global.Instance.Sound = false;

            }
            else
            {
                bg.spriteName = "button1_setting_up";
                Global.Instance.Sound = true;
            }

        }
    }
}
