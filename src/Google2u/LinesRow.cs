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
    private static readonly string[] columns = { "LineID", "EventType", "EventValue", "MessageType", "MessageValue" };
    public LinesRow (string __ID, string __LineID, string __EventType, string __EventValue, string __MessageType, string __MessageValue)
    {
      _LineID = ToInt(__LineID, "_LineID");
      _EventType = __EventType.Trim();
      _EventValue = ToInt(__EventValue, "_EventValue");
      _MessageType = __MessageType.Trim();
      _MessageValue = __MessageValue.Trim();
    }
    private static int ToInt(string value, string column)
    {
      int result;
      if (!int.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out result))
        Debug.LogError("Failed To Convert " + column + " string: " + value + " to int");
      return result;
    }
    public int Length {get{return 5;}}
    public string this[int i]{get {return GetStringDataByIndex(i);}}
    public string GetStringDataByIndex(int index){
      switch(index){
        case 0: return _LineID.ToString();
        case 1: return _EventType;
        case 2: return _EventValue.ToString();
        case 3: return _MessageType;
        case 4: return _MessageValue;
      }
      return string.Empty;
    }
    public string GetStringData(string colID){
      return colID == null ? string.Empty : GetStringDataByIndex(System.Array.IndexOf(columns, colID));
    }
    public override string ToString(){
      string retVal = string.Empty;
      for (int i = 0; i < Length; i++)
        retVal = retVal + "{" + columns[i] + " : " + GetStringDataByIndex(i) + "} ";
      return retVal;
    }
  }
  
}
