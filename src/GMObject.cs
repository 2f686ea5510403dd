using UnityEngine;

/// <summary>
/// Plain holder pairing a Transform with a status flag and an index.
/// </summary>
public class GMObject {

	public Transform gameObject;
	public bool status;
	public int index;

    public GMObject()
    {

    }

	public GMObject(Transform item)
	{
		gameObject = item;
		status = false;
	}

}
