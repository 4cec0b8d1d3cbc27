/*
 * Page container holding variation cells with CharacterDTO data.
 */
using UnityEngine;

public class VariationPage : AwsomePageContainer<CharacterRegularCell, CharacterDTO>
{
}
