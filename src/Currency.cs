/// <summary>
/// The two currencies of an account. Coin is the cash currency under its other name (AvatarBuyCommand
/// sends "C" for it).
/// </summary>
public enum Currency
{
	Cash,
	Token,
	Coin = Cash
}
