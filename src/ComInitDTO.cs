/*
 * Builds the country and language lists from the two Hashtable lists in the first two slots of the
 * init message. Both lists are cleared first, so a repeated Update replaces their contents instead
 * of adding to them.
 */
using Talteno.Extensions;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ComInitDTO : IComDTO
{
    public List<CountryDTO> countryList = new List<CountryDTO>();
    public List<LanguageDTO> languageList = new List<LanguageDTO>();

    public void Update(ArrayList arrayList)
    {
        ArrayList countryListArrayList = (ArrayList)arrayList[0];
        ArrayList altCountryListArrayList = (ArrayList)arrayList[1];

        countryList.Clear();
        languageList.Clear();

        for (int i = 0; i < countryListArrayList.Count; i++)
        {
            var item = (Hashtable)countryListArrayList[i];

            var countryDTO = new CountryDTO();
            countryDTO.id = (int)item["id"];
            // Symbol is upper-cased before the enum lookup; if Symbol is missing, the as cast
            // gives null and ToUpper then throws.
            countryDTO.country = EnumExtensions.FromString<Country>((item["Symbol"] as string).ToUpper());
            countryDTO.name = item["Nazwa"] as string;
            countryDTO.originalName = item["NazwaOficjalna"] as string;

            countryList.Add(countryDTO);
        }

        for (int i = 0; i < altCountryListArrayList.Count; i++)
        {
            var item = (Hashtable)altCountryListArrayList[i];

            var languageDTO = new LanguageDTO();
            // Language entries keep their id and enum in the nested country fields and also store
            // the raw Symbol text in cc, while the enum lookup uses the upper-cased form.
            languageDTO.countryDTO.id = (int)item["id"];
            languageDTO.cc = (string)item["Symbol"];
            languageDTO.countryDTO.country = EnumExtensions.FromString<Country>((item["Symbol"] as string).ToUpper());
            languageDTO.name = item["Nazwa"] as string;
            languageDTO.originalName = item["NazwaOficjalna"] as string;

            languageList.Add(languageDTO);
            Logger.Log("availableLanguage: " + languageDTO.cc);
        }
    }
}
