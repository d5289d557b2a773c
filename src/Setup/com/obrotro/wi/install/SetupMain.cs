namespace com.obrotro.wi.install
{
    /// <summary>
    /// Entry point of Setup.exe: runs setup on the command line's arguments.
    /// STA, because setup shows Windows Forms dialogs.
    /// </summary>
    public class SetupMain
    {
        [System.STAThread]
        public static void Main(System.String[] args)
        {
            Setup.main(args);
        }
    }
}
