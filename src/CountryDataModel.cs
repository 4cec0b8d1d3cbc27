/*
 * Copies the country list from the init data, logs its count, and finishes in a single step.
 */
using System;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class CountryDataModel: IInitializable
{
	public List<CountryDTO> availableCountries;

	public IEnumerator Initialize(ComInitDTO initData)
	{
		availableCountries = initData.countryList;
		Logger.Log(availableCountries.Count);
		yield return true;
	}
}
