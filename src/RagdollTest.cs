/*
 * Every frame, this snaps the hips, hands and feet of a rig to the world positions of five
 * matching target transforms. Only positions are copied, and rotations are left alone.
 */
using UnityEngine;
using RootMotion.FinalIK;
using RootMotion.Demos;
public class RagdollTest : MonoBehaviour {
	public Transform hips;
	public Transform rightHand;
	public Transform rightFoot;
	public Transform leftHand;
	public Transform leftFoot;

	public Transform hipsPos;
	public Transform rightHandPos;
	public Transform rightFootPos;
	public Transform leftHandPos;
	public Transform leftFootPos;

	// Use this for initialization
	void Start () { 
	}
	
	// Update is called once per frame
	void Update () {
		hips.position = hipsPos.position;
		rightHand.position = rightHandPos.position;
		rightFoot.position = rightFootPos.position;
		leftHand.position = leftHandPos.position;
		leftFoot.position = leftFootPos.position;
	}
}
