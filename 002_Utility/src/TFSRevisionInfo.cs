/// <summary>
/// Gives a fixed revision as the sum of two constants: 81744 + 124 = 81868.
/// </summary>
class TfsRevisionInfo {
	public static int ActualRevision {
		get {
			return BaseRevision + RevisionDifference;
		}
	}

	public static int BaseRevision {
		get {
			return 81744;
		}
	}
	public static int RevisionDifference {
		get {
			return 124;
		}
	}
}
