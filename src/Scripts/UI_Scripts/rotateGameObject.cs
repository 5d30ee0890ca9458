/*
 * Rotates the object each frame around axis at speed degrees per second for each unit of axis.
 */
using UnityEngine;

[System.Serializable]
public class rotateGameObject : MonoBehaviour {

//rotation axis
public Vector3 axis;

//rotatation speed
public int speed = 0;

public void Update () {

transform.Rotate(axis * speed * Time.deltaTime);
 
}
}
