/*
 * Pairs a trail side with a duration in seconds; TrailEffectHandler parses it from JSON.
 */
using System;

[Serializable]
public class TrailData
{
	public TrailEffect.TrailSideType side;
	public float seconds;

	public override string ToString()
	{
		return "side:  " + side.ToString() + ", seconds:  " + seconds.ToString();
	}
}
