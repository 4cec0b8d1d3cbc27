/*
 * Converts a token purchase item to and from a three-entry list of ID, token count and product
 * type.
 */
using System.Collections;

public class TokensItem
{
    public string ItemID = "";
    public int Tokeny;
    public int ProductType;

    public ArrayList getPakiet()
    {
        ArrayList p = new ArrayList();

        p.Add(ItemID);
        p.Add(Tokeny);
        p.Add(ProductType);

        return p;
    }

    /// <summary>
    /// Reads entries in the order getPakiet writes them; a slot 1 or 2 that does not hold a boxed
    /// int throws InvalidCastException.
    /// </summary>
    public static TokensItem get(ArrayList d)
    {

        TokensItem it = new TokensItem();
        it.ItemID = (string)d[0];
        it.Tokeny = (int)d[1];
        it.ProductType = (int)d[2];

        return it;
    }

}
