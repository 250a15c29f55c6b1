/// <summary>
/// Callback signature for bone update events, taking the skeleton renderer.
/// </summary>
public delegate void UpdateBonesDelegate (SkeletonRenderer skeletonRenderer);
