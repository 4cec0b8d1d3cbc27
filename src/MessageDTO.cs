/// <summary>
/// One message of a thread.
/// </summary>
public class MessageDTO : ThreadDTO
{
	public string receiver;
	public string sender;
	public string content;
}
