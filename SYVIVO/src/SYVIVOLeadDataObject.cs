/*
 * Keeps a lead's label, URI and extra JSON text as plain strings; each setter overwrites one field
 * as given and its getter returns it.
 */
namespace SYVIVO
{
	/// <summary>
	/// Payload of trackLead.
	/// </summary>
	public class SYVIVOLeadDataObject
	{
		private string leadLabel;
		private string leadURI;
		private string jsonData;

		/// <summary>
		/// Empty strings, not nulls, until a setter is called.
		/// </summary>
		public SYVIVOLeadDataObject()
		{
			this.leadLabel = string.Empty;
			this.leadURI = string.Empty;
			this.jsonData = string.Empty;
		}

		public string getLeadLabel()
		{
			return this.leadLabel;
		}

		public void setLeadLabel(string leadLabel)
		{
			this.leadLabel = leadLabel;
		}

		public string getLeadURI()
		{
			return this.leadURI;
		}

		public void setLeadURI(string leadURI)
		{
			this.leadURI = leadURI;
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
