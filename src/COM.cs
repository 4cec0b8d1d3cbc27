/*
 * Base for handlers of incoming server messages; Execute does nothing unless overridden.
 */
using System.Collections;

public class COM
{
	public virtual void Execute(uJalveviaClient uTC, ArrayList D)
	{

	}
	public void Log(object o)
	{
    }
}
