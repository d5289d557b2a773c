using System;
using System.IO;
using TestSupport;
using Xunit;

namespace Site.Tests
{
	/// <summary>
	/// The application list page's links, as a user follows them in a browser of the served site:
	/// the view styles (details with descriptions, groups with their titles), search result pages
	/// and a result's folder, refresh. The farm (applist-farm.xml): alice (TESTDOM, alice-pw1) sees
	/// two desktops and two applications at the top and 22 reports, 11 of them in Reports\Archive.
	/// </summary>
	public class AppListViewTests : IClassFixture<AppListViewTests.Site>
	{
		public sealed class Site : IDisposable
		{
			public readonly ServedSite Served = new ServedSite("SITE_FARM_DATA=" + Path.Combine(ServedSite.Bin, "applist-farm.xml"));

			public void Dispose()
			{
				Served.Dispose();
			}
		}

		private readonly ServedSite site;

		public AppListViewTests(Site site)
		{
			this.site = site.Served;
		}

		private Browser LogOn()
		{
			return new Browser(site).LogOn("alice", "alice-pw1");
		}

		[Fact]
		public void ChangeViewLinks_DetailsShowDescriptions_GroupsShowTheirTitles()
		{
			Browser b = LogOn().Follow("viewStyle_Details");
			Assert.Contains("<span>Notepad</span></a> <span class=\"description\">Text editor</span>", b.Text);
			Assert.Contains("id=\"viewStyle_Details\" class=\"currentViewStyle\"", b.Text);

			b.Follow("viewStyle_Groups");
			Assert.Contains("<h3 class=\"groupTitle\">Desktops</h3>", b.Text);
			Assert.Contains("<h3 class=\"groupTitle\">Applications</h3>", b.Text);
			Assert.DoesNotContain("class=\"description\"", b.Text);
		}

		[Fact]
		public void Search_NextGivesThePageAfter_AResultsFolderLinkOpensItsFolder()
		{
			Browser b = LogOn().Get("default.aspx?CTX_SearchString=report");
			Assert.Contains("Results 1 to 20 of 22 for &quot;report&quot;", b.Text);
			Assert.DoesNotContain("id=\"searchPrevious\"", b.Text);

			b.Follow("searchNext");
			Assert.Contains("Results 21 to 22 of 22 for &quot;report&quot;", b.Text);
			Assert.Contains("<span>Report 12</span>", b.Text);
			Assert.DoesNotContain("id=\"searchNext\"", b.Text);
			Assert.Contains(">Main &gt; Reports &gt; Archive</a>", b.Text);

			b.Follow("path_Obrotro_002EMPS_002EApp_003AFarm1_002EReport12");
			Assert.Contains("<span class=\"breadcrumb lastBreadcrumb\">Archive</span>", b.Text);
			Assert.Contains("<span>Report 22</span>", b.Text);
		}

		[Fact]
		public void Refresh_GivesTheList()
		{
			Browser b = LogOn().Follow("refreshLink");
			Assert.Equal("?CTX_Refresh=On", b.Url.Query);
			Assert.Contains(">Reports</a>", b.Text);
			Assert.Contains("<span>Notepad</span>", b.Text);
		}
	}
}
