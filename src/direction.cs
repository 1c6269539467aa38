/// <summary>
/// The side that a side obstacle comes from.
/// </summary>
public enum direction {
	left,
	right
}
