using System;

/// <summary>
/// A message thread as the inbox lists it.
/// </summary>
public class ThreadDTO
{
	public string id;
	public string title;
	public bool hasBeenRead;
	public DateTime receivedDate;
}
