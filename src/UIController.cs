/// <summary>
/// The language the game shows, an index into Localisation.list. 0 is English.
/// </summary>
public class UIController
{
    public static int lang;
}
