/// <summary>
/// The two currencies of an account.
/// </summary>
public enum Currency
{
	Cash,
	Token
}
