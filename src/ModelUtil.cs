/*
 * Swaps the renderer material on one target object between a normal and a transparent material,
 * and tints the transparent one.
 */
using UnityEngine;

public class ModelUtil : MonoBehaviour {

	public Material normalMaterial;
	public Material transparentMaterial;
	public GameObject materialObj;

	public void SetNormalMaterial () {
		materialObj.renderer.material = normalMaterial;
	}
	public void SetTransparentMaterial () {
		materialObj.renderer.material = transparentMaterial;
	}
	public void SetColor(Color color) {
		transparentMaterial.color = color;
	}

	public Color GetColor() {
		return Color.white;
	}
}
