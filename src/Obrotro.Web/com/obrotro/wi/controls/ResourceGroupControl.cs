using System;

namespace com.obrotro.wi.controls
{
    /**
	* <code>ResourceGroupControl</code> provides the control variables required to run 
	* any dynamic content on <code>resourceGroup.jsp</code>.
	*/

    public class ResourceGroupControl
    {
        // the contents of the group
        public ResourceControl[] contents;
        // the title of the group
        public System.String title;
        // if it is a desktop group
        private bool desktopGroup;


        /**
        * The constructor.
        * @param title the title of the group
        * @param isDesktopGroup if the group contains desktops
        * @param contents the resources contained in this group
        */
        public ResourceGroupControl(System.String title, bool isDesktopGroup, ResourceControl[] contents)
        {
            // The array is kept by reference, so changes the caller makes to it later show up in
            // this group.
            this.title = title;
            this.desktopGroup = isDesktopGroup;
            this.contents = contents;
        }


        /**
        * Get the number of resources in the group.
        *
        * @return the number of resources
        */

        public virtual int getNumResources()
        {
            // A null array counts as an empty group, so pages can loop to this count without
            // checking for null first.
            int numResources = (contents != null)?contents.Length:0;
            return numResources;
        }


        /**
        * Get whether or not this is a desktop group.
        *
        * @return true is it is a desktop group
        */

        public virtual bool isDesktopGroup()
        {
            // Fixed at construction; there is no setter, so a group cannot change from desktop to
            // program later.
            return desktopGroup;
        }

    }
}
