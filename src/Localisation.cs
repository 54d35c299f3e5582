/// <summary>
/// The game's texts, one entry a language, indexed by UIController.lang. English is index 0.
/// </summary>
public class Localisation
{
    public string rewardmsg;
    public string shopgold;

    public static Localisation[] list =
    {
        new Localisation { rewardmsg = "You got", shopgold = "gold" }
    };
}
