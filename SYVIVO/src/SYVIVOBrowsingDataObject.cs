/*
 * Keeps a browsing event's title, URI and extra JSON text as plain strings that setters overwrite
 * and getters return unchanged.
 */
namespace SYVIVO
{
	/// <summary>
	/// Payload of trackBrowsing.
	/// </summary>
	public class SYVIVOBrowsingDataObject
	{
		private string viewTitle;
		private string viewURI;
		private string jsonData;

		/// <summary>
		/// Fields start as string.Empty, so an object sent without any setter carries empty
		/// strings, not nulls.
		/// </summary>
		public SYVIVOBrowsingDataObject()
		{
			this.viewTitle = string.Empty;
			this.viewURI = string.Empty;
			this.jsonData = string.Empty;
		}

		public string getViewTitle()
		{
			return this.viewTitle;
		}

		public void setViewTitle(string viewTitle)
		{
			this.viewTitle = viewTitle;
		}

		public string getViewURI()
		{
			return this.viewURI;
		}

		public void setViewURI(string viewURI)
		{
			this.viewURI = viewURI;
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
