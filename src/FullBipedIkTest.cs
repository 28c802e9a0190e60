/*
 * Each LateUpdate copies the world positions of four target transforms onto the hand and foot
 * effectors of a FinalIK FullBodyBipedIK solver, so the limbs are pulled toward those targets.
 */
using UnityEngine;
using RootMotion.FinalIK;
using RootMotion.Demos;
public class FullBipedIkTest : MonoBehaviour {
	public FullBodyBipedIK ik;

	public Transform rightHandPos;
	public Transform rightFootPos;

	public Transform leftHandPos;
	public Transform leftFootPos;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		ik.solver.rightHandEffector.position = rightHandPos.position;
		ik.solver.leftHandEffector.position = leftHandPos.position;
		ik.solver.rightFootEffector.position = rightFootPos.position;
		ik.solver.leftFootEffector.position = leftFootPos.position;
	}
}
