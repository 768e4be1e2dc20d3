/*
 * Turns global fog off only while this camera renders, then restores the earlier fog setting.
 */
using UnityEngine;
[RequireComponent(typeof(Camera))]
[AddComponentMenu("Rendering/mapsystem")]
public class disableFogCamera : MonoBehaviour  {
	private bool  revertFogState ;

	public void  OnPreRender (){
		// Saved so cameras rendering after this one keep the scene's own fog setting.
		revertFogState = RenderSettings.fog;
		RenderSettings.fog = false;
	}


	public void  OnPostRender (){
		RenderSettings.fog = revertFogState;
		}
}
