/*
 * Lists IIS web servers, writing one "Name<tab>ServerComment" line per server. A server is skipped
 * if any of three tests matches it: the serverappliance web path, the StsAdminAppPool application
 * pool, or the SharePoint custom header. Each test walks the server's virtual directories and
 * treats an exception as "no match".
 */
using System;
using System.Collections;
using com.obrotro.wi.install;
using com.obrotro.wi.install.iis;
using System.IO;

namespace com.obrotro.wi.install.cli
{
	public class IISEnumOption : Option
		
	{
		public IISEnumOption()
		{
		}
				
		/// <summary>
		/// Must Be Only Option checks
		/// </summary>
		/// <returns></returns>
		public override bool mustBeOnlyOption()
		{
			
			return true;
		}
		
		public override void actOn(ActionEnvironment actEnv)
		{
			IISObject wsObj = IISObject.getWebServiceObj();

			IEnumerator iter = wsObj.getChildren("IIsWebServer").GetEnumerator();

			// Any exception ends the listing early, and the lines already written stay in the
			// output.
			try
			{
				while (iter.MoveNext())
				{
					IISObject iisObj = (IISObject) iter.Current;

					if (!isIISAdminSite(iisObj) && !isWSSAdminSite(iisObj) && !isWSSSite(iisObj))
					{
						String siteName = (String) iisObj.getStringPropertyValue("Name");
						String siteComment = (String) iisObj.getStringPropertyValue("ServerComment");
						OutputWriter.getOutputWriter().writeLine(siteName + "\t" + siteComment);
					}
				}
			}
			catch (Exception sle)
			{
			}
		}
		
		public override System.String ToString()
		{
			return "IISEnum";
		}
		
		private bool isIISAdminSite(IISObject iisObj)
		{
			
			// Builds <system directory>\serverappliance\web, for example
			// C:\Windows\system32\serverappliance\web. Each virtual directory's `Path` is compared
			// with this path ignoring case.
			String wiAdminPathStr = System.Environment.SystemDirectory + Path.DirectorySeparatorChar + "serverappliance" + Path.DirectorySeparatorChar + "web";
			
			try
			{
				IEnumerator iter = iisObj.getChildren("IIsWebVirtualDir").GetEnumerator();
				while (iter.MoveNext())
				{
					IISObject wvdObj = (IISObject) iter.Current;
					String wvdPathStr = (String) wvdObj.getStringPropertyValue("Path");
					if ((wvdPathStr.ToLower()).Equals(wiAdminPathStr.ToLower()))
					{
						return true;
					}
				}
			}
			catch (Exception sle)
			{
			}
			// Reached when no virtual directory matches, or when reading any of them throws. A
			// read failure therefore counts as "not this kind of site".
			return false;
		}
		
		private bool isWSSAdminSite(IISObject iisObj)
		{
			
			// A virtual directory whose `AppPoolId` equals this value, ignoring case, marks the
			// whole server.
			String appPoolId = "StsAdminAppPool";
			
			try
			{
				IEnumerator iter = iisObj.getChildren("IIsWebVirtualDir").GetEnumerator();
				while (iter.MoveNext())
				{
					IISObject wvdObj = (IISObject) iter.Current;
					String wvdPathStr = (String) wvdObj.getStringPropertyValue("AppPoolId");
					if ((wvdPathStr.ToLower()).Equals(appPoolId.ToLower()))
					{
						return true;
					}
				}
			}
			catch (Exception se)
			{
			}
			return false;
		}
		
		private bool isWSSSite(IISObject iisObj)
		{
			
			String wssHeader = "MicrosoftSharePointTeamServices";
			
			try
			{
				IEnumerator iter = iisObj.getChildren("IIsWebVirtualDir").GetEnumerator();
				while (iter.MoveNext())
				{
					IISObject wvdObj = (IISObject) iter.Current;
					// Each custom header entry is lowercased and searched for the lowercased
					// marker, so the marker can appear anywhere within a header line.
					Object[] httpHeaders = (Object[]) wvdObj.getArrayPropertyValue("HttpCustomHeaders");
					for (int i = 0; i < httpHeaders.Length; i++)
					{
						if (((System.String) httpHeaders[i]).ToLower().Contains((System.String) wssHeader.ToLower()))
						{
							return true;
						}
					}
				}
			}
			catch (Exception se)
			{
			}
			return false;
		}

        [System.Diagnostics.DebuggerStepThrough()]
        public new virtual object MemberwiseClone()
        {
            return base.MemberwiseClone();
        }

	}
}
