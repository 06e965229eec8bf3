/*
 * Holds one row of an event lines sheet as typed fields. The constructor converts the string cells
 * once, and the row then returns them as strings by column position, by column name, or as one
 * debug line. The indexer, GetStringDataByIndex and GetStringData all read the same four fields in
 * the same order, so Length, the index cases and the name cases must change together.
 */
using UnityEngine;
using System;
using Google2u;

namespace Google2u {
	[System.Serializable]
	public class EventLinesRow : IGoogle2uRow {
		public int _EventLineID;
		public int _CustomerID;
		public string _Type;
		public string _Value;
		public EventLinesRow(string __ID, string __EventLineID, string __CustomerID, string __Type, string __Value){
			{
				int result = 0;
				// NumberStyles.Any with the invariant culture accepts "1,000" as 1000 and "7.0" as
				// 7, but rejects "7.5". On rejection the field keeps its default 0 and only an
				// error is logged, so a bad number never stops construction.
				if(int.TryParse(__EventLineID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result)){
					_EventLineID = result;
				}
				else{
					Debug.LogError("Failed To Convert _EventLineID string: " + __EventLineID + " to int");
				}
			}

			{
				int result = 0;
				if(int.TryParse(__CustomerID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result)){
					_CustomerID = result;
				}
				else{
					Debug.LogError("Failed To Convert _CustomerID string: " + __CustomerID + " to int");
				}
			}

			_Type = __Type.Trim();
			_Value = __Value.Trim();
		}
		
		public int Length {
			get {
				return 4;
			}
		}
		
		public string this[int i] {
			get {
				return GetStringDataByIndex(i);
			}
		}
		
		public string GetStringDataByIndex(int index){
			// An index outside 0 to 3 matches no case and returns this empty string.
			string result = string.Empty;
			switch (index)
			{
				case 0:
					result = _EventLineID.ToString();
					break;
		
				case 1:
					result = _CustomerID.ToString();
					break;
		
				case 2:
					result = _Type.ToString();
					break;
		
				case 3:
					result = _Value.ToString();
					break;
			}
			return result;
		}
		
		public string GetStringData(string colID){
			string result = string.Empty;
			switch (colID)
			{
				case "EventLineID":
					result = _EventLineID.ToString();
					break;
		
				case "CustomerID":
					result = _CustomerID.ToString();
					break;
		
				case "Type":
					result = _Type.ToString();
					break;
		
				case "Value":
					result = _Value.ToString();
					break;
			}
			return result;
		}
		
		public override string ToString(){
			string result = string.Empty;
			result += "{EventLineID : " + _EventLineID.ToString() + "} ";
			result += "{CustomerID : " + _CustomerID.ToString() + "} ";
			result += "{Type : " + _Type.ToString() + "} ";
			result += "{Value : " + _Value.ToString() + "} ";
			return result;
		}
	}
}
