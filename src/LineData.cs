/*
 * Tracks chat-line events and the daily login streak. LineData keeps one LineItem per event type
 * and value, each flagged new, and BadgeCount totals the flags. Each LineItem finds its chat rows
 * in the Lines table. LoginData compares calendar dates on each check to advance, wrap or reset
 * the streak counters.
 */
using Google2u;
using System;
using System.Collections.Generic;
using System.Linq;
using Utilities;

public class LineData
{
    public LineData()
    {
        this.Items = new List<LineItem>();
    }

    public List<LineItem> Items { get; set; }

    /// <summary>
    /// Sending an existing type and value pair again adds no duplicate; it only sets IsNew again,
    /// so each pair counts at most once in the badge.
    /// </summary>
    public void SetItem(string eventType, int eventValue)
    {
        LineItem item = Items.Find(row => row.EventType == eventType && row.EventValue == eventValue);
        if (item == null)
        {
            this.Items.Add(new LineItem
            {
                EventType = eventType,
                EventValue = eventValue,
                IsNew = true
            });
        }
        else
        {
            item.IsNew = true;
        }
    }

    public int BadgeCount()
    {
        return this.Items.Count(arg => arg.IsNew == true);
    }
}

public class LoginData
{
    public LoginData()
    {
        this.CurrentLoginDay = 1;
        this.SerialLoginDay = 1;
        this.LastLoginDateTime = DateTime.MinValue;
    }

    public int CurrentLoginDay { get; set; }

    public int SerialLoginDay { get; set; }

    public DateTime LastLoginDateTime { get; set; }

    /// <summary>
    /// Compares dates only, because both times are cut to short date strings and parsed back.
    /// LastLoginDateTime is stamped on every call, so a second call on the same day returns false.
    /// One day apart advances both counters. More than one day, including a first login from
    /// DateTime.MinValue, resets both to 1. Either case returns true.
    /// </summary>
    public bool CheckLoginBonus()
    {
        // 日付のみを取得する
        string Now = DateTime.Now.ToShortDateString();
        string Last = this.LastLoginDateTime.ToShortDateString();

        DebugEx.EditorCode(() =>
        {
            UnityEngine.Debug.LogFormat("{0} : {1}", Now, Last);
        });

        // 時間を更新する
        this.LastLoginDateTime = DateTime.Now;

        // 差を求める
        TimeSpan ts = DateTime.Parse(Now) - DateTime.Parse(Last);

        if (1 <= ts.TotalDays)
        {
            // 1日より大きければ連続したログインではない
            if (1 < ts.TotalDays)
            {
                this.CurrentLoginDay = 1;
                this.SerialLoginDay = 1;
            }
            else
            {
                // 1日加算する
                this.CurrentLoginDay++;
                this.SerialLoginDay++;

                // 1週間の処理
                if (7 < this.CurrentLoginDay)
                {
                    this.CurrentLoginDay = 1;
                }
            }

            DebugEx.EditorCode(()=>{
                UnityEngine.Debug.LogFormat("Success[{2}] Current:{0} Serial:{1}", this.CurrentLoginDay, this.SerialLoginDay, ts.TotalDays);
            });

            return true;
        }

        DebugEx.EditorCode(() => {
            UnityEngine.Debug.LogFormat("Failed[{2}] Current:{0} Serial:{1}", this.CurrentLoginDay, this.SerialLoginDay, ts.TotalDays);
        });

        return false;
    }
}

public class LineItem
{
    public LineItem()
    {
    }

    public string EventType { get; set; }

    public int EventValue { get; set; }

    public bool IsNew { get; set; }

    /// <summary>
    /// Every Lines row whose event type and value both match this item; the list may be empty.
    /// </summary>
    public List<LinesRow> GetLinesRows()
    {
        return Lines.Instance.Rows.FindAll(obj =>
        {
            return obj._EventType == this.EventType && obj._EventValue == this.EventValue;
        });
    }

    public override string ToString()
    {
        string result = string.Empty;
        result += "EventType  : " + this.EventType + "\n";
        result += "EventValue : " + this.EventValue + "\n";
        result += "IsNew      : " + this.IsNew + "\n";
        return result;
    }
}
