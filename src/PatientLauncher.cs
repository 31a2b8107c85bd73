/// <summary>
/// Singleton holding PatientsInLevel, reachable as PatientLauncher.I once it has woken.
/// </summary>
public class PatientLauncher : ALRORIOSingleton<PatientLauncher>
{
    public int PatientsInLevel;
}
