/*
 * Replaces the camera's rendered image with the source texture every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChangeRenderSrc : MonoBehaviour
{	
	public RenderTexture source;
	void OnRenderImage(RenderTexture src, RenderTexture dest)
	{
		Graphics.Blit(source ,dest);
	}
}
