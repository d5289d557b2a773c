namespace com.obrotro.wi.install
{
    /// <summary>
    /// Entry point of SiteMgr.exe: runs the site management tool on the command line's arguments.
    /// STA, because the help and the setup reporters show Windows Forms dialogs.
    /// </summary>
    public class SiteMgrMain
    {
        [System.STAThread]
        public static void Main(System.String[] args)
        {
            SiteMgr.main(args);
        }
    }
}
