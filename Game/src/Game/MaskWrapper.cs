using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace Game{
	/// <summary>
	/// Swaps the materials of everything under this object's parent for copies that use the
	/// world-coordinate alpha-masked shaders, with this object's own texture as the mask.
	/// </summary>
	public class MaskWrapper : ToJ.Mask{
		private Shader maskedSpriteWorldCoordsShader;
		private Shader maskedUnlitWorldCoordsShader;
		private Shader spriteDefaultShader;
		private Shader unlitTransparentShader;
		private Shader UIDefaultShader;
		private Shader UIDefaultFontShader;
		private Texture maskTexture;

		// It works like this:
		// whenever a material is being swapped, we store the original unmasked and masked materials (one-to-one correspondence)
		// this way if another element that shares the unmasked material is masked, it'll use the masked material stored
		private List<Material> differentOriginalMaterials;
		/// <summary>
		/// Parallel to differentOriginalMaterials: the same index maps an original material to its
		/// masked copy.
		/// </summary>
		private List<Material> differentNewMaterials;
		// ReusableMaterials are materials that are already masked on the current state of the hierarchy
		// if an object that uses one of these is masked, we make it instead use these already defined Materials
		private List<Material> differentReusableMaterials;
		private List<Component> components;

		public MaskWrapper() {
		}

		public void Start () {
			maskedSpriteWorldCoordsShader = Shader.Find("Alpha Masked/Sprites Alpha Masked - World Coords");
			maskedUnlitWorldCoordsShader = Shader.Find("Alpha Masked/Unlit Alpha Masked - World Coords");
			spriteDefaultShader = Shader.Find("Sprites/Default");
			unlitTransparentShader = Shader.Find("Unlit/Transparent");
			UIDefaultShader = Shader.Find("UI/Default");
			UIDefaultFontShader = Shader.Find("UI/Default Font");

			// Without the masked shaders no lists are built, so a later ApplyMaskToChildren still
			// runs but each component then reaches a list that was never built.
			if (maskedSpriteWorldCoordsShader == null || maskedUnlitWorldCoordsShader == null){
				Debug.Log("Shaders necessary for masking don't seem to be present in the project.");
				return;
			}

			// Requires a Renderer on this object; its main texture becomes _AlphaTex on every
			// masked material.
			maskTexture = this.GetComponent<Renderer>().sharedMaterial.mainTexture;
			SetComponentsAndMaterials();
		}

		/// <summary>
		/// Collects the Renderers (including UI elements) under the parent and sets up the different lists
		/// that need to exist in order to efficiently mask everything.
		/// </summary>
		private void SetComponentsAndMaterials(){
			components = new List<Component>();
			// Collects from the parent down, so siblings of the mask and the mask itself are
			// included; the mask itself is skipped later by its gameObject check.
			components.AddRange(this.transform.parent.gameObject.GetComponentsInChildren<Renderer>());
			components.AddRange(this.transform.parent.gameObject.GetComponentsInChildren<Graphic>());

			differentOriginalMaterials = new List<Material>();
			differentNewMaterials = new List<Material>();
			differentReusableMaterials = GetAllReusableMaterials(components, maskedSpriteWorldCoordsShader, maskedUnlitWorldCoordsShader);
		}

		/// <summary>
		/// Applies the mask to each collected component using ApplyMaskToComponent
		/// </summary>
		public void ApplyMaskToChildren(){
			// Rebuilds the lists on every call, so the original-to-masked map only shares copies
			// within a single pass.
			SetComponentsAndMaterials();
			foreach(Component component in components){
				ApplyMaskToComponent(component);
			}
		}

		/// <summary>
		/// Applies the mask to the renderer or UI element provided efficiently, using Sprites/Default or Unlit/Transparent Materials if possible.
		/// </summary>
		/// <param name="component">Component.</param>
		public void ApplyMaskToComponent(Component component){
			// The mask's own object is never masked.
			if (component.gameObject != this.gameObject) {
				List<Material> componentMaterials = new List<Material>();
				List<bool> isText = new List<bool> ();

				// we add different types of components to the list and also check if they use text (if we need to use different parameters)
				if(component is Renderer){
					componentMaterials.AddRange(((Renderer)component).sharedMaterials);
					for(int i = 0; i < ((Renderer)component).sharedMaterials.Length; i++){
						isText.Add(false);
					}
				}else if(component is Graphic){
					// Graphic.material may be a default material shared by many elements, so the
					// map reuses one masked copy for all of them.
					componentMaterials.Add(((Graphic)component).material);
					isText.Add(component is Text);
				}

				bool materialsWereChanged = false;
				// go through each of the component materials
				for(int i = 0; i < componentMaterials.Count; i++){
					Material material = componentMaterials[i];
					if(material == null){
						continue;
					}

					// if the component doesn't use a material present in our list that we didn't swap
					if(!differentOriginalMaterials.Contains(material)){
						Material newMaterial = null;

						// check if the current material uses Sprites/Default or Unlit/Transparent
						if(material.shader == spriteDefaultShader || material.shader == unlitTransparentShader ||
						   material.shader == UIDefaultShader || material.shader == UIDefaultFontShader){

							// if the current material uses Sprites, try to find a suitable already masked material
							Material suitableMaskedMaterial = FindSuitableMaskedMaterial(material, differentReusableMaterials, 
								maskedSpriteWorldCoordsShader, maskedUnlitWorldCoordsShader, 
								spriteDefaultShader, unlitTransparentShader, 
								UIDefaultShader, UIDefaultFontShader
							);

							if(suitableMaskedMaterial == null){ // we try to find a masked material we can re-use
								// if we didn't find one, it means there are no other elements that are currently masked that use a shader
								// that can be masked using our 'world coord' shaders, so we make a new material else just swap it
								differentOriginalMaterials.Add(material);
								// Copies the material rather than editing it, so unmasked users of
								// the original keep their shader.
								Material maskedMaterial = new Material(material);
								if(material.shader == spriteDefaultShader){
									maskedMaterial.shader = maskedSpriteWorldCoordsShader;
								}else if(material.shader == unlitTransparentShader){
									maskedMaterial.shader = maskedUnlitWorldCoordsShader;
								}else if(material.shader == UIDefaultShader){
									maskedMaterial.shader = maskedSpriteWorldCoordsShader;
								}else if(material.shader == UIDefaultFontShader){
									maskedMaterial.shader = maskedSpriteWorldCoordsShader;
								}
								if(isText[i]){
									maskedMaterial.SetFloat("_IsThisText", 1f);
								}
								// The " Masked" suffix is part of the name test
								// FindSuitableMaskedMaterial uses to reuse copies.
								maskedMaterial.name += " Masked";
								maskedMaterial.SetTexture("_AlphaTex", maskTexture);
								newMaterial = maskedMaterial;
								differentNewMaterials.Add(maskedMaterial);
								componentMaterials[i] = maskedMaterial; // we add the Masked material to the list
								materialsWereChanged = true;
							}else{ // so we use the already masked material
								componentMaterials[i] = suitableMaskedMaterial; // we add the Masked material to the list
								materialsWereChanged = true;
								// A reused material may carry an older mask's texture, so
								// _AlphaTex is always reset.
								suitableMaskedMaterial.SetTexture("_AlphaTex", maskTexture);
								newMaterial = suitableMaskedMaterial;
							}
						}else if(material.shader == maskedSpriteWorldCoordsShader || material.shader == maskedUnlitWorldCoordsShader){
							// just check if the already masked unique instance is using the correct AlphaTex
							if(material.GetTexture("_AlphaTex") != maskTexture){
								material.SetTexture("_AlphaTex", maskTexture);
							}
							if(isText[i]){
								material.SetFloat("_IsThisText", 1f);
							}
							newMaterial = material;
						}

						// at the end we set the mask parameters (if we used or created a masked material)
						if(newMaterial != null){
							SetMaskMappingAxisInMaterial(maskMappingWorldAxis, newMaterial);
							SetMaskBoolValueInMaterial("_ClampHoriz", clampAlphaHorizontally, newMaterial);
							SetMaskBoolValueInMaterial("_ClampVert", clampAlphaVertically, newMaterial);
							SetMaskBoolValueInMaterial("_UseAlphaChannel", useMaskAlphaChannel, newMaterial);
						}
					}else{
						int index = differentOriginalMaterials.IndexOf(material);
						componentMaterials[i] = differentNewMaterials[index];
						materialsWereChanged = true;
					}
				}

				// we finally update the materials if they were changed
				if(materialsWereChanged){
					if(component is Renderer){
						((Renderer)component).sharedMaterials = componentMaterials.ToArray();
					}else if(component is Graphic){
						((Graphic)component).material = componentMaterials[0];
					}
				}
			}
		}

		/// <summary>
		/// Reuse needs the matching masked shader, the name with " Masked" appended, and equal
		/// colour, PixelSnap or texture depending on the shader. UI/Default sources never match
		/// here, so they always get a fresh copy.
		/// </summary>
		private Material FindSuitableMaskedMaterial(Material nonMaskedMaterial, List<Material> differentReusableMaterials, Shader maskedSpriteWorldCoordsShader, 
			Shader maskedUnlitWorldCoordsShader, Shader spriteDefaultShader, Shader unlitTransparentShader, Shader UIDefaultShader, Shader UIDefaultFontShader){
			// go through every reusable material to find one that suits the non masked material
			// which means it must be of like form (Sprites/Default --> Sprites/Default Masked) and have the same characteristics
			foreach(Material material in differentReusableMaterials){
				if(nonMaskedMaterial.shader == spriteDefaultShader && material.shader == maskedSpriteWorldCoordsShader){
					if(material.name == nonMaskedMaterial.name + " Masked" && material.GetColor("_Color") == nonMaskedMaterial.GetColor("_Color") &&
					   material.GetFloat("PixelSnap") == nonMaskedMaterial.GetFloat("PixelSnap")){
						return material;
					}
				}else if(nonMaskedMaterial.shader == unlitTransparentShader && material.shader == maskedUnlitWorldCoordsShader){
					if(material.name == nonMaskedMaterial.name + " Masked" && material.mainTexture == nonMaskedMaterial.mainTexture){
						return material;
					}
				}else if(nonMaskedMaterial.shader == UIDefaultFontShader && material.shader == maskedSpriteWorldCoordsShader){
					if(material.name == nonMaskedMaterial.name + " Masked" && material.GetColor("_Color") == nonMaskedMaterial.GetColor("_Color")){
						return material;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// This method will go through all the components provided and store their already masked materials
		/// they can then be potentially used over newly masked materials
		/// </summary>
		/// <returns>The reusable materials.</returns>
		/// <param name="components">Components.</param>
		/// <param name="maskedSpriteWorldCoordsShader">Masked sprite world coords shader.</param>
		/// <param name="maskedUnlitWorldCoordsShader">Masked unlit world coords shader.</param>
		private List<Material> GetAllReusableMaterials(List<Component> components, Shader maskedSpriteWorldCoordsShader, Shader maskedUnlitWorldCoordsShader){
			List<Material> materials = new List<Material>();
			foreach (Component component in components) {
				if (component.gameObject != this.gameObject) {
					List<Material> componentMaterials = new List<Material> ();

					if (component is Renderer) {
						componentMaterials.AddRange (((Renderer)component).sharedMaterials);
					} else if (component is Graphic) {
						componentMaterials.Add (((Graphic)component).material);
					}

					for (int i = 0; i < componentMaterials.Count; i++) {
						Material material = componentMaterials [i];
						if (material == null) {
							continue;
						}
						if (material.shader == maskedSpriteWorldCoordsShader || material.shader == maskedUnlitWorldCoordsShader) {
							materials.Add (material);
						}
					}
				}
			}

			return materials;
		}
	}
}
