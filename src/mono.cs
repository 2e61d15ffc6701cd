/// <summary>
/// Enums for a curve generation method and Voronoi peak shape; NUM_METHODS is 5, the count of
/// methods before it.
/// </summary>
public enum e2dGeneratorCurveMethod : int {
	PERLIN,
	MIDPOINT,
	VORONOI,
	WALK,
	PEAKS,
	NUM_METHODS
};
public enum e2dVoronoiPeakType : int {
	LINEAR,
	SINE,
	QUADRATIC
};
