/*
 * Keeps a fixed set of loading messages and returns one at random.
 */
using UnityEngine;

public static class Phrases
{
	public static readonly string[] PHRASES = {
			"Generating next funny line...",
			"Entertaining you while you wait...",
			"Making you a cookie...",
			"Spinning the wheel of fortune...",
			"Spinning up the hamster...",
			"We're testing your patience...",
			"Loading humorous message...",
			"Warming up Large Hadron Collider..."
	};

	public static string GetRandomPhrase()
	{
		// Integer Random.Range excludes its upper bound, so the index stays between 0 and Length -
		// 1.
		int index = Random.Range(0, PHRASES.Length);
		return PHRASES[index];
	}
}
