/*
 * Cycles this renderer's main texture through textures by elapsed time, switching every
 * changeInterval seconds and wrapping around.
 */
using UnityEngine;

[System.Serializable]
public class MaterialChange : MonoBehaviour
{
	public Texture[] textures;
 
	public float changeInterval = 0.24f;
 
	public virtual void Start() 
	{
	}
	
	public virtual void Update()
	{
		if(textures.Length == 0)
			return;
 
		// For example, Time.time 1.0 divided by 0.24 gives 4; with three textures, 4 % 3 picks
		// index 1.
		int index = (int)(Time.time / changeInterval);
		index = index % textures.Length;
		renderer.material.mainTexture = textures[index];
	}
}
