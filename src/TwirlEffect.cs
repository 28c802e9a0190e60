/*
 * Distorts the camera image on each render by handing its material and its angle, center and
 * radius fields to ImageEffects.RenderDistortion, also in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Displacement/Twirl")]
public class TwirlEffect : ImageEffectBase
{
    public Vector2 radius = new Vector2(0.3f, 0.3f);
    
    public float angle = 50;
    
    public Vector2 center = new Vector2(0.5f, 0.5f);
    
	// Called by camera to apply image effect
    void OnRenderImage (RenderTexture source, RenderTexture destination)
    {
        ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
    }		
}
