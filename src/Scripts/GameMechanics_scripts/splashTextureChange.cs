/*
 * Gives a splash a random texture and fades its _TintColor alpha each frame: i starts at 1 and
 * drops by a quarter per second, reaching 0 after four seconds, and the object is destroyed after
 * six.
 */
using UnityEngine;
/// <summary>
/// Splash texture change.
/// </summary>
[System.Serializable]
public class splashTextureChange : MonoBehaviour	{
	
	
	//splash texture list
	public Texture[] textures;
	public Color color;
	public float i = 1;
	
	public void Start () {
		
		Destroy(gameObject,6);
		
		GetComponent<Renderer>().material.mainTexture = textures[Random.Range(0,textures.Length)];
	 	color = GetComponent<Renderer>().material.GetColor("_TintColor");
	}
	
	public void Update () {
		
		
		i -= Time.deltaTime/4;
		color.a = i ;
		
		GetComponent<Renderer>().material.SetColor("_TintColor", color);
		
	}
}
