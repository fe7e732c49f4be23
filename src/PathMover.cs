/*
 * Walks this object through the children of the object tagged Path, in order and looping back to
 * the first. It turns smoothly toward each node and notifies any PathTarget on a node it reaches.
 */
using UnityEngine;

public class PathMover : MonoBehaviour {

	public float speed = 5;
	public float rotationSpeed = 5;
	private int nodeIndex = 0;
	private Transform nextNode;

	private GameObject path;

	// Use this for initialization
	void Start () 
	{
		path = GameObject.FindGameObjectWithTag("Path");
		SetNextNode();
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 dir = nextNode.position - transform.position;
		float travelDist = speed * Time.deltaTime;
		// On the frame it arrives, the object does not move; it only switches to the next node.
		if (dir.magnitude <= travelDist)
		{
			OnNodeReached();
			SetNextNode();
		}
		else
		{
			transform.Translate(dir.normalized * travelDist, Space.World);

			Quaternion targetRot = Quaternion.LookRotation(dir);
			transform.rotation = Quaternion.Lerp(transform.rotation, targetRot, Time.deltaTime * rotationSpeed);
		}
	}

	void SetNextNode()
	{
		// Past the last node, the index wraps back to node zero.
		if (nodeIndex >= path.transform.childCount)
		{
			nodeIndex = 0;
		}
		nextNode = path.transform.GetChild(nodeIndex);
		// nodeIndex is left one ahead of nextNode, and GetNodeIndex subtracts that back.
		nodeIndex++;
	}

	void OnNodeReached()
	{
		var targ = nextNode.GetComponent<PathTarget>();
		if (targ == null)
		{
			return;
		}

		targ.OnNodeReached(this.gameObject);
	}

	/// <summary>
	/// Called right after Instantiate, before Start runs, so the first SetNextNode begins at this
	/// index.
	/// </summary>
	public void SetNodeIndex(int index)
	{
		nodeIndex = index;
	}

	public int GetNodeIndex()
	{
		return nodeIndex - 1;
	}
}
