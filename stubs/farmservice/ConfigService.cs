// Stand-in for the farm's XML service: the Configuration Service beside it, its Config protocol
// requests (/scripts/ctxconfig.dll): the ids of a site's configuration files, and those files.
using System.Linq;
using System.Xml.Linq;
using com.obrotro.xml.ConfigProtocol;
using com.obrotro.xml.rt;

namespace StandIn.Farm
{
	public sealed class ConfigService
	{
		private readonly Farm farm;

		public ConfigService(Farm farm)
		{
			this.farm = farm;
		}

		/// <summary>
		/// The component instance is a site (data file, Site) by its id; one the data doesn't
		/// hold is not registered. A file asked for that the site hasn't is unavailable.
		/// </summary>
		public XmlMessage Answer(XmlMessage request)
		{
			if (request is RequestChunkIds)
			{
				XElement site = find(((RequestChunkIds) request).ComponentInstanceId);
				if (site == null)
				{
					return new ResponseChunkIds { NotRegistered = "" };
				}
				return new ResponseChunkIds { ConfigurationChunkId = site.Elements("File").Select(f => (string) f.Attribute("name")).ToArray() };
			}
			RequestConfiguration r = request as RequestConfiguration;
			if (r == null)
			{
				throw new FarmError("bad-request");
			}
			XElement files = find(r.ComponentInstanceId);
			if (files == null)
			{
				return new ResponseConfiguration { NotRegistered = "" };
			}
			ResponseConfiguration reply = new ResponseConfiguration();
			foreach (string id in r.ConfigurationChunkId ?? new string[0])
			{
				XElement file = files.Elements("File").FirstOrDefault(f => (string) f.Attribute("name") == id);
				if (file == null)
				{
					reply.setField("ChunkUnavailable", (object) new ChunkUnavailable { id = id });
				}
				else
				{
					reply.setField("ConfigurationChunk", (object) new ConfigurationChunk { id = id, content = file.Value });
				}
			}
			return reply;
		}

		private XElement find(string id)
		{
			return farm.Data.Sites.FirstOrDefault(s => (string) s.Attribute("id") == id);
		}
	}
}
