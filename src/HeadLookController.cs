/*
 * Turns a robot's upper body and head toward target, a point WarriorAttack keeps up to date.
 * Each segment is the bone chain from firstTransform down to lastTransform. In LateUpdate, after
 * the animation has posed the bones, the chain is bent so that the segment's look direction
 * turns toward target: the horizontal and the vertical angle follow it at the segment's
 * responsiveness, up to maxBendingAngle, at most maxAngleDifference behind, and leave the last
 * thresholdAngleDifference degrees alone. Each joint takes bendingMultiplier of the bend still
 * left, the last joint all the rest. A non-affected joint (e.g. an arm) keeps the share effect of
 * the rotation it had before the bend. With overrideAnimation the chain bends from its rest pose
 * instead of the animated one; stopped holds the pose as it is.
 */
using UnityEngine;

public class HeadLookController : MonoBehaviour
{
	public BendingSegment[] segments;
	public NonAffectedJoints[] nonAffectedJoints;
	public Vector3 target = Vector3.zero;
	public bool overrideAnimation = false;
	public bool stopped = false;
	
	// A bone this script turns: its rest pose, the pose this frame's bend starts from and the
	// rotation the last bend left on it (a different one means the animation has posed it).
	class Bone
	{
		public Transform joint;
		public Quaternion rest;
		public Quaternion pose;
		public Quaternion written;
	}
	
	Bone[][] chains;
	Bone[] unaffected;
	Quaternion[] unbentRotations;
	
	void Start()
	{
		if (segments == null)
			segments = new BendingSegment[0];
		if (nonAffectedJoints == null)
			nonAffectedJoints = new NonAffectedJoints[0];
		
		chains = new Bone[segments.Length][];
		for (int s = 0; s < segments.Length; s++)
		{
			chains[s] = new Bone[0];
			BendingSegment segment = segments[s];
			if (segment == null || segment.firstTransform == null || segment.lastTransform == null)
				continue;
			
			// the chain runs up from the last joint to the first
			int length = 1;
			Transform t = segment.lastTransform;
			while (t != segment.firstTransform && t.parent != null)
			{
				t = t.parent;
				length++;
			}
			if (t != segment.firstTransform)
				continue;
			
			segment.chainLength = length;
			segment.origRotations = new Quaternion[length];
			chains[s] = new Bone[length];
			t = segment.lastTransform;
			for (int i = length - 1; i >= 0; i--)
			{
				chains[s][i] = NewBone(t);
				segment.origRotations[i] = t.localRotation;
				t = t.parent;
			}
			
			// the robot's forward and up, in the space of the unbent segment's last joint
			Quaternion toJoint = Quaternion.Inverse(segment.lastTransform.rotation);
			segment.referenceLookDir = toJoint * transform.forward;
			segment.referenceUpDir = toJoint * transform.up;
			segment.angleH = 0;
			segment.angleV = 0;
		}
		
		unaffected = new Bone[nonAffectedJoints.Length];
		unbentRotations = new Quaternion[nonAffectedJoints.Length];
		for (int j = 0; j < nonAffectedJoints.Length; j++)
		{
			if (nonAffectedJoints[j] != null && nonAffectedJoints[j].joint != null)
				unaffected[j] = NewBone(nonAffectedJoints[j].joint);
		}
	}
	
	Bone NewBone(Transform joint)
	{
		Bone bone = new Bone();
		bone.joint = joint;
		bone.rest = joint.localRotation;
		bone.pose = bone.rest;
		bone.written = bone.rest;
		return bone;
	}
	
	void LateUpdate()
	{
		if (stopped || chains == null)
			return;
		
		// the pose to bend from
		foreach (Bone[] chain in chains)
		{
			foreach (Bone bone in chain)
				Pose(bone);
		}
		foreach (Bone bone in unaffected)
			Pose(bone);
		
		for (int j = 0; j < unaffected.Length; j++)
		{
			if (Alive(unaffected[j]))
				unbentRotations[j] = unaffected[j].joint.rotation;
		}
		
		for (int s = 0; s < chains.Length; s++)
			Bend(segments[s], chains[s]);
		
		for (int j = 0; j < unaffected.Length; j++)
		{
			if (Alive(unaffected[j]))
			{
				Transform joint = unaffected[j].joint;
				joint.rotation = Quaternion.Slerp(joint.rotation, unbentRotations[j], nonAffectedJoints[j].effect);
			}
		}
		
		foreach (Bone[] chain in chains)
		{
			foreach (Bone bone in chain)
				Written(bone);
		}
		foreach (Bone bone in unaffected)
			Written(bone);
	}
	
	static bool Alive(Bone bone)
	{
		return bone != null && bone.joint != null;
	}
	
	void Pose(Bone bone)
	{
		if (!Alive(bone))
			return;
		if (overrideAnimation)
			bone.pose = bone.rest;
		else if (bone.joint.localRotation != bone.written)
			bone.pose = bone.joint.localRotation;
		bone.joint.localRotation = bone.pose;
	}
	
	static void Written(Bone bone)
	{
		if (Alive(bone))
			bone.written = bone.joint.localRotation;
	}
	
	void Bend(BendingSegment segment, Bone[] chain)
	{
		if (chain.Length == 0 || segment.lastTransform == null)
			return;
		
		Quaternion unbent = segment.lastTransform.rotation;
		Vector3 look = unbent * segment.referenceLookDir;
		segment.dirUp = (unbent * segment.referenceUpDir).normalized;
		Vector3 up = segment.dirUp;
		Vector3 flatLook = look - up * Vector3.Dot(look, up);
		
		// the angles to the target: around up, and above the look direction's height
		Vector3 toTarget = target - segment.lastTransform.position;
		float wantedH = segment.angleH;
		float wantedV = segment.angleV;
		if (toTarget.sqrMagnitude > 0.0001f)
		{
			Vector3 flatTarget = toTarget - up * Vector3.Dot(toTarget, up);
			wantedH = 0;
			if (flatLook.sqrMagnitude > 0.0001f && flatTarget.sqrMagnitude > 0.0001f)
			{
				wantedH = Vector3.Angle(flatLook, flatTarget);
				if (Vector3.Dot(Vector3.Cross(flatLook, flatTarget), up) < 0)
					wantedH = -wantedH;
			}
			wantedV = Vector3.Angle(look, up) - Vector3.Angle(toTarget, up);
		}
		
		segment.angleH = Follow(segment, segment.angleH, wantedH);
		segment.angleV = Follow(segment, segment.angleV, wantedV);
		
		// the whole bend, spread over the chain from the first joint on
		Vector3 right = Vector3.Cross(up, flatLook).normalized;
		Quaternion bend = Quaternion.AngleAxis(segment.angleH, up) * Quaternion.AngleAxis(-segment.angleV, right);
		float multiplier = Mathf.Clamp01(segment.bendingMultiplier);
		float left = 1;
		for (int i = 0; i < chain.Length; i++)
		{
			float share = (i == chain.Length - 1) ? left : left * multiplier;
			left -= share;
			if (Alive(chain[i]))
			{
				Transform joint = chain[i].joint;
				joint.rotation = Quaternion.Slerp(Quaternion.identity, bend, share) * joint.rotation;
			}
		}
	}
	
	// Moves an angle toward the wanted one.
	static float Follow(BendingSegment segment, float angle, float wanted)
	{
		wanted = Mathf.Clamp(wanted, -segment.maxBendingAngle, segment.maxBendingAngle);
		
		float difference = wanted - angle;
		float threshold = segment.thresholdAngleDifference;
		if (difference > threshold)
			wanted -= threshold;
		else if (difference < -threshold)
			wanted += threshold;
		else
			return angle;
		
		angle = Mathf.Lerp(angle, wanted, segment.responsiveness * Time.deltaTime);
		return Mathf.Clamp(angle, wanted - segment.maxAngleDifference, wanted + segment.maxAngleDifference);
	}
}
