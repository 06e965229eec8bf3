/*
 * Holds one parsed row of the customer sheet. The constructor turns the text cells into typed
 * fields, and the accessors turn those fields back into strings by column position or by column
 * name. A cell that fails to parse is logged as an error and leaves its field at the default (0 or
 * false) instead of throwing, so one bad cell doesn't stop the sheet from loading. The column
 * order in the accessors follows the field order and leaves out the row ID.
 */
using System;
using System.Collections.Generic;
using Google2u;
using System.Globalization;

namespace Google2u
{
/// <summary>
/// CustomerSheet excel file converted sheet info.
/// </summary>
/// <remarks>DATE: Wed Oct 19 17:47:05 KST 2016.</remarks>
[Serializable]
public class CustomersRow : IGoogle2uRow
{
	/// <summary>
	/// 고객
	/// </summary>
	public int _CustomerID;

	/// <summary>
	/// 고객명
	/// </summary>
	public string _Name;

	/// <summary>
	/// 고객설명
	/// </summary>
	public string _Description;

	/// <summary>
	/// 고객사용오브젝트
	/// </summary>
	public string _Object;

	/// <summary>
	/// 필요레벨
	/// </summary>
	public int _MustLevel;

	/// <summary>
	/// 필요상품
	/// </summary>
	public List<int> _MustProducts = new List<int>();

	/// <summary>
	/// 등장여부
	/// </summary>
	public bool _Enable;

        /// <summary>
        /// __ID is accepted but not stored, so Length counts only the seven stored columns.
        /// </summary>
        public CustomersRow(string __ID,string __CustomerID,string __Name,string __Description,string __Object,string __MustLevel,string __MustProducts,string __Enable)
        {
            int tmp_CustomerID = 0;
            // NumberStyles.Any with the invariant culture allows surrounding spaces, signs and
            // thousands separators, so " 1,200 " gives 1200; "3.5" still fails because the result
            // must be a whole number.
            if( int.TryParse (__CustomerID, NumberStyles.Any, CultureInfo.InvariantCulture, out tmp_CustomerID) )
            {
                this._CustomerID = tmp_CustomerID;
            }
            else 
            {
                UnityEngine.Debug.LogError("Failed To Convert _CustomerID string: " + __CustomerID + " to int");
            }
            // Trim needs a non-null cell, so a blank cell must arrive as an empty string.
            this._Name = __Name.Trim();
            this._Description = __Description.Trim();
            this._Object = __Object.Trim();
            int tmp_MustLevel = 0;
            if( int.TryParse (__MustLevel, NumberStyles.Any, CultureInfo.InvariantCulture, out tmp_MustLevel) )
            {
                this._MustLevel = tmp_MustLevel;
            }
            else 
            {
                UnityEngine.Debug.LogError("Failed To Convert _MustLevel string: " + __MustLevel + " to int");
            }
            int _MustProductsTmpInt = 0;
            // Blank pieces are dropped, so "3,,7" gives [3, 7] and an empty cell gives an empty
            // list; a piece that fails to parse still adds 0, so "3,x" gives [3, 0].
            string[] _MustProductsStringArr = __MustProducts.Split(",".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
            for(int i = 0; i<_MustProductsStringArr.Length; i++)
            {
                if ( int.TryParse (_MustProductsStringArr[i], NumberStyles.Any, CultureInfo.InvariantCulture, out _MustProductsTmpInt) )
                {
                    this._MustProducts.Add(_MustProductsTmpInt);
                }
                else 
                {
                    this._MustProducts.Add(0);
                    UnityEngine.Debug.LogError("Failed To Convert _MustProducts string: " + _MustProductsStringArr[i] + " to int");
                }
            }
            bool tmp_Enable = false;
            // bool.TryParse accepts only "true" or "false", in any case and with surrounding
            // spaces; "1" or "yes" fails and leaves _Enable false.
            if( bool.TryParse (__Enable, out tmp_Enable) )
            {
                this._Enable = tmp_Enable;
            }
            else 
            {
                UnityEngine.Debug.LogError("Failed To Convert _Enable string: " + __Enable + " to bool");
            }
        }

        public int Length
        {
            get { return 7; }
        }

        public string this[int i]
        {
            get { return GetStringDataByIndex(i); }
        }

        public string GetStringDataByIndex(int index)
        {
            string ret = string.Empty;
            // Indexes 0 to 6 follow the field order; any other index returns an empty string.
            switch(index)
            {
                case 0: ret = _CustomerID.ToString(); break;
                case 1: ret = _Name.ToString(); break;
                case 2: ret = _Description.ToString(); break;
                case 3: ret = _Object.ToString(); break;
                case 4: ret = _MustLevel.ToString(); break;
                case 5: ret = string.Join(",", _MustProducts); break;
                case 6: ret = _Enable.ToString(); break;

            }
            return ret;
        }

        public string GetStringData(string colID)
        {
            string ret = string.Empty;
            // Column names must match exactly, including case; an unknown name returns an empty
            // string.
            switch(colID)
            {
                case "CustomerID": ret = _CustomerID.ToString(); break;
                case "Name": ret = _Name.ToString(); break;
                case "Description": ret = _Description.ToString(); break;
                case "Object": ret = _Object.ToString(); break;
                case "MustLevel": ret = _MustLevel.ToString(); break;
                case "MustProducts": ret = string.Join(",", _MustProducts); break;
                case "Enable": ret = _Enable.ToString(); break;

                default: break;
            }
            return ret;
        }

        public override string ToString()
        {
            // Builds "{Column : value} " pairs in field order for logging.
            string str = string.Empty;
            str += "{CustomerID : " + _CustomerID.ToString() + "} ";
            str += "{Name : " + _Name.ToString() + "} ";
            str += "{Description : " + _Description.ToString() + "} ";
            str += "{Object : " + _Object.ToString() + "} ";
            str += "{MustLevel : " + _MustLevel.ToString() + "} ";
            str += "{MustProducts : " + string.Join(",", _MustProducts) + "} ";
            str += "{Enable : " + _Enable.ToString() + "} ";
            return str;
        }
}
}
