/*
 * Holds one row of a product growth-rate table. The constructor parses the product ID and level
 * from text into ints and keeps the two prices as trimmed text. The other members read those four
 * values back as strings, either by position 0 to 3 or by column name.
 */
using UnityEngine;
using System;
using System.Globalization;
using System.Xml.Serialization;
using Google2u;

namespace Google2u
{
	[Serializable]
	public class ProductGrowthRatesRow : IGoogle2uRow
	{
		#region🏭Variable_Declarations Variable Declarations
		public int _Product_ID;
		public int _Level;
		public string _SellingPrice;
		public string _PurchasePrice;
		#endregion🏭Variable_Declarations
		#region🏗Constructor_Method Constructor Method🏗
		public ProductGrowthRatesRow(string __ID, string __Product_ID, string __Level, string __SellingPrice, string __PurchasePrice)
		{
			{
				int res;
				// If parsing fails, the error is logged and the field keeps its default of 0, so
				// the row is still built. NumberStyles.Any with the invariant culture accepts
				// input like " 1,000 " as 1000.
				if (Int32.TryParse(__Product_ID, NumberStyles.Any, CultureInfo.InvariantCulture, out res))
					_Product_ID = res;
				else
					Debug.LogError("Failed To Convert _Product_ID string: " + __Product_ID + " to int");
			}

			{
				int res;
				if (Int32.TryParse(__Level, NumberStyles.Any, CultureInfo.InvariantCulture, out res))
					_Level = res;
				else
					Debug.LogError("Failed To Convert _Level string: " + __Level + " to int");
			}

			// Prices are stored as trimmed text and are never checked as numbers.
			_SellingPrice = __SellingPrice.Trim();

			_PurchasePrice = __PurchasePrice.Trim();
		}
		#endregion🏗Constructor_Method
		#region🏭Interface Interface
		public int Length
		{
			get
			{
				// This count of four matches the indices 0 to 3 handled by GetStringDataByIndex.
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
		
		public string GetStringDataByIndex (int index)
		{
			string value = string.Empty;
			// Any index outside 0 to 3 returns an empty string instead of throwing.
			switch (index)
			{
				case 0:
					value = _Product_ID.ToString();
					break;
				case 1:
					value = _Level.ToString();
					break;
				case 2:
					value = _SellingPrice.ToString();
					break;
				case 3:
					value = _PurchasePrice.ToString();
					break;
				default:
					break;
			}

			return value;
		}

		public string GetStringData (string colID)
		{
			string value = string.Empty;
			// Column names must match exactly and case-sensitively, so "level" returns an empty
			// string.
			switch(colID)
			{
				case "Product_ID":
					value = _Product_ID.ToString();
					break;
				case "Level":
					value = _Level.ToString();
					break;
				case "SellingPrice":
					value = _SellingPrice.ToString();
					break;
				case "PurchasePrice":
					value = _PurchasePrice.ToString();
					break;
				default:
					break;
			}

			return value;
		}
		#endregion🏭Interface
		#region🎲ObjectOverides Object Overides🎲
		/** Returns a string that represents the current object. */
		public override string ToString()
		{
			// The result reads like "{Product_ID : 5} {Level : 2} …", with a trailing space after
			// the last brace.
			string returnString = string.Empty;
			returnString += "{Product_ID : " + _Product_ID.ToString() + "} ";
			returnString += "{Level : " + _Level.ToString() + "} ";
			returnString += "{SellingPrice : " + _SellingPrice.ToString() + "} ";
			returnString += "{PurchasePrice : " + _PurchasePrice.ToString() + "} ";
			return returnString;
		}
		#endregion🎲ObjectOverides
	};
}
