using UnityEngine;

[AddComponentMenu("Image Effects/Color Adjustments/Color Correction (Ramp)")]
[ExecuteInEditMode]
public class ColorCorrectionEffect : ImageEffectBase {
	public Texture textureRamp;
	
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination) {
		// The ramp is set on every render, so a change in the inspector shows at once, in edit
		// mode too.
		material.SetTexture ("_RampTex", textureRamp); 

		// Apply a color ramp (old-style)
		Graphics.Blit (source, destination, material);
	}
}
