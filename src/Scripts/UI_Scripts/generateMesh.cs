/*
 * Builds a width × height quad in the local XY plane with one corner at the origin, normals facing
 * -z and UVs spanning the whole texture, and assigns it to this object's MeshFilter.
 */
using UnityEngine;

[System.Serializable]
public class generateMesh : MonoBehaviour	{


		public float width = 0;
		public float height = 0;
		
	public void Start () {

 	MeshFilter mf = GetComponent<MeshFilter>();

	Mesh mesh = new Mesh();
	mf.mesh = mesh;
	 
	mesh.vertices = new Vector3[] {
			new Vector3(0,0,0),
			new Vector3(width,0,0),
			new Vector3(0,height,0),
			new Vector3(width,height,0)
		};
	
		// Each triangle, 0-2-1 and 2-3-1, joins two opposite corners of the quad with a third
		// vertex.
		mesh.triangles = new int[] 		{ 0,2,1,2,3,1, 0,2,1,2,3,1};
		
		
		
		mesh.normals = new Vector3[] {
			-Vector3.forward,-Vector3.forward,
			-Vector3.forward,-Vector3.forward
		};
		mesh.uv = new Vector2[] {
			new Vector2(0,0),
			new Vector2(1,0),
			new Vector2(0,1),
			new Vector2(1,1)
		};
	
	}
	
	 
}
