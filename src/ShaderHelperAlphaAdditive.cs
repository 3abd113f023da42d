/*
 * After each frame's updates, writes glow and alpha intensities to every material the base class
 * collected for the Alpha Additive shader, optionally scaled per material.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShaderHelperAlphaAdditive : ShaderHelper {
	public float glowIntensity;
	public float alphaIntensity;

	public bool isDifferentGlow;
	public List<float> glowCoefficient;

	protected override string[] shaderNames { get {
		return new string[] {"CKZ2/Alpha Additive"};
	} }

	void LateUpdate () {
		foreach(Material mat in _materials) {
			// With isDifferentGlow set, material i uses glowCoefficient[i], and materials past the
			// list's end use 1; a coefficient of 0.5 halves both values.
			float coef = (isDifferentGlow && glowCoefficient != null && _materials.IndexOf(mat) < glowCoefficient.Count) ? glowCoefficient[_materials.IndexOf(mat)] : 1f;
			mat.SetFloat("_GlowIntensity", glowIntensity * coef);
			mat.SetFloat("_AlphaIntensity", alphaIntensity * coef);
		}
	}
}
