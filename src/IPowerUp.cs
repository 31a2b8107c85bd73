/// <summary>
/// Something a power-up does when hit; PUBeepers plays its beep.
/// </summary>
public interface IPowerUp
{
    void OnHit();
}
