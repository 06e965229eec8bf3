/*
 * Holds one parsed row of the premium-currency pack sheet. The constructor turns the text cells
 * for ID, amount, free bonus amount, price and store identifier into typed fields, and the
 * accessors return them as strings by position or by column name. A cell that fails to parse is
 * logged and leaves its field at 0, so loading goes on with the remaining cells.
 */
using System;
using Google2u;
using System.Globalization;

namespace Google2u
{
/// <summary>
/// DiaSheet excel file converted sheet info.
/// </summary>
/// <remarks>DATE: Thu Mar 16 15:38:53 KST 2017.</remarks>
[Serializable]
public class DiasRow : IGoogle2uRow
{
	/// <summary>
	/// 지급다이아ID
	/// </summary>
	public int _DiaID;

	/// <summary>
	/// 지급다이아지급량
	/// </summary>
	public int _Count;

	/// <summary>
	/// 지급다이아추가(무료)량
	/// </summary>
	public int _FreeCount;

	/// <summary>
	/// 지급다이아인앱상품가격
	/// </summary>
	public int _Price;

	/// <summary>
	/// 지급다이아인앱스토어식별자
	/// </summary>
	public string _Identifier;

        /// <summary>
        /// __ID is taken but never stored, so Length is 5 and not 6.
        /// </summary>
        public DiasRow(string __ID,string __DiaID,string __Count,string __FreeCount,string __Price,string __Identifier)
        {
            int tmp_DiaID = 0;
            if( int.TryParse (__DiaID, NumberStyles.Any, CultureInfo.InvariantCulture, out tmp_DiaID) )
            {
                this._DiaID = tmp_DiaID;
            }
            else 
            {
                UnityEngine.Debug.LogError("Failed To Convert _DiaID string: " + __DiaID + " to int");
            }
            int tmp_Count = 0;
            // With NumberStyles.Any, cells such as " 500 " or "1,000" parse to 500 and 1000; an
            // empty cell fails and leaves _Count at 0.
            if( int.TryParse (__Count, NumberStyles.Any, CultureInfo.InvariantCulture, out tmp_Count) )
            {
                this._Count = tmp_Count;
            }
            else 
            {
                UnityEngine.Debug.LogError("Failed To Convert _Count string: " + __Count + " to int");
            }
            int tmp_FreeCount = 0;
            if( int.TryParse (__FreeCount, NumberStyles.Any, CultureInfo.InvariantCulture, out tmp_FreeCount) )
            {
                this._FreeCount = tmp_FreeCount;
            }
            else 
            {
                UnityEngine.Debug.LogError("Failed To Convert _FreeCount string: " + __FreeCount + " to int");
            }
            int tmp_Price = 0;
            // _Price is an integer, so "3.00" parses to 3 but "2.99" fails and leaves _Price at 0.
            if( int.TryParse (__Price, NumberStyles.Any, CultureInfo.InvariantCulture, out tmp_Price) )
            {
                this._Price = tmp_Price;
            }
            else 
            {
                UnityEngine.Debug.LogError("Failed To Convert _Price string: " + __Price + " to int");
            }
            // The identifier is the only text column. Trimming strips stray spaces, and it needs a
            // non-null cell.
            this._Identifier = __Identifier.Trim();
        }

        public int Length
        {
            get { return 5; }
        }

        public string this[int i]
        {
            get { return GetStringDataByIndex(i); }
        }

        public string GetStringDataByIndex(int index)
        {
            string ret = string.Empty;
            // Positions 0 to 4 map to DiaID, Count, FreeCount, Price and Identifier; any other
            // position gives an empty string.
            switch(index)
            {
                case 0: ret = _DiaID.ToString(); break;
                case 1: ret = _Count.ToString(); break;
                case 2: ret = _FreeCount.ToString(); break;
                case 3: ret = _Price.ToString(); break;
                case 4: ret = _Identifier.ToString(); break;

            }
            return ret;
        }

        public string GetStringData(string colID)
        {
            string ret = string.Empty;
            // Names must match exactly, including case; an unknown name gives an empty string.
            switch(colID)
            {
                case "DiaID": ret = _DiaID.ToString(); break;
                case "Count": ret = _Count.ToString(); break;
                case "FreeCount": ret = _FreeCount.ToString(); break;
                case "Price": ret = _Price.ToString(); break;
                case "Identifier": ret = _Identifier.ToString(); break;

                default: break;
            }
            return ret;
        }

        public override string ToString()
        {
            // Builds the debug text as "{Column : value} " pairs in field order.
            string str = string.Empty;
            str += "{DiaID : " + _DiaID.ToString() + "} ";
            str += "{Count : " + _Count.ToString() + "} ";
            str += "{FreeCount : " + _FreeCount.ToString() + "} ";
            str += "{Price : " + _Price.ToString() + "} ";
            str += "{Identifier : " + _Identifier.ToString() + "} ";
            return str;
        }
}
}
