using System;
using System.Xml;

namespace Paloma
{
	/// <summary>
	/// One saved login. String getters never return null: a null field reads back as an empty
	/// string.
	/// </summary>
	[Serializable]
	public sealed class PasswordFields
	{
		string _id;
		string _username;
		string _password;
		string _note;
		string _url;
		int _iconId;
		System.DateTime _date;

		/// <summary>
		/// Holds the main identifier of the password. 
		/// </summary>
		public string Id
		{
			get
			{
				return _id ?? string.Empty;
			}
			set
			{
				this._id = value;
			}
		}

		/// <summary>
		/// Holds the icon associated with the password. 
		/// Defaults to possition '3' when no valid icon is set.
		/// </summary>
		public int Icon
		{
			get
			{
				// Any negative id, including the -1 set by constructors that take no icon, reads
				// as icon 3, so the stored value and the returned value can differ.
				if(this._iconId < 0)
				{
					return IconPack.ICON_DOCUMENT;
				}

				return this._iconId;

			}
			set
			{
				this._iconId = value;
			}
		}

		/// <summary>
		/// Holds the username for the password.
		/// </summary>
		public string Username
		{
			get
			{
				return _username ?? string.Empty;
			}
			set
			{
				this._username = value;
			}
		}
		
		/// <summary>
		/// Holds the password
		/// </summary>
		public string Password
		{
			get
			{
				return _password ?? string.Empty;
			}
			set
			{
				this._password = value;
			}
		}
		
		/// <summary>
		/// Holds the note for the password entry
		/// </summary>
		public string Note
		{
			get
			{
				return _note ?? string.Empty;
			}
			set
			{
				this._note = value;
			}
		}

		/// <summary>
		/// Holds the url for this entry if it exists.
		/// Returns null if the url is missing, empty or
		/// its format is invalid.
		/// </summary>
		public Uri Url
		{
			get
			{
				Uri tmp = null;
				// The string can be empty, so we need to check that we have
				// a full string before parsing, otherwise we return null.
				
				if(this._url != null)
				{
					try
					{		
						// An empty string would make the Uri constructor throw, so it is skipped
						// and the getter returns null instead.
						if(this._url.Length > 0)
						{ //non-null and non-empty so we try to make a uri
							tmp = new Uri(this._url);
						}						
					}
					catch(System.UriFormatException)
					{ //there is a problem with the url format
					}
				}
				return tmp;
			}
			set
			{
				// Assigning null clears the address.
				if(value != null)
				{
					// AbsoluteUri is stored, so the text read back may differ from what was typed,
					// for example a trailing slash added to a bare host.
					this._url = value.AbsoluteUri;
				}
				else
				{
					this._url = null;
				}
			}
		}
					
		/// <summary>
		/// Holds the date at which the password was created.
		/// </summary>
		public System.DateTime Date
		{
			get
			{
				return _date;
			}
			set
			{
				this._date = value;
			}
		}

		public PasswordFields(string psId, 
								string psUsername,
								string psPassword,
								string turl,
								string notes)
		{
		
			_id =psId;
			_username = psUsername;
			_password = psPassword;
			_note = notes;
			_url = turl;
			_iconId = -1; //Invalid icon
			// Creation date is the local time of construction, not of any saved record.
			_date = System.DateTime.Now;
		
		}

		public PasswordFields(string psId,
								string psUsername,
								string psPassword,
								string turl,
								string notes,
								int iconId)
		{
		
			_id =psId;
			_username = psUsername;
			_password = psPassword;
			_note = notes;
			_url = turl;
			_iconId = iconId;
			_date = System.DateTime.Now;
		
		}	


		public PasswordFields(string psId,
								string psUsername,
								string psPassword,
								string turl,
								string psNote,
								string date)
		{
		
			_id = psId;
			_username = psUsername;
			_password = psPassword;
			_note = psNote;
			_url = turl;
			_iconId = -1; //Invalid icon
			
			// A missing or unparsable date falls back to now, so a bad "created" attribute
			// silently becomes today's date.
			if(date != null)
			{
				try
				{
					_date = DateTime.Parse(date);
				}
				catch(FormatException)
				{
					//Unparsable date string
					_date = System.DateTime.Now;
				}
			}
			else
			{ //there was no date
				_date = System.DateTime.Now;
			}
		}

		public PasswordFields(string psId,
								string psUsername,
								string psPassword,
								string turl,
								string psNote,
								string date,
								int iconId)
		{
		
			_id = psId;
			_username = psUsername;
			_password = psPassword;
			_note = psNote;
			_url = turl;
			_iconId = iconId;
			
			if(date != null)
			{
				try
				{
					_date = DateTime.Parse(date);
				}
				catch(FormatException)
				{
					//Unparsable date string
					_date = System.DateTime.Now;
				}
			}
			else
			{ //there was no date
				_date = System.DateTime.Now;
			}
		}

		#region New XML methods
		public static PasswordFields FromXml(XmlNode xmlNode)
		{
			if(xmlNode == null)
			{
				throw new System.ArgumentNullException("xmlNode");
			}

			// The name, username, word and created attributes must exist; a missing one makes the
			// indexer return null and this line throws NullReferenceException. Url, note and icon
			// are optional.
			string tId			= xmlNode.Attributes["name"].Value;
			string tUsername	= xmlNode.Attributes["username"].Value;
			string tPassword	= xmlNode.Attributes["word"].Value;
			string tDate		= xmlNode.Attributes["created"].Value;

			string tUrl			= null;
			if(xmlNode.Attributes["url"] != null)
			{
				tUrl			= xmlNode.Attributes["url"].Value;
			}

			string tNote		= null;
			if(xmlNode.Attributes["note"] != null)
			{
				tNote			= xmlNode.Attributes["note"].Value;
			}		
			
			int iconId			= -1;
			if(xmlNode.Attributes["icon"] != null)
			{
				try
				{
					// Only FormatException is caught; an icon value too large for int raises
					// OverflowException out of this method.
					iconId		= int.Parse(xmlNode.Attributes["icon"].Value);
				}
				catch(FormatException)
				{
					iconId		= -1;
				}
			}
			
	
			return new PasswordFields(tId, tUsername, tPassword, tUrl, tNote, tDate, iconId);
		}

		/// <summary>
		/// Fill in the fields of the password object given csv delimited int
		/// the second parameter defines the order in which to default into
		/// the password object.
		/// </summary>
		/// <param name="inFields">comma seperated values of the password fields</param> 
		/// <param name="separator">A single char separator to split the string</param>
		/// <param name="order">Position of each field in the split string, or a negative value if absent</param> 
		public static PasswordFields FromString(string inFields, char[] separator, int[] order)
		{
			if(inFields == null)
			{
				throw new System.ArgumentNullException("inFields");
			}

			// A line with fewer than six pieces leaves the remaining slots null, and pieces past
			// the sixth are ignored. Example: "a,b" gives fields {"a","b",null,null,null,null}.
			string[] fieldSplit = inFields.Split(separator);
			string[] fields = new string[6];
			int count = Math.Min(fieldSplit.Length, 6);
			for(int i = 0 ; i < count ; i++)  
			{
				if(fieldSplit[i].Length > 0)
				{
					fields[i] = fieldSplit[i];
				}
				else
				{
					fields[i] = string.Empty;
				}
			}

			string tId = string.Empty;
			string tUsername = string.Empty;
			string tPassword = string.Empty;
			string tDate = null;
			string tUrl = null;
			string tNote = null;

			// order: id, username, password, date, url, note
			// 0, 1, 2, 3, 4, 5
			if(order[0] >= 0)
				tId = fields[order[0]];
			else
				tId = "Imported Password";
			// order must hold at least six entries, and any non-negative index must be below 6 or
			// indexing fields throws.
			if(order[1] >= 0)
				tUsername = fields[order[1]];
			if(order[2] >= 0)
				tPassword = fields[order[2]];
			if(order[3] >= 0)
				tDate = fields[order[3]];
			if(order[4] >= 0)
				tUrl = fields[order[4]];
			if(order[5] >= 0)
				tNote = fields[order[5]];
			
			// The icon is not imported, so it reads back as the default icon 3.
			return new PasswordFields(tId, tUsername, tPassword, tUrl,  tNote, tDate);
		}
		#endregion

		/// <summary>
		/// Pretty print the type.
		/// </summary>
		public override string ToString()
		{
			return "PF: "+Id+" ["+Username+","+Password+"]";
		}

		#region For File Manipulation

		public void ToXml(XmlWriter xml)
		{
			if(xml == null)
			{
				throw new System.ArgumentException("PasswordFields.ToXml(xml): xml is null.");
			}

			xml.WriteStartElement("password");
					xml.WriteStartAttribute("name", null);
						xml.WriteValue(Id);
					xml.WriteEndAttribute();
					
					xml.WriteStartAttribute("username", null);
						xml.WriteValue(Username);
					xml.WriteEndAttribute();
					
					xml.WriteStartAttribute("word", null);
						xml.WriteValue(Password);
					xml.WriteEndAttribute();
					
					xml.WriteStartAttribute("created", null);
						// Only the short date in the current culture is written, so the time of
						// day is lost and reading back on a machine with a different culture may
						// parse a different date or fall back to now.
						xml.WriteValue(_date.ToShortDateString());
					xml.WriteEndAttribute();
					
					xml.WriteStartAttribute("icon", null);
						// The raw id is written, so -1 survives a save and load and keeps meaning
						// "use the default icon".
						xml.WriteValue(_iconId);
					xml.WriteEndAttribute();
					
					// Null note and url are omitted entirely, which FromXml reads back as null; an
					// empty string is written as an empty attribute instead.
					if(_note != null)
					{
						xml.WriteStartAttribute("note", null);
							xml.WriteValue(_note);
						xml.WriteEndAttribute();
					}
					if(_url != null)
					{
						xml.WriteStartAttribute("url", null);
							xml.WriteValue(_url);
						xml.WriteEndAttribute();
					}
					
				xml.WriteEndElement(); //end password   
		}
		
		#endregion
	}
}
