/*
 * Turns one row of an illustrations sheet into seven typed fields: six integers and a trimmed
 * name. The constructor parses each numeric cell on its own, so one bad cell logs an error and
 * leaves only that field at 0 while the rest still fill in. Callers read the values back as
 * strings through the indexer, which forwards to GetStringDataByIndex, or through GetStringData by
 * column name. Both use the column order IllustsID, Name, UnlockType, Level, Item, Event, Show.
 */
using UnityEngine;
using System;
using Google2u;

namespace Google2u {
	[System.Serializable]
	public class IllustsRow : IGoogle2uRow {
		public int _IllustsID;
		public string _Name;
		public int _UnlockType;
		public int _Level;
		public int _Item;
		public int _Event;
		public int _Show;
		public IllustsRow(string __ID, string __IllustsID, string __Name, string __UnlockType, string __Level, string __Item, string __Event, string __Show){
			{
				int result = 0;
				// The invariant culture makes parsing independent of the device locale. With
				// NumberStyles.Any a cell such as "(3)" becomes -3 and "2.00" becomes 2, while
				// "2.5" fails the integer parse.
				if(int.TryParse(__IllustsID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result)){
					_IllustsID = result;
				}
				else{
					Debug.LogError("Failed To Convert _IllustsID string: " + __IllustsID + " to int");
				}
			}

			// Only the name is kept as text, with spaces around the sheet cell removed.
			_Name = __Name.Trim();
			{
				int result = 0;
				if(int.TryParse(__UnlockType, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result)){
					_UnlockType = result;
				}
				else{
					Debug.LogError("Failed To Convert _UnlockType string: " + __UnlockType + " to int");
				}
			}

			{
				int result = 0;
				if(int.TryParse(__Level, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result)){
					_Level = result;
				}
				else{
					Debug.LogError("Failed To Convert _Level string: " + __Level + " to int");
				}
			}

			{
				int result = 0;
				if(int.TryParse(__Item, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result)){
					_Item = result;
				}
				else{
					Debug.LogError("Failed To Convert _Item string: " + __Item + " to int");
				}
			}

			{
				int result = 0;
				if(int.TryParse(__Event, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result)){
					_Event = result;
				}
				else{
					Debug.LogError("Failed To Convert _Event string: " + __Event + " to int");
				}
			}

			{
				int result = 0;
				if(int.TryParse(__Show, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result)){
					_Show = result;
				}
				else{
					Debug.LogError("Failed To Convert _Show string: " + __Show + " to int");
				}
			}
		}
		
		public int Length {
			get {
				// Counts the seven columns that GetStringDataByIndex answers for, indices 0
				// through 6.
				return 7;
			}
		}
		
		public string this[int i] {
			get {
				return GetStringDataByIndex(i);
			}
		}
		
		public string GetStringDataByIndex(int index){
			// Indices outside 0 to 6 fall through the switch and return this empty string.
			string result = string.Empty;
			switch (index)
			{
				case 0:
					result = _IllustsID.ToString();
					break;
		
				case 1:
					result = _Name.ToString();
					break;
		
				case 2:
					result = _UnlockType.ToString();
					break;
		
				case 3:
					result = _Level.ToString();
					break;
		
				case 4:
					result = _Item.ToString();
					break;
		
				case 5:
					result = _Event.ToString();
					break;
		
				case 6:
					result = _Show.ToString();
					break;
			}
			return result;
		}
		
		public string GetStringData(string colID){
			// Names must match exactly, including case, so "level" or an unknown column returns an
			// empty string.
			string result = string.Empty;
			switch (colID)
			{
				case "IllustsID":
					result = _IllustsID.ToString();
					break;
		
				case "Name":
					result = _Name.ToString();
					break;
		
				case "UnlockType":
					result = _UnlockType.ToString();
					break;
		
				case "Level":
					result = _Level.ToString();
					break;
		
				case "Item":
					result = _Item.ToString();
					break;
		
				case "Event":
					result = _Event.ToString();
					break;
		
				case "Show":
					result = _Show.ToString();
					break;
			}
			return result;
		}
		
		public override string ToString(){
			// Each column is appended as "{Name : value} " with a trailing space, for example
			// "{Level : 3} ".
			string result = string.Empty;
			result += "{IllustsID : " + _IllustsID.ToString() + "} ";
			result += "{Name : " + _Name.ToString() + "} ";
			result += "{UnlockType : " + _UnlockType.ToString() + "} ";
			result += "{Level : " + _Level.ToString() + "} ";
			result += "{Item : " + _Item.ToString() + "} ";
			result += "{Event : " + _Event.ToString() + "} ";
			result += "{Show : " + _Show.ToString() + "} ";
			return result;
		}
	}
}
