/// <summary>
/// The game's other name for BMB.
/// </summary>
public class ALRORIO : BMB
{
}
