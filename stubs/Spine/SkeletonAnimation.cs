// Stand-in for the Spine runtime (Spine.Unity components SkeletonRenderer and SkeletonAnimation), on a blank skeleton.
using UnityEngine;
using Spine;

[RequireComponent(typeof(MeshRenderer))]
public class SkeletonRenderer : MonoBehaviour {
	// Made on first use, so an Instantiate copy gets its own.
	[System.NonSerialized] private Skeleton ownSkeleton;

	public Skeleton skeleton {
		get {
			if (ownSkeleton == null) ownSkeleton = new Skeleton();
			return ownSkeleton;
		}
	}
}

public class SkeletonAnimation : SkeletonRenderer, ISkeletonAnimation {
	// The starting animation, as set in Spine's inspector; it starts on Awake or, if named later, the first Update.
	public string AnimationName;
	public bool loop;
	public float timeScale = 1f;

	[System.NonSerialized] private Spine.AnimationState ownState;
	[System.NonSerialized] private bool begun;

	public event UpdateBonesDelegate UpdateLocal;
	public event UpdateBonesDelegate UpdateWorld;
	public event UpdateBonesDelegate UpdateComplete;

	public Spine.AnimationState state {
		get {
			if (ownState == null) ownState = new Spine.AnimationState(skeleton.Data);
			return ownState;
		}
	}

	public Skeleton Skeleton {
		get { return skeleton; }
	}

	void Awake() {
		begin();
	}

	void Update() {
		begin();
		begun = true;
		state.Update(Time.deltaTime * timeScale);
	}

	public void LateUpdate() {
		if (UpdateLocal != null) UpdateLocal(this);
		if (UpdateWorld != null) UpdateWorld(this);
		if (UpdateComplete != null) UpdateComplete(this);
	}

	void begin() {
		if (begun || string.IsNullOrEmpty(AnimationName)) return;
		begun = true;
		state.SetAnimation(0, AnimationName, loop);
	}
}
