/*
 * Holds one localized text entry with one string per language column. The __Key argument is not
 * kept. Cells can be read back by position through the indexer and GetStringDataByIndex, or by
 * column name through GetStringData, and Length gives the count of positions.
 */
using UnityEngine;
using System;

namespace Google2u
{
	[Serializable]
	public class LanguagesRow : IGoogle2uRow
	{
		public string _Japanase;
		public string _English;
		public string _Simplifiedcharacters;
		public string _TraditionalChinese;
		
		public LanguagesRow ( string __Key, string __Japanase, string __English, string __Simplifiedcharacters, string __TraditionalChinese )
		{
			_Japanase = __Japanase.Trim();
			// The English text is stored exactly as given, while the other three columns are
			// trimmed, so any leading or trailing spaces in the English cell are kept.
			_English = __English;
			_Simplifiedcharacters = __Simplifiedcharacters.Trim();
			_TraditionalChinese = __TraditionalChinese.Trim();
		}

		public int Length
		{
			get
			{
				return 4;
			}
		}

		public string this[int i]
		{
			get
			{
				return GetStringDataByIndex(i);
			}
		}

		/// <summary>
		/// Index 0 is the Japanase column, 1 English, 2 Simplifiedcharacters and 3
		/// TraditionalChinese. Any other index yields an empty string.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string returnString = string.Empty;

			switch( index )
			{
			case 0:
				returnString = _Japanase.ToString();
				break;

			case 1:
				returnString = _English.ToString();
				break;

			case 2:
				returnString = _Simplifiedcharacters.ToString();
				break;

			case 3:
				returnString = _TraditionalChinese.ToString();
				break;

			}

			return returnString;
		}

		/// <summary>
		/// The column name must match exactly, including the spelling "Japanase". An unknown name
		/// returns an empty string.
		/// </summary>
		public string GetStringData( string colID )
		{
			string returnString = string.Empty;

			switch( colID )
			{
			case "Japanase":
				{
					returnString = _Japanase.ToString();
				}
				break;

			case "English":
				{
					returnString = _English.ToString();
				}
				break;

			case "Simplifiedcharacters":
				{
					returnString = _Simplifiedcharacters.ToString();
				}
				break;

			case "TraditionalChinese":
				{
					returnString = _TraditionalChinese.ToString();
				}
				break;

			}

			return returnString;
		}

		/// <summary>
		/// Lists all four languages in the same order as the indexes, each wrapped in braces and
		/// followed by a space.
		/// </summary>
		public override string ToString ()
		{
			string str = string.Empty;

			str += "{Japanase : " + _Japanase.ToString() +"} ";
			str += "{English : " + _English.ToString() +"} ";
			str += "{Simplifiedcharacters : " + _Simplifiedcharacters.ToString() +"} ";
			str += "{TraditionalChinese : " + _TraditionalChinese.ToString() +"} ";

			return str;
		}
	}
}
