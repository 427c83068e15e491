/*
 * Gives this particle system's material a random tint from four colors and, on about half the
 * runs, swaps its main texture for texture.
 */
using UnityEngine;

[System.Serializable]
public class ColorAnim : MonoBehaviour 
{
	private Material mMaterial;
	public Texture2D texture;

	// Use this for initialization
	public void Start () 
	{
		ParticleRenderer pr=this.GetComponent("ParticleRenderer") as ParticleRenderer;
		mMaterial = pr.material;
        // The int overload excludes the upper bound, so randVal is 1 to 4 and one case always
        // applies.
        int randVal = Random.Range(1, 5);
        switch(randVal)
        {
	      case 1:mMaterial.SetColor("_TintColor", Color.red);
	      break;
		  case 2:mMaterial.SetColor("_TintColor", Color.yellow);
	      break;
		  case 3:mMaterial.SetColor("_TintColor", Color.cyan);
	      break;
		  case 4:mMaterial.SetColor("_TintColor", Color.green);
	      break;
	    }
	
	if(Random.value>=0.5f)//иногда рандомно выбираем нормальную текстуру
    mMaterial.SetTexture("_MainTex", texture);
	}
	
}
