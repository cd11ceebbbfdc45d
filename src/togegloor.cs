/*
 * Puts the toto child back at its local origin and activates it each time this object is enabled.
 */
using UnityEngine;

public class togegloor : MonoBehaviour
{
    public GameObject toto;
    void OnEnable()
    {
        toto.transform.localPosition = Vector3.zero;
        toto.SetActive(true);
    }
}
