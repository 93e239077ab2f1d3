/*
 * Declares a set of string-similarity measures plus a case-sensitivity flag, and four comparison
 * tolerances, one of them Manual.
 */
using UnityEngine;

namespace FuzzyString
{
	public enum FuzzyStringComparisonOptions
	{
		UseHammingDistance,
		UseJaccardDistance,
		UseJaroDistance,
		UseJaroWinklerDistance,
		UseLevenshteinDistance,
		UseLongestCommonSubsequence,
		UseLongestCommonSubstring,
		UseNormalizedLevenshteinDistance,
		UseOverlapCoefficient,
		UseRatcliffObershelpSimilarity,
		UseSorensenDiceDistance,
		UseTanimotoCoefficient,
		CaseSensitive
	}
	
	public enum FuzzyStringComparisonTolerance
	{
		Strong,
		Normal,
		Weak,
		Manual
	}
}
