/*
 * Sound player reached through setmnl, which finds an existing instance or creates one. Sounds(i)
 * plays adcs[i] one-shot through the static source set in Awake.
 */
using UnityEngine;
public class se_tarminal : MonoBehaviour {
	
	[SerializeField]
	public AudioClip[] adcs;
	public static AudioSource asc;
	static se_tarminal _setmnl;

	public static se_tarminal setmnl{
		get{
			if(_setmnl == null){
				_setmnl = FindObjectOfType<se_tarminal>();
				if(_setmnl == null){
					// A component created here has no AudioSource unless one is added, so asc
					// depends on the scene object.
					_setmnl = new GameObject("se_tarminal").AddComponent<se_tarminal>();
				}
			}
			return _setmnl;
		}
	}

	void Awake(){
		asc = GetComponent<AudioSource>();
	}

	public void Sounds(int i){
		asc.PlayOneShot(adcs[i]);
	}
}
