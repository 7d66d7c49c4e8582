/*
 * Post-processes the camera image by copying it through a material built from Custom/MainShader.
 * Before each copy it pushes the four public values, so inspector edits show at once.
 */
using UnityEngine;

public class scrMainShader : MonoBehaviour {
	public float threshold = 0.45f;
	public float ratioOfColors = 0.15f;
	public Vector3 darkBoost = new Vector3(0.6f, 0.6f, 0.6f);
	public Vector3 lightBoost = new Vector3(1.0f,1.0f,1.0f);
	private Material material;

	void Awake () {
		material = new Material (Shader.Find("Custom/MainShader"));
	}

	void OnRenderImage(RenderTexture source, RenderTexture destination){
		material.SetVector("_DarkBoost", darkBoost);
		material.SetVector("_LightBoost", lightBoost);
		material.SetFloat("_Threshold", threshold);
		material.SetFloat("_RatioOfColors", ratioOfColors);
		Graphics.Blit(source, destination, material);
	}
}
