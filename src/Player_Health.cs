/// <summary>
/// Singleton holding the player's health, 100 at start, as Player_Health.I.
/// </summary>
public class Player_Health : ALRORIOSingleton<Player_Health>
{
    public float MPlayerHealth = 100f;
}
