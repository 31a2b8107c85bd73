public class P_Tutorial : GuiALRORIO<P_Tutorial>
{
}
