using System;
using System.Security.Cryptography;
using System.Collections;


namespace MyEncryption
{
	/// <summary>
	/// Singleton class to encapsulate Static data structures so they are globally accessible.
	/// </summary>
	public sealed class Authorizor
	{
		/// <summary>
		/// Runs once, through Instance. Until then both lists are null, and the static methods that
		/// use them throw NullReferenceException.
		/// </summary>
		private Authorizor()
		{
			// Initializations of Static class members with no explicit default values, go here.
			m_astrListOfSerialNumbers = new ArrayList();
			m_astrListOfSerialNumbers.Clear();

            m_astrListOfProductNames = new ArrayList();
            m_astrListOfProductNames.Clear();
            // A name's position in this list is its numeric product ID, since GetProductIdFromName
            // casts the index. Reordering or inserting names changes existing IDs.
            m_astrListOfProductNames.Add("RFEXPLORER");
            m_astrListOfProductNames.Add("AIRSLEUTH-PRO");
            m_astrListOfProductNames.Add("AIRSLEUTH-LITE");
            m_astrListOfProductNames.Add("WIFISLEUTH");
            m_astrListOfProductNames.Add("AIRHORN");
		}
		static public AuthorizationResult Value
		{
			get
			{
				return m_Value;
			}

			set
			{
				m_Value = value;
			}
		}
		static public string UserRegistrationCode
		{
			get
			{
				return s_strUserRegistrationCode;
			}

			set
			{
				s_strUserRegistrationCode = value;
			}
		}
		static public string SerialNumber
		{
			get
			{
				return m_strSerialNumber;
			}

			set
			{
				m_strSerialNumber = value;
			}
		}
		static public string TheMacAddressThatWorked
		{
			get
			{
				return s_strTheMacAddressThatWorked;
			}
		}

		static public string ComputedRegistrationCodeWithHyphens
		{
			get
			{
				return s_strComputedRegistrationCodeWithHyphens;
			}
		}

		static public ArrayList ListOfSerialNumbers
		{
			get
			{
				return m_astrListOfSerialNumbers;
			}

			set
			{
				m_astrListOfSerialNumbers = value;
			}
		}

		static public string ProductName
		{
			get
			{
				return s_strProductName;
			}

			set
			{
				s_strProductName = value;
			}
		}

        static public AuthorizorProductID TheProductIdThatWorked
        {
            get
            {
                return m_eProductID;
            }

            set
            {
                m_eProductID = value;
            }
        }

        /// <summary>
        /// Convert.ToInt32 throws FormatException on non-numeric text and returns 0 for null.
        /// Out-of-range IDs give "NA".
        /// </summary>
        static public string GetProductNameFromID(string strProductID)
        {
            int i32ProductID = Convert.ToInt32(strProductID);

            if (i32ProductID >= 0 && i32ProductID < m_astrListOfProductNames.Count)
            {
                return m_astrListOfProductNames[i32ProductID].ToString().ToUpper();
            }
            return "NA";
        }

        /// <summary>
        /// The comparison is exact and case-sensitive; no match gives None.
        /// </summary>
        static public AuthorizorProductID GetProductIdFromName(string strProductName)
        {
            int ii = 0;
            foreach (string strName in m_astrListOfProductNames) 
            {
                if (strName.Equals(strProductName))
                {
                    return (AuthorizorProductID) ii;
                }
                ii++;
            }
            return AuthorizorProductID.None;
        }


		/// <summary>
		/// Since the device's Serial Number must remain constant, preferably for the rest of the life of the device,
		///	and since there is no way to constantly verify the authorization on the fly, this unlocking mechanism
		///	works as a static unchanging method that can be called from multiple threads.
		///
		/// The Registration Code is non-reversely based on the Serial Number.  
		///
		/// The main purpose of Authorization here is to provide "uncrippling" for features that would
		///	have been missing in the trial (time-limited) version.
		///
		/// Authorization is accomplished by calling CRijndael.EncryptString().
		///
		/// Rijndael Encryption uses a pair of Passwords (Passphrase and Salt), and a private key and seed.
		///
		/// Consequently this algorithm relies very strongly on obscurity.
		///
		/// </summary>
		/// <param name="strUserRegistrationCode"></param>
		/// <returns></returns>
		static public bool AuthorizeSerialNumber_AES(string strUserRegistrationCode)
		{
            // A non-empty serial list selects the multi-serial check. The single m_strSerialNumber
            // path runs only when the list is empty.
            if (m_astrListOfSerialNumbers.Count > 0)
            {
                // Call new algorithm.
                return AuthorizeSerialNumber_AES_CheckMultipleMacAddresses(strUserRegistrationCode);
            }
            // The keys derive from Authorizor.ProductName, so ProductName must be set before this.
            CRijndael oRijndael = new CRijndael(Encryptor.PassPhrase, Encryptor.SaltValue);

            // Get rid of any extraneous characters.
            m_strSerialNumber = oRijndael.RemoveExtraneousCharacters(m_strSerialNumber);

            // The stored copy is the code as typed, before normalization.
            UserRegistrationCode = strUserRegistrationCode;
            strUserRegistrationCode = oRijndael.RemoveExtraneousCharacters(strUserRegistrationCode);

            string strEncryptedData = oRijndael.EncryptString(m_strSerialNumber);
            string strCalculatedDigits = oRijndael.AsciiToHexadecimal(strEncryptedData);
            strCalculatedDigits = oRijndael.RemoveExtraneousCharacters(strCalculatedDigits);
            // Only the first 20 characters of the spaceless upper-case hex are compared. Remove
            // throws ArgumentOutOfRangeException if fewer than 20 remain.
            string strCalculatedDigits_Condensed = strCalculatedDigits.Remove(20, strCalculatedDigits.Length - 20);


            // Now put in on nice format with groups of 4 Hyphens between 5 Hex digits
            string strCalculatedDigits_WithHyphens = strCalculatedDigits;
            // Dashes go at 4, 9, 14, 19 and so on. Cut to 24 characters, this gives five groups of
            // four, e.g. ABCD-EFGH-IJKL-MNOP-QRST, which is the 20 compared characters.
            for (int ii = 4; ii < strCalculatedDigits.Length; ii += 5)
            {
                strCalculatedDigits_WithHyphens = strCalculatedDigits_WithHyphens.Insert(ii, "-");
            }
            strCalculatedDigits_WithHyphens = strCalculatedDigits_WithHyphens.Remove(24, strCalculatedDigits_WithHyphens.Length - 24);


            // The hyphenated code is sent to the engine whether or not the entry matches.
            DllImports.WREngineImports.Instance.CallSetComputedEncryptedCipher(strCalculatedDigits_WithHyphens);	


            // Both sides are upper-cased with separators removed, so the user may type the code in
            // any case, with or without hyphens.
            if (strUserRegistrationCode.ToString().Equals(
				strCalculatedDigits_Condensed, StringComparison.OrdinalIgnoreCase))
            {
                // Entered Registration codes match and hence UnlockFeatures.
                return true;
            }
            else
            {
                // Entered Registration codes do not match and hence Do0 Not unlock Features.
                return false;
            }
        }
        /// <summary>
        /// Checks the Registration Code against every product name and every Serial Number in the list.
        /// </summary>
        static public bool AuthorizeSerialNumber_AES_CheckMultipleMacAddresses(string strUserRegistrationCode)
        {
            // Reset first, so a failed check leaves None.
            TheProductIdThatWorked = AuthorizorProductID.None;

            // ProductName changes on each pass, and PassPhrase and SaltValue read it, so each
            // product gives a different key. When nothing matches, ProductName is left at the last
            // name tried.
            foreach(string strProductName in m_astrListOfProductNames)
            {
                ProductName = strProductName;
                CRijndael oRijndael = new CRijndael(Encryptor.PassPhrase, Encryptor.SaltValue);

                UserRegistrationCode = strUserRegistrationCode;
                strUserRegistrationCode = oRijndael.RemoveExtraneousCharacters(strUserRegistrationCode);


                foreach (string strSerialNumber in m_astrListOfSerialNumbers)
                {
                    m_strSerialNumber = strSerialNumber;

                    // Get rid of any extraneous characters.
                    m_strSerialNumber = oRijndael.RemoveExtraneousCharacters(m_strSerialNumber);



				    // This calls the Rijndael Encryption algorithm with a Private Key.
                    string strEncryptedData = oRijndael.EncryptString(m_strSerialNumber);
                    string strCalculatedDigits_Uncondensed = oRijndael.AsciiToHexadecimal(strEncryptedData);
                    strCalculatedDigits_Uncondensed = oRijndael.RemoveExtraneousCharacters(strCalculatedDigits_Uncondensed);
                    string strCalculatedDigits = strCalculatedDigits_Uncondensed.Remove(20, strCalculatedDigits_Uncondensed.Length - 20);


                    // Now put in on nice format with groups of 4 Hyphens between 5 Hex digits
                    string strCalculatedDigits_With_Hyphens = strCalculatedDigits_Uncondensed;
                    for (int ii = 4; ii < strCalculatedDigits_Uncondensed.Length; ii += 5)
                    {
                        strCalculatedDigits_With_Hyphens = strCalculatedDigits_With_Hyphens.Insert(ii, "-");
                    }
                    strCalculatedDigits_With_Hyphens = strCalculatedDigits_With_Hyphens.Remove(24, strCalculatedDigits_With_Hyphens.Length - 24);

                    // The first match records its serial, its hyphenated code and its product ID,
                    // then returns; later entries are not tried.
                    if (strUserRegistrationCode.ToString().Equals(strCalculatedDigits, StringComparison.OrdinalIgnoreCase))
                    {
                        // Entered Registration codes match and hence UnlockFeatures.
                        s_strTheMacAddressThatWorked = strSerialNumber;
                        s_strComputedRegistrationCodeWithHyphens = strCalculatedDigits_With_Hyphens;
                        TheProductIdThatWorked = GetProductIdFromName(ProductName);
                        return true;
                    }
			    }
            }
            return false;
        }

		/// <summary>
		/// Same derivation with TripleDES, but nothing is sent to the engine and no hyphenated code
		/// is kept.
		/// </summary>
		static public bool AuthorizeSerialNumber_DES3(string strUserRegistrationCode)
		{
			CTripleDES	oCTripleDES = new CTripleDES( Encryptor.PassPhrase, Encryptor.SaltValue );						


			// Get rid of any extraneous characters.
			m_strSerialNumber = oCTripleDES.RemoveExtraneousCharacters( m_strSerialNumber );


			UserRegistrationCode = strUserRegistrationCode;
			UserRegistrationCode = strUserRegistrationCode;
			strUserRegistrationCode = oCTripleDES.RemoveExtraneousCharacters( strUserRegistrationCode );




			// This calls the TripleDES Encryption algorithm with a Private Key.
			string strEncryptedData = oCTripleDES.EncryptString(m_strSerialNumber);		
			string strCalculatedDigits = oCTripleDES.AsciiToHexadecimal(strEncryptedData);

			strCalculatedDigits = oCTripleDES.RemoveExtraneousCharacters( strCalculatedDigits );
			string strCalculatedDigits_Condensed = strCalculatedDigits.Remove(20, strCalculatedDigits.Length - 20);

			if (strUserRegistrationCode.ToString().Equals( 
				strCalculatedDigits_Condensed, StringComparison.OrdinalIgnoreCase ) )
			{
				// Entered Registration codes match and hence UnlockFeatures.
				return true;
			}
			else
			{
				// Entered Registration codes do not match and hence Do0 Not unlock Features.
				return false;
			}
		}

		static private AuthorizationResult m_Value = AuthorizationResult.None;
		static private string s_strUserRegistrationCode = "";



		/// <summary>
		/// Device SerialNumber.
		/// </summary>
		static private string m_strSerialNumber = "";


		/// <summary>
		/// ListOfSerialNumbers exposes this same field.
		/// </summary>
		static public ArrayList m_astrListOfSerialNumbers = null;


		static private string	s_strProductName = "";

        static private string s_strTheMacAddressThatWorked = "";
        static private string s_strComputedRegistrationCodeWithHyphens = "";

        static private ArrayList m_astrListOfProductNames = null;
        static private AuthorizorProductID m_eProductID = AuthorizorProductID.None;

		#region Singleton Class Implementation
		private static object syncRoot = new Object();
		/// <summary>
		/// Double-checked thread safe.
		/// </summary>
		private static volatile Authorizor _Instance;

		public static Authorizor Instance
		{
			get
			{
				if (_Instance == null)
				{
					lock (syncRoot)
					{
						if (_Instance == null)
						{
							_Instance = new Authorizor();
						}
					}
				}

				return _Instance;
			}
		}
		#endregion
	}
}
