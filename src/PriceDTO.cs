/*
 * An amount and the currency it is in, serializable by Unity.
 */
using System;

[Serializable]
public struct PriceDTO
{
	public int value;
	public Currency type;

	public PriceDTO(int value, Currency type)
	{
		this.value = value;
		this.type = type;
	}
}
