/*
 * Keeps an ordered set of application-list tabs with distinct ids, one selected tab and the tab
 * that was selected before it. Adding the first tab selects it, and each later selection records
 * the outgoing tab as previous. Removing the selected tab falls back to that previous tab if it is
 * still in the set. getSelected repairs a missing or hidden selection by choosing the first
 * visible tab. Header controls are built for visible tabs only, each marked selected by comparing
 * it with getSelected.
 */
using System;
using com.obrotro.wi.controls;
using com.obrotro.wing.util;


namespace com.obrotro.wi.pages.site.applisttabs
{
	
	public class AppListTabSet
	{
		
		public AppListTabSet()
		{
			
			tabList = new java.util.ArrayList();
		}
		
		public virtual void  clear()
		{
			
			tabList.clear();
			selectedTab = null;
			previousTab = null;
		}
		
		public virtual void  addTab(AppListTab uniqueTab)
		{
			
			// Null tabs and tabs whose id is already present are ignored, so the first tab added
			// with a given id is kept.
			if ((uniqueTab != null) && (getTabById(uniqueTab.getId()) == null))
			{
				
				tabList.add(uniqueTab);
				
				if (selectedTab == null)
				{
					
					setSelected(uniqueTab);
				}
			}
		}
		
		public virtual void  addTabs(AppListTab[] uniqueTabs)
		{
			
			for (int i = 0; i < uniqueTabs.Length; i++)
			{
				
				addTab(uniqueTabs[i]);
			}
		}
		
		public virtual void  remove(AppListTab tab)
		{
			
			tabList.remove(tab);
			
			if (selectedTab == tab)
			{
				
				// Falls back to the previous tab only if it is still in the set; otherwise
				// getSelected picks the first visible tab. getSelected re-checks visibility.
				selectedTab = tabList.contains(previousTab) ? previousTab : null;
			}
		}
		
		public virtual AppListTab getSelected()
		{
			
			if (selectedTab != null && selectedTab.isVisible())
			{
				
				return (selectedTab);
			}
				
			else if (tabList.size() < 1)
			{
				
				return null;
			}
			
			for (int i = 0; i < tabList.size(); i++)
			{
				
				AppListTab tab = (AppListTab) (tabList.get(i));
				
				if (tab.isVisible())
				{
					// For example, if the selected tab is hidden and the tabs are [A hidden, B
					// visible], B becomes selected and the hidden tab becomes previous.
					setSelected(tab);
					return (selectedTab);
				}
			}
				
			// When no tab is visible the selection is cleared but the previous tab is kept.
			selectedTab = null;
			return (selectedTab);
		}
		
		public virtual AppListTab getPreviousTab()
		{
			
			return previousTab;
		}

		public virtual void setSelected(AppListTab tab)
		{
			
			if ((tab != null) && tabList.contains(tab))
			{
				
				AppListTab current = selectedTab;
				
				selectedTab = tab;
				
				// setPreviousTab skips a tab equal to the new selection, so selecting the current
				// tab again leaves previous unchanged.
				setPreviousTab(current);
			}
		}
		
		public virtual void  setSelected(System.String tabId)
		{
			
			if (!com.obrotro.wing.util.Strings.isEmpty(tabId))
			{
				
				AppListTab tab = getTabById(tabId);
				
				if (tab != null)
				{
					
					setSelected(tab);
				}
			}
		}
		
		public virtual void  setPreviousTab(System.String tabId)
		{
			
			// Empty ids and ids that match no tab are ignored without error.
			if (com.obrotro.wing.util.Strings.isEmpty(tabId))
			{
				
				return ;
			}
			
			AppListTab tab = getTabById(tabId);
			
			if (tab == null)
			{
				
				return ;
			}
			
			setPreviousTab(tab);
		}
		
		public virtual void setPreviousTab(AppListTab tab)
		{
			
			if (tab == null)
				return ;
			
			if (selectedTab == tab)
				return ;
			
			previousTab = tab;
		}
		
		
		public virtual void  closeTab(System.String tabId)
		{
			
			if (com.obrotro.wing.util.Strings.isEmpty(tabId))
			{
				
				return ;
			}
			
			AppListTab tab = getTabById(tabId);
			
			if (tab == null)
			{
				
				return ;
			}
			
			// Tabs that cannot be closed stay in the set, and onClose runs while the tab is still
			// a member, before remove updates the selection.
			if (tab.isCloseable())
			{
				
				tab.onClose();
				
				remove(tab);
			}
		}
		
		public virtual AppListTabHeaderControl[] getTabHeaderInfo()
		{
			
			java.util.ArrayList list = new java.util.ArrayList();
			
			java.util.Iterator iterator = tabList.iterator();
			
			while (iterator.hasNext())
			{
				
				AppListTab tab = (AppListTab) iterator.next();
				
				if (tab.isVisible())
				{
					
					list.add((System.Object) makeHeaderInfo(tab));
				}
			}
			
			return ((AppListTabHeaderControl[]) list.toArray(new AppListTabHeaderControl[0]));
		}
		
		public virtual ResourcesTab[] getResourceTabs()
		{
			
			ResourcesTab[] tabs = new ResourcesTab[0];
			
			java.util.ArrayList resourceTabList = (java.util.ArrayList) (Collections.filter(tabList, java.lang.Class.FromType(typeof(ResourcesTab))));
			
			// A null result from the filter leaves the empty array as the return value.
			if (resourceTabList != null)
			{
				
				tabs = ((ResourcesTab[]) resourceTabList.toArray(new ResourcesTab[0]));
			}
			
			return tabs;
		}
	
		public virtual AppListTab getTabById(System.String tabId)
		{
			
			if (com.obrotro.wing.util.Strings.isEmpty(tabId))
			{
				
				return null;
			}
			
			for (int i = 0; i < tabList.size(); i++)
			{
				
				AppListTab tab = (AppListTab) (tabList.get(i));
				
				// The match is exact and case-sensitive, and the first matching tab is returned.
				if (tab.getId().Equals(tabId))
				{
					
					return tab;
				}
			}
			
			return null;
		}
		
		private AppListTabHeaderControl makeHeaderInfo(AppListTab tab)
		{
			
			AppListTabHeaderControl info = new AppListTabHeaderControl();
			
			info.setTitle(tab.getTitle());
			
			info.setBusy(tab.isBusy());
			
			info.setCloseable(tab.isCloseable());
			
			// getSelected may repair the selection on the first call, so every header sees the
			// same selected tab.
			info.setSelected(tab == getSelected());
			
			info.setId(tab.getId());
			
			return info;
		}
		
		
		private java.util.ArrayList tabList;
		private AppListTab selectedTab;

		/// <summary>
		/// Nothing clears this field when its tab is removed, which is why remove checks membership
		/// before reusing it.
		/// </summary>
		public AppListTab previousTab;
	}
}
