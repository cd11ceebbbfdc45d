/*
 * Runs each rendered camera frame through the monoTone material before display.
 */
using UnityEngine;

public class PostEffect : MonoBehaviour {

    public Material monoTone;

    void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        Graphics.Blit(src, dest, monoTone);
    }
}
