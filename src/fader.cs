/*
 * Handles scene changes behind a fade animation and plays sound effects for the opening. Menuact,
 * Gameact and Openingact each set the animator's touch flag and wait one real second. They then
 * run garbage collection, unload unused assets, reset timeScale to 1, and load the menu, game or
 * opening scene. In the game scene, Update reads ret and bac input. While the player has HP, the
 * choice is stored in act and needs c_o to confirm or c_x to cancel; at zero HP it switches at
 * once.
 */
using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;
using System.Collections;
using UnityEngine.SceneManagement;

public class fader : MonoBehaviour
{
    public Animator animator;
    /// <summary>
    /// 0 means nothing is chosen, 1 loads game, 2 loads menu; it is set only from game-scene input.
    /// </summary>
    int act;
    AudioSource adsc;
    [SerializeField] AudioClip[] acs;
    void Awake()
    {
        act = 0;
        adsc = GetComponent<AudioSource>();
        animator = GetComponent(typeof(Animator)) as Animator;
    }
    void Update()
    {
        if (Application.loadedLevelName == "game")
        {
            if (als.plrhp > 0)
            {
                if (CrossPlatformInputManager.GetButtonUp("ret"))
                {
                    act = 1;
                }
                else if (CrossPlatformInputManager.GetButtonUp("bac"))
                {
                    act = 2;
                }
                // Confirming with act 0 does nothing, so c_o alone never leaves the scene.
                if (CrossPlatformInputManager.GetButtonUp("c_o"))
                {
                    if (act == 1)
                    {
                        StartCoroutine("Gameact");
                    }
                    else if (act == 2)
                    {
                        StartCoroutine("Menuact");
                    }
                }
                else if (CrossPlatformInputManager.GetButtonUp("c_x"))
                {
                    act = 0;
                }
            }
            else
            {

                if (CrossPlatformInputManager.GetButtonUp("ret"))
                {
                    StartCoroutine("Gameact");
                }
                else if (CrossPlatformInputManager.GetButtonUp("bac"))
                {
                    StartCoroutine("Menuact");
                }
            }
        }
        else if (Application.loadedLevelName == "menu")
        {
            if (CrossPlatformInputManager.GetButtonUp("game"))
            {
                animator.SetBool("touch", true);
            }
        }
    }
    public void Starter()//openingからのスタート
    {
        StartCoroutine("Gameact");
    }
    public void menuer()
    {
        StartCoroutine("Menuact");
    }
    public void Openinger()
    {
        StartCoroutine("Openingact");
    }
    public void Asee()//openingの背景変える時の音
    {
        // A state speed below zero, meaning the current animator state plays in reverse, picks
        // acs[0].
        if(animator.GetCurrentAnimatorStateInfo(0).speed<0)
        {
            adsc.PlayOneShot(acs[0]);
        }
        else
        {
            adsc.PlayOneShot(acs[1]);
        }
    }
    public void Adon()
    {//openingの背景変える時の音
        adsc.PlayOneShot(acs[1]);
    }
    void Unload()
    {
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
    }
    IEnumerator Menuact()
    {
        while (true)
        {
            animator.SetBool("touch", true);
            // A realtime wait lets the fade finish even when timeScale is 0.
            yield return new WaitForSecondsRealtime(1);
            Unload();
            // timeScale persists across scene loads, so it is restored before loading.
            Time.timeScale = 1;
            SceneManager.LoadScene("menu");
            StopCoroutine("Menuact");
        }
    }
    IEnumerator Gameact()
    {
        while (true)
        {
            animator.SetBool("touch", true);
            yield return new WaitForSecondsRealtime(1);
            Unload();
            Time.timeScale = 1;
            SceneManager.LoadScene("game");
            StopCoroutine("Gameact");
        }
    }
    IEnumerator Openingact()
    {
        while (true)
        {
            animator.SetBool("touch", true);
            yield return new WaitForSecondsRealtime(1);
            Unload();
            Time.timeScale = 1;
            SceneManager.LoadScene("opening");
            StopCoroutine("Gameact");
        }
    }
}
