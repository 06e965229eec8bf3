/*
 * Holds one five-column row: LineID and EventValue are parsed from strings to ints, the three text
 * columns are trimmed. Each column can be read back as a string by position through the indexer
 * and GetStringDataByIndex, or by column name through GetStringData. GetStringData maps the name
 * to a position with a shared, lazily built dictionary and then uses the same positional switch.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  [System.Serializable]
  public class LinesRow:IGoogle2uRow{
    public int _LineID;
    public string _EventType;
    public int _EventValue;
    public string _MessageType;
    public string _MessageValue;
    /// <summary>
    /// Shared by every row and built on the first GetStringData call with a non-null name. Keys
    /// match case-sensitively, so "lineid" finds nothing.
    /// </summary>
    private static System.Collections.Generic.Dictionary<string,int> columnIndexByName;
    public LinesRow (string __ID, string __LineID, string __EventType, string __EventValue, string __MessageType, string __MessageValue)
    {
      int __LineID_int;
      // NumberStyles.Any with the invariant culture accepts text such as " 1,000 ", which reads as
      // 1000. On failure only an error is logged, and the field keeps its default of 0.
      if( int.TryParse( __LineID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __LineID_int ))
      {
      	_LineID = __LineID_int;
      } else {
      	Debug.LogError("Failed To Convert _LineID string: " + __LineID + " to int"); 
      }
      
      // Trim is called directly on the argument, so these string arguments must not be null.
      _EventType = __EventType.Trim();
      int __EventValue_int;
      if( int.TryParse( __EventValue, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __EventValue_int ))
      {
      	_EventValue = __EventValue_int;
      } else {
      	Debug.LogError("Failed To Convert _EventValue string: " + __EventValue + " to int"); 
      }
      
      _MessageType = __MessageType.Trim();
      _MessageValue = __MessageValue.Trim();
      
    }
    /// <summary>
    /// Must equal the number of cases in GetStringDataByIndex. Any index outside 0 to 4 yields an
    /// empty string, not an exception.
    /// </summary>
    public int Length {get{return 5;}}
    public string this[int i]{get {return GetStringDataByIndex(i);}}
    public string GetStringDataByIndex(int index){
      string retVal = string.Empty;
      switch(index){
        case 0:
      retVal = _LineID.ToString();
      break;
        case 1:
      retVal = _EventType.ToString();
      break;
        case 2:
      retVal = _EventValue.ToString();
      break;
        case 3:
      retVal = _MessageType.ToString();
      break;
        case 4:
      retVal = _MessageValue.ToString();
      break;
      
      }
      return retVal;
    }
    public string GetStringData(string colID){
      string retVal = string.Empty;
      if (colID != null){
        if (columnIndexByName == null ){
              columnIndexByName = new System.Collections.Generic.Dictionary<string, int>(5) {
                { "LineID", 0 },
      { "EventType", 1 },
      { "EventValue", 2 },
      { "MessageType", 3 },
      { "MessageValue", 4 },
};
}

int index;
if( columnIndexByName.TryGetValue(colID, out index)){
        retVal = GetStringDataByIndex(index);
}
      }
      return retVal;
    }
    /// <summary>
    /// Produces text such as "{LineID : 3} {EventType : ...} " with a trailing space after each
    /// column.
    /// </summary>
    public override string ToString(){
      string retVal = string.Empty;
      retVal = retVal + "{LineID : " + _LineID.ToString() +"} ";
      retVal = retVal + "{EventType : " + _EventType.ToString() +"} ";
      retVal = retVal + "{EventValue : " + _EventValue.ToString() +"} ";
      retVal = retVal + "{MessageType : " + _MessageType.ToString() +"} ";
      retVal = retVal + "{MessageValue : " + _MessageValue.ToString() +"} ";
      return retVal;
    }
  }
  
}
