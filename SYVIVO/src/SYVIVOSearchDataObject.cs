/*
 * Keeps a search query and extra JSON text as two strings, both empty until set; the setters store
 * any value given, null included, and the getters return it.
 */
namespace SYVIVO
{
	/// <summary>
	/// Payload of trackSearch.
	/// </summary>
	public class SYVIVOSearchDataObject
	{
		private string searchQuery;
		private string jsonData;

		public SYVIVOSearchDataObject()
		{
			this.searchQuery = string.Empty;
			this.jsonData = string.Empty;
		}

		public string getSearchQuery()
		{
			return this.searchQuery;
		}

		public void setSearchQuery(string searchQuery)
		{
			this.searchQuery = searchQuery;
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
