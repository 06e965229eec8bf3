/*
 * Keeps ten level rows in one shared, lazily built instance. Each row pairs a level number with an
 * AppealPoint value that rises from 0 at level 1 to 300000 at level 10. Lookups cast a rowIds
 * value, or a name parsed into one, to an index into Rows, so ID_n is the row at index n-1.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  public sealed class Levels : IGoogle2uDB
  {
    public string[] rowNames = new string[]{
      "ID_1", 
      "ID_2", 
      "ID_3", 
      "ID_4", 
      "ID_5", 
      "ID_6", 
      "ID_7", 
      "ID_8", 
      "ID_9", 
      "ID_10", 
    };
    /// <summary>
    /// Numbers are passed as text. LevelsRow parses them to int, so a value that fails to parse
    /// ends up as 0, with an error logged.
    /// </summary>
    private Levels()
    {
      Rows.Add(new LevelsRow( "ID_1", "1", "0"));
      Rows.Add(new LevelsRow( "ID_2", "2", "100"));
      Rows.Add(new LevelsRow( "ID_3", "3", "600"));
      Rows.Add(new LevelsRow( "ID_4", "4", "2000"));
      Rows.Add(new LevelsRow( "ID_5", "5", "5000"));
      Rows.Add(new LevelsRow( "ID_6", "6", "12000"));
      Rows.Add(new LevelsRow( "ID_7", "7", "30000"));
      Rows.Add(new LevelsRow( "ID_8", "8", "70000"));
      Rows.Add(new LevelsRow( "ID_9", "9", "150000"));
      Rows.Add(new LevelsRow( "ID_10", "10", "300000"));
    }
    private class NestedLevels
    {
      /// <summary>
      /// This empty static constructor makes the table build on the first read of Instance and no
      /// earlier.
      /// </summary>
      static NestedLevels ()
      {
      }
      internal static readonly Levels instance = new Levels();
    }
    /// <summary>
    /// ID_5 has value 4, so GetRow(rowIds.ID_5) returns the level 5 row with AppealPoint 5000.
    /// </summary>
    public enum rowIds
    {
      ID_1,
      ID_2,
      ID_3,
      ID_4,
      ID_5,
      ID_6,
      ID_7,
      ID_8,
      ID_9,
      ID_10,
    };
    
    public static Levels Instance
    {
      get
      {
        return NestedLevels.instance;
      }
    }
    public List<LevelsRow> Rows = new List<LevelsRow>();
    
    public IGoogle2uRow GetGenRow(string in_RowString)
    { IGoogle2uRow value = null;
      try {
        // A name outside ID_1 to ID_10, such as "ID_11", throws ArgumentException; the exception
        // is logged and the method returns null.
        value = Rows[(int) System.Enum.Parse(typeof(rowIds), in_RowString)];
      }
      catch(System.ArgumentException) {
        Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      return value;
    }
    
    public IGoogle2uRow GetGenRow(rowIds in_RowID)
    {   IGoogle2uRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public LevelsRow GetRow(rowIds in_RowID)
    {   LevelsRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public LevelsRow GetRow(string in_RowString)
    { LevelsRow value = null;
      try {
        value = Rows[(int) System.Enum.Parse(typeof(rowIds), in_RowString)];
      }
      catch(System.ArgumentException) {
        Debug.LogError(in_RowString + " is not a member of the rowIds enumeration.");
      }
      return value;
    }
  }
  
}
