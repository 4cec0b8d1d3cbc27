/// <summary>
/// Announcer clips. The Announce message carries the number; the names are also built as strings
/// ("UA_" + seconds) and name the clip under Resources/Sounds/Announcer.
/// </summary>
public enum AudioID
{
	None = 0,
	UA_1 = 1,
	UA_2 = 2,
	UA_3 = 3,
	UA_Prepare_For_Battle = 4,
	UA_The_Battle_Begins = 5,
	UA_1_minute_remaining = 6,
	UA_2_minutes_remaining = 7,
	UA_You_Have_Been_Slain = 8,
	UA_First_Blood = 9,
	UA_First_Place = 10,
	UA_Second_Place = 11,
	UA_Third_Place = 12,
	UA_Hahahahahahahahaha = 13
}
