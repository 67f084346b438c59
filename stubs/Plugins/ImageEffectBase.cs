// Stands in for the engine's standard image-effect base class: a camera script with a shader and a material made from it.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour {
	public Shader shader;
	Material mMaterial;

	// Made from the shader on first use.
	protected Material material {
		get {
			if (mMaterial == null) mMaterial = new Material(shader);
			return mMaterial;
		}
	}

	protected virtual void Start() {
		if (!shader) enabled = false;
	}

	protected virtual void OnDisable() {
		if (mMaterial) DestroyImmediate(mMaterial);
	}
}
