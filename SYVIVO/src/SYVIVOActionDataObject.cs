/*
 * Two plain holders keep strings in private fields behind get/set method pairs, with no validation
 * or parsing. Each field starts empty, so getters return empty text rather than null until a
 * setter runs. The action holder adds a label and a URI.
 */
namespace SYVIVO
{
	public class SYVIVODataObject
	{
		private string jsonData;

		public SYVIVODataObject()
		{
			this.jsonData = string.Empty;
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
	public class SYVIVOActionDataObject
	{
		private string actionLabel;
		private string jsonData;

		private string uri;

		public SYVIVOActionDataObject()
		{
			this.uri = string.Empty;
			this.actionLabel = string.Empty;
			this.jsonData = string.Empty;
		}



		public string getActionLabel()
		{
			return this.actionLabel;
		}

		public void setActionLabel(string actionLabel) 
		{
			this.actionLabel = actionLabel;
		}

		public string getJsonData() 
		{
			return this.jsonData;
		}

		public void setJsonData(string jsonData)
		{
			this.jsonData = jsonData;
		}

		public string getUri()
		{
			return this.uri;
		}

		/// <summary>
		/// Stores the value as given, so passing null makes getUri return null.
		/// </summary>
		public void setUri(string uri) 
		{

			this.uri = uri;
		}

	}
}
