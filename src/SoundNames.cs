/*
 * Groups sound identifiers as string constants in three holders: background music, one-shot
 * effects and looping effects. Callers use a constant name rather than repeating the lowercase key
 * string.
 */
using UnityEngine;

public class BGM
{
    public const string Table       = "table";
    public const string Table_Event = "table_event";
}

public class SE 
{
    public const string System_OK      = "system_ok";
    public const string System_Cancel  = "system_cancel";

    public const string Text_Key_Type  = "text_key_type";
    public const string Level_Up       = "level_up";
    public const string Chat_Message   = "chat_message";

    public const string Heart_Get      = "heart_get";   
    public const string Heart_Button   = "heart_button";  

    public const string Table_Product_Advent = "table_product_advent";
    public const string Table_Product_Get    = "table_product_get";
    public const string Table_Cheer          = "table_cheer";

}

public class LoopSE
{
    public const string Phone_Vibration = "phone_vibration";
}
