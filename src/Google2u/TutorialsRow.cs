/*
 * Defines a five-column tutorial row that parses its ID, scene and page from strings into ints and
 * keeps the text and name as trimmed strings. Values can then be read by column position, through
 * the indexer, or by column name via a lazily built map shared by every instance.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  [System.Serializable]
  public class TutorialsRow:IGoogle2uRow{
    public int _TutorialID;
    public string _Text;
    public int _Scene;
    public int _Page;
    public string _Name;
    private static System.Collections.Generic.Dictionary<string,int> columnIndexByName;
    /// <summary>
    /// Parsing uses NumberStyles.Any with the invariant culture, so " 3 " becomes 3. A value like
    /// "x" logs an error naming the column and leaves it at 0, and construction continues with the
    /// remaining columns.
    /// </summary>
    public TutorialsRow (string __ID, string __TutorialID, string __Text, string __Scene, string __Page, string __Name)
    {
      int __TutorialID_int;
      if( int.TryParse( __TutorialID, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __TutorialID_int ))
      {
      	_TutorialID = __TutorialID_int;
      } else {
      	Debug.LogError("Failed To Convert _TutorialID string: " + __TutorialID + " to int"); 
      }
      
      _Text = __Text.Trim();
      int __Scene_int;
      if( int.TryParse( __Scene, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __Scene_int ))
      {
      	_Scene = __Scene_int;
      } else {
      	Debug.LogError("Failed To Convert _Scene string: " + __Scene + " to int"); 
      }
      
      int __Page_int;
      if( int.TryParse( __Page, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out __Page_int ))
      {
      	_Page = __Page_int;
      } else {
      	Debug.LogError("Failed To Convert _Page string: " + __Page + " to int"); 
      }
      
      _Name = __Name.Trim();
      
    }
    public int Length {get{return 5;}}
    public string this[int i]{get {return GetStringDataByIndex(i);}}
    /// <summary>
    /// Order is TutorialID, Text, Scene, Page, Name, matching Length 5. Out-of-range indexes yield
    /// an empty string.
    /// </summary>
    public string GetStringDataByIndex(int index){
      string retVal = string.Empty;
      switch(index){
        case 0:
      retVal = _TutorialID.ToString();
      break;
        case 1:
      retVal = _Text.ToString();
      break;
        case 2:
      retVal = _Scene.ToString();
      break;
        case 3:
      retVal = _Page.ToString();
      break;
        case 4:
      retVal = _Name.ToString();
      break;
      
      }
      return retVal;
    }
    /// <summary>
    /// Looks the name up case-sensitively in the static map, which is created on the first call
    /// with a non-null name. "Page" reads index 3, while null or unknown names return an empty
    /// string.
    /// </summary>
    public string GetStringData(string colID){
      string retVal = string.Empty;
      if (colID != null){
        if (columnIndexByName == null ){
              columnIndexByName = new System.Collections.Generic.Dictionary<string, int>(5) {
                { "TutorialID", 0 },
      { "Text", 1 },
      { "Scene", 2 },
      { "Page", 3 },
      { "Name", 4 },
};
}

int index;
if( columnIndexByName.TryGetValue(colID, out index)){
        switch(index){
          case 0:
        retVal = _TutorialID.ToString();
        break;
          case 1:
        retVal = _Text.ToString();
        break;
          case 2:
        retVal = _Scene.ToString();
        break;
          case 3:
        retVal = _Page.ToString();
        break;
          case 4:
        retVal = _Name.ToString();
        break;
        
        }
}
      }
      return retVal;
    }
    /// <summary>
    /// Columns appear in the same order as the index mapping, each followed by a space.
    /// </summary>
    public override string ToString(){
      string retVal = string.Empty;
      retVal = retVal + "{TutorialID : " + _TutorialID.ToString() +"} ";
      retVal = retVal + "{Text : " + _Text.ToString() +"} ";
      retVal = retVal + "{Scene : " + _Scene.ToString() +"} ";
      retVal = retVal + "{Page : " + _Page.ToString() +"} ";
      retVal = retVal + "{Name : " + _Name.ToString() +"} ";
      return retVal;
    }
  }
  
}
