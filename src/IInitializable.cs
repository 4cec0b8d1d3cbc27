using System.Collections;

/// <summary>
/// A data model that GameManager initializes, one after another as coroutines, once the master
/// server has answered Init.
/// </summary>
public interface IInitializable
{
	IEnumerator Initialize(ComInitDTO initData);
}
