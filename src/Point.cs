/*
 * Pulls this object toward the object tagged MagneticField while it is closer than distance, at up
 * to speed units per second. FindGameObjectWithTag finds only active objects, so an inactive field
 * pulls nothing.
 */
using UnityEngine;



public class Point : MonoBehaviour

{

	public float speed;

	public float distance;




	private void Start()

	{

	}

	private void Update()

	{
		if (GameObject.FindGameObjectWithTag("MagneticField") != null)
		{
			if (Vector2.Distance(transform.position, GameObject.FindGameObjectWithTag("MagneticField").transform.position) < distance)
			{
				transform.position = Vector2.MoveTowards(transform.position, GameObject.FindGameObjectWithTag("MagneticField").transform.position, Time.deltaTime * speed);
			}
		}

	}

}
