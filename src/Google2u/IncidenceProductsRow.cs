/*
 * Stores one row of three integer ids and a fractional incidence value, parsed from sheet strings
 * in the constructor. The three integer cells and the float cell are parsed one after another. A
 * failed parse logs an error and leaves that field at 0 instead of stopping construction.
 * Afterwards the row is read back as strings by position through the indexer and
 * GetStringDataByIndex, by column name through GetStringData, or all at once through ToString.
 */
using UnityEngine;
using System;
using Google2u;

namespace Google2u {
	[System.Serializable]
	public class IncidenceProductsRow : IGoogle2uRow {
		public int _IncidenceProductID;
		public int _ShopCustomerID;
		public int _ShopProductID;
		public float _Incidence;
		public IncidenceProductsRow(string __ID, string __IncidenceProductID, string __ShopCustomerID, string __ShopProductID, string __Incidence){
			{
				int result = 0;
				if(int.TryParse(__IncidenceProductID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result)){
					_IncidenceProductID = result;
				}
				else{
					Debug.LogError("Failed To Convert _IncidenceProductID string: " + __IncidenceProductID + " to int");
				}
			}

			{
				int result = 0;
				if(int.TryParse(__ShopCustomerID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result)){
					_ShopCustomerID = result;
				}
				else{
					Debug.LogError("Failed To Convert _ShopCustomerID string: " + __ShopCustomerID + " to int");
				}
			}

			{
				int result = 0;
				if(int.TryParse(__ShopProductID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result)){
					_ShopProductID = result;
				}
				else{
					Debug.LogError("Failed To Convert _ShopProductID string: " + __ShopProductID + " to int");
				}
			}

			{
				float result = 0f;
				// The float parse follows the same invariant rules as the integers, so "0.25"
				// gives 0.25. Because Any allows an exponent, "2.5e-1" also gives 0.25.
				if(float.TryParse(__Incidence, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result)){
					_Incidence = result;
				}
				else{
					Debug.LogError("Failed To Convert _Incidence string: " + __Incidence + " to float");
				}
			}
		}
		
		public int Length {
			get {
				// Four columns, matching cases 0 to 3 below and the four names in GetStringData.
				return 4;
			}
		}
		
		public string this[int i] {
			get {
				return GetStringDataByIndex(i);
			}
		}
		
		public string GetStringDataByIndex(int index){
			string result = string.Empty;
			switch (index)
			{
				case 0:
					result = _IncidenceProductID.ToString();
					break;
		
				case 1:
					result = _ShopCustomerID.ToString();
					break;
		
				case 2:
					result = _ShopProductID.ToString();
					break;
		
				case 3:
					// The float is turned back into text with default formatting, so the result
					// need not match the original cell: "0.250" reads back as "0.25".
					result = _Incidence.ToString();
					break;
			}
			return result;
		}
		
		public string GetStringData(string colID){
			// An unrecognised column name leaves this empty string as the result.
			string result = string.Empty;
			switch (colID)
			{
				case "IncidenceProductID":
					result = _IncidenceProductID.ToString();
					break;
		
				case "ShopCustomerID":
					result = _ShopCustomerID.ToString();
					break;
		
				case "ShopProductID":
					result = _ShopProductID.ToString();
					break;
		
				case "Incidence":
					result = _Incidence.ToString();
					break;
			}
			return result;
		}
		
		public override string ToString(){
			string result = string.Empty;
			result += "{IncidenceProductID : " + _IncidenceProductID.ToString() + "} ";
			result += "{ShopCustomerID : " + _ShopCustomerID.ToString() + "} ";
			result += "{ShopProductID : " + _ShopProductID.ToString() + "} ";
			result += "{Incidence : " + _Incidence.ToString() + "} ";
			return result;
		}
	}
}
