/*
 * Freezes and resumes game time through the global Time.timeScale, with two separate flags. pnow
 * marks the player's pause menu. stoper marks stops made by other scripts through timestopper and
 * timestarter, which do nothing while pnow is set. While pnow is set, Update forces the time scale
 * to zero every frame until a resume button is released. When the app is sent to the background,
 * the menu opens unless the player has no health, time is already script-stopped, or the ending is
 * running.
 */
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;

public class pause : MonoBehaviour {
    public bool pnow;
    [SerializeField]
    private Animator anim;
    [SerializeField]
    private Animator mini;
    public bool stoper;
    [SerializeField]
    private bgm_changer bgc;
    [SerializeField]
    private fader fad;
    // Use this for initialization
    private void Awake()
    {
        // Time.timeScale is global and outlives scene loads, so it is reset here in case a
        // previous scene left it at zero.
        pnow = false;
        Time.timeScale = 1;
    }
    void OnEnable ()
    {
        // The fader's animator runs on unscaled time so fades still play while the time scale is
        // zero.
        fad.animator.updateMode = AnimatorUpdateMode.UnscaledTime;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (pnow)
        {
            // Reapplied every frame, so any other write to the time scale is overridden until
            // "res" or "c_o" clears pnow.
            Time.timeScale = 0;
            if (CrossPlatformInputManager.GetButtonUp("res"))
            {
                pnow = false;
                Time.timeScale = 1;
            }
            if (CrossPlatformInputManager.GetButtonUp("c_o"))
            {
                pnow = false;
                Time.timeScale = 1;
            }
        }
        if (CrossPlatformInputManager.GetButtonUp("pause"))
        {
            pnow = true;
        }
        if (CrossPlatformInputManager.GetButtonUp("bac"))
        {
        }
    }

    /// <summary>
    /// Skipped while the pause menu is open so a script stop cannot clash with it; the bgm argument
    /// is handed to bgc.bgmdel.
    /// </summary>
    public void timestopper(bool bgm)
    {
        if (!pnow)
        {
            Time.timeScale = 0;
            stoper = true;
            bgc.bgmdel = bgm;
        }
    }
    /// <summary>
    /// Also skipped while the menu is open, and it always resets bgc.bgmdel to false.
    /// </summary>
    public void timestarter(bool bgm)
    {
        if (!pnow)
        {
            Time.timeScale = 1;
            stoper = false;
            bgc.bgmdel = false;
        }
    }
    public void PauseAct()
    {
        pnow = true;
        anim.SetBool("open", true);
        mini.Play("Base Layer.normal", 0, 0f);
    }
    /// <summary>
    /// Opens the menu only when the app is paused while health is above zero, no script stop is
    /// active and the ending is not playing.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus&&als.plrhp>0)
        {
            if (!stoper&&!als.ending)
            {
                pnow = true;
                anim.SetBool("open", true);
            }
        }
        else
        {

        }
    }
}
