using System;
using System.Text;
using System.Security.Cryptography;

using Microsoft.Win32;

namespace MyEncryption
{
	/// <summary>
	/// Abstract base class so that we can use different 
	///	encryptions with this algorithm.
	/// </summary>
	public abstract class Encryptor
	{
		/// <summary>
		/// Combined with Authorizor.ProductName into the pass phrase. Changing this number, or any
		/// product name, changes every derived registration code.
		/// </summary>
		static private	int	s_iRalteVikPassPhrase = 9394;	// The tool which creates encrypted text, uses hardcoded values to generate a unique string.  I took Device Serial Number as the vehicle to encode the secret.
		static private	int s_iRalteVikSaltValue = 9493;	// The tool which creates encrypted text, uses hardcoded values to generate a unique string.  I took Device Serial Number as the vehicle to encode the secret.

		static public string	PassPhrase
		{
			get
			{
				// Built on every read from the current Authorizor.ProductName. An Encryptor
				// created before ProductName changes keeps the old key.
				string	strPassPhrase = "_"
					+ Authorizor.ProductName 
					+ s_iRalteVikPassPhrase.ToString() 
					+ Authorizor.ProductName
					+ "_";

				return strPassPhrase;
			}
		}

		static public string	SaltValue
		{
			get
			{
				string	strSaltValue = 
					Authorizor.ProductName + "_" 
					+ s_iRalteVikSaltValue.ToString()			
					+ "_" 
					+ Authorizor.ProductName;						

				return strSaltValue;
			}
		}

		public string m_strPassPhrase;
		public string m_strSaltValue;
		public TripleDESCryptoServiceProvider m_des;

		private MD5CryptoServiceProvider m_hashmd5;
		private byte[] m_pwdhash;


		/// <summary>
		/// Subclass defined methods go here.
		/// The reason Encryptor is an abstract class, is to allow easy
		///		substitution of encryption algorithms.
		/// </summary>
		abstract public void abstractMethod();

		public Encryptor(string strPassPhrase, string strSaltValue)
		{
			m_strPassPhrase = strPassPhrase;
			m_strSaltValue = strSaltValue;

			m_hashmd5 = new MD5CryptoServiceProvider();
			// MD5 yields 16 bytes, a valid TripleDES key length. ASCII encoding turns any
			// non-ASCII character into '?', so such names collide.
			m_pwdhash = m_hashmd5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(m_strPassPhrase));

			m_hashmd5 = null; //free memory held by MD5CryptoServiceProvider 

			//set the private key
			m_des = new TripleDESCryptoServiceProvider();
			m_des.Key  = m_pwdhash;
			// ECB with a fixed key always gives the same ciphertext for the same serial, which
			// keeps the derived code stable.
			m_des.Mode = CipherMode.ECB;
		}
		/// <summary>
		/// AsciiToHexadecimal
		/// </summary>
		/// <param name="Data"></param>
		/// <returns></returns>
		public string AsciiToHexadecimal(string Data)
		{		
			// Each character becomes its lower-case hex value with no padding, followed by a
			// space. For example, 'A' then '\n' gives "41 a ". Values below 16 get a single digit.
			char[] c = Data.ToCharArray();

			string BinVal = "";
			string HexVal = "";
			string Spc = " ";    
				
			foreach(char Asc in c)
			{
				BinVal = BinVal + System.Convert.ToString(System.Convert.ToInt32(Asc), 2) + Spc;
				HexVal = HexVal + System.Convert.ToString(System.Convert.ToInt32(Asc), 16) + Spc;
			}
			return HexVal;
		}

		/// <summary>
		/// HexadecimalToAscii
		/// </summary>
		/// <param name="Data"></param>
		/// <returns></returns>
		public string HexadecimalToAscii(string Data)
		{
			string hex = Data;
			// Expects exactly two digits per character. An odd digit count makes Substring throw.
			hex = hex.Replace(" ", "");

			string newValue = "";

			while (hex.Length > 0)
			{
				newValue += System.Convert.ToChar(System.Convert.ToUInt32(hex.Substring(0, 2), 16)).ToString();
				hex = hex.Substring(2, hex.Length - 2);
			}
			return newValue;
		}

		public string RemoveExtraneousCharacters(string strMyString)
		{
			// Upper-casing comes first, so the result is upper-case. Only the listed separators
			// are removed; letters, digits and every other character stay.
			strMyString = strMyString.ToUpper();

			strMyString = strMyString.Replace(" ", "");
			strMyString = strMyString.Replace("-", "");
			strMyString = strMyString.Replace("/", "");
			strMyString = strMyString.Replace("\\", "");
			strMyString = strMyString.Replace("@", "");
			strMyString = strMyString.Replace("#", "");
			strMyString = strMyString.Replace("$", "");
			strMyString = strMyString.Replace("%", "");
			strMyString = strMyString.Replace("&", "");
			strMyString = strMyString.Replace("*", "");
			strMyString = strMyString.Replace("(", "");
			strMyString = strMyString.Replace(")", "");
			strMyString = strMyString.Replace("+", "");
			strMyString = strMyString.Replace("[", "");
			strMyString = strMyString.Replace("]", "");
			strMyString = strMyString.Replace("|", "");
			strMyString = strMyString.Replace(":", "");
			strMyString = strMyString.Replace(";", "");
			strMyString = strMyString.Replace(".", "");
			strMyString = strMyString.Replace(",", "");
			strMyString = strMyString.Replace("<", "");
			strMyString = strMyString.Replace(">", "");
			strMyString = strMyString.Replace("?", "");
			return strMyString;
		}
	}
}
