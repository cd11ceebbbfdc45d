/*
 * Runs a save-data deletion dialog that needs repeated confirmation. Each release of the del_y
 * button advances num, and Texter rewrites the prompt every frame from num and als.word. When num
 * reaches 4, Texter erases all PlayerPrefs, hides _brain, disables kekeke and calls fader.menuer
 * to load the menu. While the component is enabled, Looper makes the brain image flicker. Anims
 * and closer hide delb at steps 3 and 4.
 */
using System.Collections;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine;
using UnityEngine.UI;

public class deleter : MonoBehaviour
{
    public Text tex;
    int num;
    public fader fel;
    public Button kekeke;
    [SerializeField] GameObject delb;
    [SerializeField] Animator anim;
    [SerializeField] GameObject _anim;
    [SerializeField] Image brain;
    [SerializeField] GameObject _brain;
    void OnEnable()
    {
        // Enabling resets the dialog to its first prompt.
        num = 0;
        _anim.SetActive(false);
        anim.SetBool("open", true);
        StartCoroutine("Looper");
    }
    void OnDisable()
    {
        StopCoroutine("Looper");
    }
    IEnumerator Looper()
    {
        // One wait object is cached and reused on every iteration.
        WaitForSeconds wait = new WaitForSeconds(0.06f);
        while (true)
        {
            for (int i = 0; i < 2; i++)
            {
                // Alpha alternates between 0.7 and 1.7 every 0.06 seconds.
                brain.color = new Vector4(1, 1, 1, (i % 2) + 0.7f);
                yield return wait;
            }
        }
    }
    public void Anims()
    {
        anim.Play("Base Layer.helpanim", -1, 0);
        if (num == 3)
        {
            delb.SetActive(false);
        }
    }
    public void hajime()
    {
        num = 0;
        _anim.SetActive(true);
        anim.SetBool("open", true);
        anim.Play("Base Layer.helpanim", -1, 0);
    }
    public void closer()
    {
        if (num == 4)
        {
            delb.SetActive(false);
        }
        anim.SetBool("open", false);
    }
    void Update()
    {
        if (CrossPlatformInputManager.GetButtonUp("del_y"))
        {
            // Presses beyond 4 leave num past every branch of Texter, so the last text stays.
            num++;
        }
        Texter();
    }
    void Texter()
    {
        // Any als.word value above 2 matches neither branch and leaves the text unchanged.
        if (als.word <= 1)
        {
            if (num == 0)
            {
                tex.text = "いままでをけしますか?";
            }
            else if (num == 1)
            {
                tex.text = "ほんとうにけしますか?";
            }
            else if (num == 2)
            {
                tex.text = "このそうさはとりけせません.";
            }
            else if (num == 3)
            {
                tex.text = "YESをおしてください.";
            }
            else if (num == 4)
            {
                tex.text = "さくじょしました.";
                _brain.SetActive(false);
                PlayerPrefs.DeleteAll();
                fel.menuer();
                kekeke.interactable = false;
            }
        }
        else if (als.word == 2)
        {
            if (num == 0)
            {
                tex.text = "Do you want \nto delete save data?";
            }
            else if (num == 1)
            {
                tex.text = "Really?";
            }
            else if (num == 2)
            {
                tex.text = "This operation can not\n be undone.";
            }
            else if (num == 3)
            {
                tex.text = "Push the button.";
            }
            else if (num == 4)
            {
                tex.text = "deleted.";
                _brain.SetActive(false);
                PlayerPrefs.DeleteAll();
                fel.menuer();
                kekeke.interactable = false;
            }
        }

    }
}
