/*
 * Describes one tab header in the application list: its title, its id and its busy, closeable and
 * selected flags. Equals treats two headers as equal only when all five values match.
 */
using System;
using com.obrotro.wing.util;

namespace com.obrotro.wi.controls
{
    public class AppListTabHeaderControl
    {
        private String title;
        private String id;
        private bool busy;
        private bool closeable;
        private bool selected;

        /// <summary>
        /// Fields keep their defaults: null title and id, all flags false.
        /// </summary>
        public AppListTabHeaderControl() { }

        public virtual String getTitle()
        {
            return title;
        }

        public virtual void setTitle(String value)
        {
            title = value;
        }

        public virtual bool isBusy()
        {
            return busy;
        }

        public virtual void setBusy(bool value)
        {
            busy = value;
        }

        public virtual String getId()
        {
            return id;
        }

        public virtual void setId(String value)
        {
            id = value;
        }

        public virtual bool isCloseable()
        {
            return closeable;
        }

        public virtual void setCloseable(bool value)
        {
            closeable = value;
        }

        public virtual bool isSelected()
        {
            return selected;
        }

        public virtual void setSelected(bool value)
        {
            selected = value;
        }

        /// <summary>
        /// Null or any other type gives false. Titles and ids are compared through Objects.equals,
        /// and the three flags are compared directly.
        /// </summary>
        public override bool Equals(Object obj)
        {
            bool result = false;
            if ((obj != null) && (obj is AppListTabHeaderControl))
            {
                AppListTabHeaderControl that = (AppListTabHeaderControl)obj;
                result = (Objects.equals(this.title, that.title)
                        && Objects.equals(this.id, that.id)
                        && (this.busy == that.busy)
                        && (this.closeable == that.closeable)
                        && (this.selected == that.selected));
            }
            return result;
        }
    }
}
