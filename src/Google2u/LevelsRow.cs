/*
 * Holds one level row as two ints parsed from text and gives them back as strings, either by
 * position or by column name. GetStringData maps a column name to a position through a static
 * dictionary that is built on first use and shared by every row. GetStringDataByIndex then turns
 * the chosen int back into text.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  [System.Serializable]
  public class LevelsRow:IGoogle2uRow{
    public int _LevelID;
    public int _AppealPoint;
    private static System.Collections.Generic.Dictionary<string,int> columnIndexByName;
    public LevelsRow (string __ID, string __LevelID, string __AppealPoint)
    {
      int __LevelID_int;
      // Parsing uses NumberStyles.Any in the invariant culture, so "12,000", " 600 " and "100.0"
      // all parse as whole numbers, while "100.5" fails. On failure the field keeps its default of
      // 0 and an error is logged.
      if( int.TryParse( __LevelID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __LevelID_int ))
      {
      	_LevelID = __LevelID_int;
      } else {
      	Debug.LogError("Failed To Convert _LevelID string: " + __LevelID + " to int"); 
      }
      
      int __AppealPoint_int;
      if( int.TryParse( __AppealPoint, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __AppealPoint_int ))
      {
      	_AppealPoint = __AppealPoint_int;
      } else {
      	Debug.LogError("Failed To Convert _AppealPoint string: " + __AppealPoint + " to int"); 
      }
      
    }
    public int Length {get{return 2;}}
    public string this[int i]{get {return GetStringDataByIndex(i);}}
    public string GetStringDataByIndex(int index){
      string retVal = string.Empty;
      // Index 0 gives LevelID and 1 gives AppealPoint; any other index leaves the empty string.
      switch(index){
        case 0:
      retVal = _LevelID.ToString();
      break;
        case 1:
      retVal = _AppealPoint.ToString();
      break;
      
      }
      return retVal;
    }
    public string GetStringData(string colID){
      string retVal = string.Empty;
      if (colID != null){
        if (columnIndexByName == null ){
              columnIndexByName = new System.Collections.Generic.Dictionary<string, int>(2) {
                { "LevelID", 0 },
      { "AppealPoint", 1 },
};
}

int index;
// Column names are matched case-sensitively, so an unknown name returns an empty string, as a null
// colID does.
if( columnIndexByName.TryGetValue(colID, out index)){
        retVal = GetStringDataByIndex(index);
}
      }
      return retVal;
    }
    public override string ToString(){
      string retVal = string.Empty;
      retVal = retVal + "{LevelID : " + _LevelID.ToString() +"} ";
      retVal = retVal + "{AppealPoint : " + _AppealPoint.ToString() +"} ";
      return retVal;
    }
  }
}
