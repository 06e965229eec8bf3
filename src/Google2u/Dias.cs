/*
 * Builds a fixed table of six rows once, on first use of Instance, and serves lookups by row name
 * or rowIds value. Row order matches rowNames and rowIds, so ID_4 (ordinal 3) returns Rows[3], the
 * row whose second argument is "4"; name lookups log and return null on failure.
 */
using System.Collections.Generic;
using UnityEngine;
namespace Google2u{
  public sealed class Dias : IGoogle2uDB
  {
    public string[] rowNames = new string[]{
      "ID_1", 
      "ID_2", 
      "ID_3", 
      "ID_4", 
      "ID_5", 
      "ID_6", 
    };
    /// <summary>
    /// All values are string literals; a new row needs matching entries in rowNames and rowIds at
    /// the same position.
    /// </summary>
    private Dias()
    {
      Rows.Add(new DiasRow( "ID_1", "1", "10", "0", "120", "dias.pack.001"));
      Rows.Add(new DiasRow( "ID_2", "2", "32", "2", "360", "dias.pack.002"));
      Rows.Add(new DiasRow( "ID_3", "3", "55", "5", "600", "dias.pack.003"));
      Rows.Add(new DiasRow( "ID_4", "4", "115", "15", "1200", "dias.pack.004"));
      Rows.Add(new DiasRow( "ID_5", "5", "300", "50", "3000", "dias.pack.005"));
      Rows.Add(new DiasRow( "ID_6", "6", "650", "150", "6000", "dias.pack.006"));
    }
    private class NestedDias
    {
      /// <summary>
      /// The empty static constructor delays building the table until Instance is first read.
      /// </summary>
      static NestedDias ()
      {
      }
      internal static readonly Dias instance = new Dias();
    }
    public enum rowIds
    {
      ID_1,
      ID_2,
      ID_3,
      ID_4,
      ID_5,
      ID_6,
    };
    
    public static Dias Instance
    {
      get
      {
        return NestedDias.instance;
      }
    }
    public List<DiasRow> Rows = new List<DiasRow>();
    
    public IGoogle2uRow GetGenRow(string in_RowString)
    { IGoogle2uRow value = null;
      try {
        // A numeral such as "6" parses but lies past the last index; the resulting
        // ArgumentOutOfRangeException is an ArgumentException and is logged here.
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
        // A rowIds value cast from an integer outside 0 to 5 throws from the list indexer.
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public DiasRow GetRow(rowIds in_RowID)
    {   DiasRow value = null;
      try {
        value = Rows[(int) in_RowID];
      }
      catch(System.Collections.Generic.KeyNotFoundException e) {
        Debug.LogError(in_RowID + " not found: " + e.Message);
      }
      return value;  
    }
    
    public DiasRow GetRow(string in_RowString)
    { DiasRow value = null;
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
