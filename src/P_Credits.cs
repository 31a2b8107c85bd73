public class P_Credits : GuiALRORIO<P_Credits>
{
}
