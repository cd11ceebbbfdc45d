/*
 * Component that only carries a public sound index, sdnum, on its object.
 */
using UnityEngine;

public class sounds_tag : MonoBehaviour {

	public int sdnum;

}
