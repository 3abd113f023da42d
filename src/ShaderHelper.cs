/*
 * Gathers materials from the renderers on this object and its children, including inactive ones,
 * whose shader name is matched against shaderNames. It fills the shared _materials list at Start
 * and again on each refresh.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class ShaderHelper : MonoBehaviour {
	protected List<Material> _materials = new List<Material>();

	protected abstract string[] shaderNames { get; }

	protected virtual void Start() {
		RefreshMaterialsList();
	}

	public void RefreshMaterialsList() {
		_materials.Clear();
		foreach (Renderer r in GetComponentsInChildren<Renderer>(true)) {
			foreach (Material mat in r.materials) {
				if (pbUtil.Contains(shaderNames, mat.shader.name)) {
					_materials.Add(mat);
				}
			}
		}
	}
}
