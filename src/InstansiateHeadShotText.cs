/*
 * Spawns a head-shot or body-shot prefab at the world origin and parents it under the object
 * tagged Canvas, keeping its world position.
 */
using UnityEngine;

public class InstansiateHeadShotText : MonoBehaviour {

	public GameObject HeadShotImage;
	public GameObject BodyShotImage;

	public void HeadShot()
	{
		GameObject clone = Instantiate(HeadShotImage, new Vector3(0,0,0), Quaternion.identity) as GameObject;
		clone.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);
	}

	public void BodyShot()
	{
		GameObject clone = Instantiate(BodyShotImage, new Vector3(0,0,0), Quaternion.identity) as GameObject;
		clone.transform.SetParent(GameObject.FindGameObjectWithTag("Canvas").transform);
	}
}
