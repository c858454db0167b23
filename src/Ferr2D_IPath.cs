/// <summary>
/// Implemented by any object whose path can be recreated on demand, with a flag asking for a full
/// rebuild.
/// </summary>
public interface Ferr2D_IPath
{
	void RecreatePath(bool aFullRebuild);
}
