<%@ Page Language="C#" %>
<script runat="server">
// A resource's icon, by the id the resource list gave it in the site's icon cache (see
// ApplistUtils.getIconMarkup); 404 for an id the cache does not hold.
void Page_Load(object sender, EventArgs e)
{
	com.obrotro.wi.IconCache cache = (com.obrotro.wi.IconCache) Application[com.obrotro.wi.util.AppAttributeKey.ICON_CACHE];
	com.obrotro.wing.Icon icon = (cache == null || Request.QueryString["id"] == null) ? null : cache.getIcon(Request.QueryString["id"]);
	if (icon == null)
	{
		Response.StatusCode = 404;
	}
	else
	{
		sbyte[] data = icon.getRawBytes();
		byte[] bytes = new byte[data.Length];
		System.Buffer.BlockCopy(data, 0, bytes, 0, data.Length);
		Response.ContentType = icon.getImageMimeType();
		Response.Cache.SetCacheability(HttpCacheability.Private);
		Response.BinaryWrite(bytes);
	}
	Response.End();
}
</script>
