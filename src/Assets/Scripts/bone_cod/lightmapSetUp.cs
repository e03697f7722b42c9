/*
 * Runs once on Awake and, for every enabled renderer in layers 27 or 28 with a lightmap index that
 * is valid (0 to 253 and below the lightmap count), replaces three known lightmap shaders with the
 * custom shaders set on this component. Each replaced material gets that lightmap's far texture,
 * plus the renderer's lightmap scale and offset, in its "_mLight" slot. Materials with other
 * shaders are left as they are.
 */
using UnityEngine;

[System.Serializable]
public class lightmapSetUp : MonoBehaviour {

	// affect the shaders that are using the lightmaps	
	public Shader mCustomUnlit; // you can set these on the prefab
	public Shader mCustomUnlitAlpha;
	public Shader mCustomUnlitAlphaPlus1;
	
	public void Awake () {
		
		bool enabled = true;
		
		Debug.Log("lightmap");
		
		GameObject scoreGlobalGO = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		scoreGlobalUNL scoreGlobal;
		if(scoreGlobalGO)
			scoreGlobal = (scoreGlobalUNL) scoreGlobalGO.GetComponent(typeof(scoreGlobalUNL));
		
		Renderer[] renderers = (Renderer[]) FindObjectsOfType(typeof(Renderer));
				
		Shader shaderWithLighmap = Shader.Find("Mobile/Unlit (Supports Lightmap)");
		Shader shaderWithTransparentLightmap = Shader.Find("ZallaNia/Mobile/Unlit + alpha double side + Lightmap");
		Shader shaderWithTransparentLightmapPlus1 = Shader.Find("ZallaNia/Mobile/Unlit + alpha double side + Lightmap + 1");
		
		int numLightmaps = LightmapSettings.lightmaps.Length;
		for (int i = 0; i < renderers.Length ; ++i) {
			
			if(renderers[i].enabled == enabled){
					
				// The tiling/offset vector packs the scale into x,y and the offset into z,w.
				Vector4 lightmapTilingOffset = renderers[i].lightmapTilingOffset;
				Vector2 lightmapScale = new Vector2(lightmapTilingOffset.x, lightmapTilingOffset.y);
				Vector2 lightmapOffset = new Vector2(lightmapTilingOffset.z, lightmapTilingOffset.w);
				int id = renderers[i].lightmapIndex;
				
				if(renderers[i].gameObject.layer == 28 || renderers[i].gameObject.layer == 27){
					
					if ((id >= 0) && (id < 254) && (id < numLightmaps)){
						
						Texture lightmapTexture = LightmapSettings.lightmaps[id].lightmapFar;
						
						Material[] materials = renderers[i].materials;
						
						for (int n = 0; n < renderers[i].materials.Length; ++n) {
							bool changed = false;
							// apply this lightmap to those materials using one of our custom shaders
							if (materials[n].shader == shaderWithLighmap){	
								materials[n].shader = mCustomUnlit;
								changed = true;
							}
							else if (materials[n].shader == shaderWithTransparentLightmap){	
								materials[n].shader = mCustomUnlitAlpha;
								changed = true;
							}
							else if (materials[n].shader == shaderWithTransparentLightmapPlus1){	
								materials[n].shader = mCustomUnlitAlphaPlus1;
								changed = true;
							}
							
							// Only materials whose shader was swapped get the lightmap texture.
							if(changed){
								
								materials[n].SetTexture("_mLight", lightmapTexture);
								materials[n].SetTextureScale("_mLight", lightmapScale);
								materials[n].SetTextureOffset("_mLight", lightmapOffset);
								
							}
						}
					}
				}
			}
		}
	}
}
