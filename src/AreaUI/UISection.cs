namespace AreaUI
{
    /// <summary>
    /// The lobby's areas, each with its view; Undefined while the player stands in none.
    /// </summary>
    public enum UISection
    {
        Undefined,
        Shop,
        Wardrobe,
        Profile,
        Arena
    }
}
