/*
 * Keeps a share's network, label, URI and extra JSON text; setters overwrite one field each,
 * unchecked, and getters return it.
 */
namespace SYVIVO
{
	/// <summary>
	/// Payload of trackShare.
	/// </summary>
	public class SYVIVOShareDataObject
	{
		private ShareType shareType;
		private string shareLabel;
		private string shareURI;
		private string jsonData;

		/// <summary>
		/// ShareType.facebook is the enum's first member, so a share sent without setShareType is
		/// reported as facebook; the strings start empty.
		/// </summary>
		public SYVIVOShareDataObject()
		{
			this.shareType = ShareType.facebook;
			this.shareLabel = string.Empty;
			this.shareURI = string.Empty;
			this.jsonData = string.Empty;
		}

		public ShareType getShareType()
		{
			return this.shareType;
		}

		public void setShareType(ShareType shareType)
		{
			this.shareType = shareType;
		}

		public string getShareLabel()
		{
			return this.shareLabel;
		}

		public void setShareLabel(string shareLabel)
		{
			this.shareLabel = shareLabel;
		}

		public string getShareURI()
		{
			return this.shareURI;
		}

		public void setShareURI(string shareURI)
		{
			this.shareURI = shareURI;
		}

		public string getJsonData()
		{
			return this.jsonData;
		}

		public void setJsonData(string jsonData)
		{
			this.jsonData = jsonData;
		}
	}
}
