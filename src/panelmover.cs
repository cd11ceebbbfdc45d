/*
 * Opens or closes this object's Animator by setting its "open" bool when the input buttons named
 * onname or offname are released. offname is checked second, so it wins if both fire in one frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnitySampleAssets.CrossPlatformInput;
using UnityEngine.UI;

public class panelmover : MonoBehaviour 
{
    public string onname;
    public string offname;
    public Animator animator;

	public panelmover()
    {

    }

	void Start () 
    {
        animator = GetComponent(typeof(Animator)) as Animator;
    }
    void Update()
    {
        if(CrossPlatformInputManager.GetButtonUp(""+onname))
        {
            animator.SetBool("open", true);
        }
        if(CrossPlatformInputManager.GetButtonUp("" + offname))
        {
            animator.SetBool("open", false);
        }
    }
}
