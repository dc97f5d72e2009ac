/*
 * Holds a user profile as seventeen mutable fields: two int flags and fifteen strings. The
 * constructor clears all of them, callers set only the fields they know, and the getters return
 * the stored values as they are. Nothing here validates formats, so email, phone, birthday and
 * country pass through as whatever text was given.
 */
namespace SYVIVO
{
	/// <summary>
	/// Payload of updateUser; isOptin and genre are 1 for yes, anything else for no.
	/// </summary>
	public class SYVIVOUserDataObject
	{
		/// <summary>
		/// Int flag rather than bool: setIsOptin(2) stores 2, which under the rule above counts as
		/// no, just like 0.
		/// </summary>
		private int isOptin;
		private int genre;
		private string userId;
		private string email;
		private string phone;
		private string firstname;
		private string lastname;
		private string birthday;
		private string thematics;
		private string country;
		private string region;
		private string city;
		private string language;
		private string jsonData;
		private string fbUserId;
		private string googleUserId;
		private string twitterUserId;

		/// <summary>
		/// Both flags start at 0, so a fresh object reports no opt-in and no genre flag, and every
		/// string starts empty rather than null.
		/// </summary>
		public SYVIVOUserDataObject()
		{
			this.isOptin = 0;
			this.genre = 0;
			this.userId = string.Empty;
			this.email = string.Empty;
			this.phone = string.Empty;
			this.firstname = string.Empty;
			this.lastname = string.Empty;
			this.birthday = string.Empty;
			this.thematics = string.Empty;
			this.country = string.Empty;
			this.region = string.Empty;
			this.city = string.Empty;
			this.language = string.Empty;
			this.jsonData = string.Empty;
			this.fbUserId = string.Empty;
			this.googleUserId = string.Empty;
			this.twitterUserId = string.Empty;
		}

		public int getIsOptin()
		{
			return this.isOptin;
		}

		public void setIsOptin(int isOptin)
		{
			this.isOptin = isOptin;
		}

		public int getGenre()
		{
			return this.genre;
		}

		/// <summary>
		/// Stored as given with no range check, so values other than 0 and 1 survive a round trip
		/// through getGenre.
		/// </summary>
		public void setGenre(int genre)
		{
			this.genre = genre;
		}

		public string getUserId()
		{
			return this.userId;
		}

		public void setUserId(string userId)
		{
			this.userId = userId;
		}

		public string getEmail()
		{
			return this.email;
		}

		public void setEmail(string email)
		{
			this.email = email;
		}

		public string getPhone()
		{
			return this.phone;
		}

		public void setPhone(string phone)
		{
			this.phone = phone;
		}

		public string getFirstname()
		{
			return this.firstname;
		}

		public void setFirstname(string firstname)
		{
			this.firstname = firstname;
		}

		public string getLastname()
		{
			return this.lastname;
		}

		public void setLastname(string lastname)
		{
			this.lastname = lastname;
		}

		public string getBirthday()
		{
			return this.birthday;
		}

		/// <summary>
		/// The birthday is free text; no date format is parsed or enforced here.
		/// </summary>
		public void setBirthday(string birthday)
		{
			this.birthday = birthday;
		}

		public string getThematics()
		{
			return this.thematics;
		}

		public void setThematics(string thematics)
		{
			this.thematics = thematics;
		}

		public string getCountry()
		{
			return this.country;
		}

		public void setCountry(string country)
		{
			this.country = country;
		}

		public string getRegion()
		{
			return this.region;
		}

		public void setRegion(string region)
		{
			this.region = region;
		}

		public string getCity()
		{
			return this.city;
		}

		public void setCity(string city)
		{
			this.city = city;
		}

		public string getLanguage()
		{
			return this.language;
		}

		public void setLanguage(string language)
		{
			this.language = language;
		}

		public string getJsonData()
		{
			return this.jsonData;
		}

		/// <summary>
		/// jsonData is carried as an opaque string; it is not parsed here, so malformed JSON is
		/// kept as given.
		/// </summary>
		public void setJsonData(string jsonData)
		{
			this.jsonData = jsonData;
		}

		public string getFbUserId()
		{
			return this.fbUserId;
		}

		/// <summary>
		/// The three social account ids are independent strings; setting one leaves the others
		/// empty unless they are set too.
		/// </summary>
		public void setFbUserId(string fbUserId)
		{
			this.fbUserId = fbUserId;
		}

		public string getGoogleUserId()
		{
			return this.googleUserId;
		}

		public void setGoogleUserId(string googleUserId)
		{
			this.googleUserId = googleUserId;
		}

		public string getTwitterUserId()
		{
			return this.twitterUserId;
		}

		public void setTwitterUserId(string twitterUserId)
		{
			this.twitterUserId = twitterUserId;
		}
	}
}
