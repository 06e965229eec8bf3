/*
 * Holds one item record built from spreadsheet text cells. The constructor parses five numeric
 * columns to int and trims the name. Cells can then be read back as strings in either of two ways:
 * by column position through the indexer and GetStringDataByIndex, or by column name through
 * GetStringData. Length reports how many positions exist. Both readers format the fields the same
 * way.
 */
using UnityEngine;
using System;
using System.Globalization;

namespace Google2u
{
	[Serializable]
	public class ItemsRow : IGoogle2uRow
	{
		public int _ItemID;
		public int _Type;
		public string _Name;
		public int _GameMoney;
		public int _PurchaseMoney;
		public int _AppealPoint;
		
		/// <summary>
		/// The __ID argument is accepted but not stored, so the row has no key field of its own.
		/// </summary>
		public ItemsRow ( string __ID, string __ItemID, string __Type, string __Name, string __GameMoney, string __PurchaseMoney, string __AppealPoint )
		{
			int converted_ItemID;
			// NumberStyles.Any with the invariant culture accepts surrounding whitespace, a sign
			// and ',' group separators, so "1,200" parses to 1200 whatever the device locale is.
			if( int.TryParse( __ItemID, NumberStyles.Any, CultureInfo.InvariantCulture, out converted_ItemID ) == true )
			{
				_ItemID = converted_ItemID;
			}
			else
			{
				// On a failed parse the field is left unassigned and keeps its default of 0, and
				// construction continues, so one bad cell does not abort the row.
				Debug.LogError( "Failed To Convert _ItemID string: " + __ItemID + " to int" );
			}

			int converted_Type;
			if( int.TryParse( __Type, NumberStyles.Any, CultureInfo.InvariantCulture, out converted_Type ) == true )
			{
				_Type = converted_Type;
			}
			else
			{
				Debug.LogError( "Failed To Convert _Type string: " + __Type + " to int" );
			}

			// Only the name is trimmed here, because the numeric cells already tolerate whitespace
			// through NumberStyles.Any.
			_Name = __Name.Trim();

			int converted_GameMoney;
			if( int.TryParse( __GameMoney, NumberStyles.Any, CultureInfo.InvariantCulture, out converted_GameMoney ) == true )
			{
				_GameMoney = converted_GameMoney;
			}
			else
			{
				Debug.LogError( "Failed To Convert _GameMoney string: " + __GameMoney + " to int" );
			}

			int converted_PurchaseMoney;
			if( int.TryParse( __PurchaseMoney, NumberStyles.Any, CultureInfo.InvariantCulture, out converted_PurchaseMoney ) == true )
			{
				_PurchaseMoney = converted_PurchaseMoney;
			}
			else
			{
				Debug.LogError( "Failed To Convert _PurchaseMoney string: " + __PurchaseMoney + " to int" );
			}

			int converted_AppealPoint;
			if( int.TryParse( __AppealPoint, NumberStyles.Any, CultureInfo.InvariantCulture, out converted_AppealPoint ) == true )
			{
				_AppealPoint = converted_AppealPoint;
			}
			else
			{
				Debug.LogError( "Failed To Convert _AppealPoint string: " + __AppealPoint + " to int" );
			}
		}

		/// <summary>
		/// This must stay equal to the number of cases in GetStringDataByIndex, since callers
		/// looping from 0 to Length - 1 rely on every index returning a value.
		/// </summary>
		public int Length
		{
			get
			{
				return 6;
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
		/// Positions 0 to 5 follow the field order. Any other index falls through the switch and
		/// returns an empty string rather than throwing.
		/// </summary>
		public string GetStringDataByIndex(int index)
		{
			string returnString = string.Empty;

			switch( index )
			{
			case 0:
				returnString = _ItemID.ToString();
				break;

			case 1:
				returnString = _Type.ToString();
				break;

			case 2:
				returnString = _Name.ToString();
				break;

			case 3:
				returnString = _GameMoney.ToString();
				break;

			case 4:
				returnString = _PurchaseMoney.ToString();
				break;

			case 5:
				returnString = _AppealPoint.ToString();
				break;

			}

			return returnString;
		}

		/// <summary>
		/// The match is exact and case-sensitive on the column name without its leading underscore.
		/// For example, "ItemID" works but "itemid" returns an empty string.
		/// </summary>
		public string GetStringData( string colID )
		{
			string returnString = string.Empty;

			switch( colID )
			{
			case "ItemID":
				{
					returnString = _ItemID.ToString();
				}
				break;

			case "Type":
				{
					returnString = _Type.ToString();
				}
				break;

			case "Name":
				{
					returnString = _Name.ToString();
				}
				break;

			case "GameMoney":
				{
					returnString = _GameMoney.ToString();
				}
				break;

			case "PurchaseMoney":
				{
					returnString = _PurchaseMoney.ToString();
				}
				break;

			case "AppealPoint":
				{
					returnString = _AppealPoint.ToString();
				}
				break;

			}

			return returnString;
		}

		/// <summary>
		/// Produces text such as "{ItemID : 3} {Type : 1} ..." with a trailing space after the last
		/// entry.
		/// </summary>
		public override string ToString ()
		{
			string str = string.Empty;

			str += "{ItemID : " + _ItemID.ToString() +"} ";
			str += "{Type : " + _Type.ToString() +"} ";
			str += "{Name : " + _Name.ToString() +"} ";
			str += "{GameMoney : " + _GameMoney.ToString() +"} ";
			str += "{PurchaseMoney : " + _PurchaseMoney.ToString() +"} ";
			str += "{AppealPoint : " + _AppealPoint.ToString() +"} ";

			return str;
		}
	}
}
