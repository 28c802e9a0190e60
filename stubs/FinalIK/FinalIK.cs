// A plain stand-in for the Final IK asset: no IK is solved; the effectors only keep the positions set on them.
using UnityEngine;

namespace RootMotion.FinalIK
{
	public class FullBodyBipedIK : MonoBehaviour
	{
		public IKSolverFullBodyBiped solver = new IKSolverFullBodyBiped();
	}

	public class IKSolverFullBodyBiped
	{
		public IKEffector rightHandEffector = new IKEffector(), leftHandEffector = new IKEffector();
		public IKEffector rightFootEffector = new IKEffector(), leftFootEffector = new IKEffector();
	}

	public class IKEffector
	{
		public Vector3 position;
	}
}

namespace RootMotion.Demos
{
	/// <summary>Empty: FullBipedIkTest and RagdollTest name the namespace and use nothing in it.</summary>
	internal static class Namespace
	{
	}
}
